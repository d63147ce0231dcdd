/// <summary>
/// Dress-up categories in wardrobe order: DressupScene casts its wardrobe index to this type.
/// </summary>
public enum ItemType
{
    Hair,
    Top,
    Bottom,
    Shoes,
    Capes,
    Masks,
    Accessories,
    Effect,
    Background
}
