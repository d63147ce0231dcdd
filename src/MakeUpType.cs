/// <summary>
/// Makeup panels in order: MakeupScene casts its panel index to this type.
/// </summary>
public enum MakeUpType
{
    ContactLens,
    Eyeshadow,
    Mascara,
    BlushOn,
    Lipstick
}
