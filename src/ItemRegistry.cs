/*
 * Keeps one fixed instance of every dress-up Item and MakeUpItem in two static arrays and looks
 * them up by type, or by type and name. The list lookups return new arrays in the order the
 * entries are written. The single lookups return the shared instance itself, or null.
 */
using System;

/// <summary>
/// Every wardrobe item of the game. The same instance is handed out each time, since ModelScript
/// compares items by reference.
/// </summary>
public static class ItemRegistry
{
    /// <summary>
    /// Within each type, GetItemList returns entries in this order; for example, Dressup_Hair_1
    /// comes before Dressup_Hair_2.
    /// </summary>
    static readonly Item[] items =
    {
        new Item("Dressup_Hair_1", ItemType.Hair, 32, 210, dragonBoneName: "Dressup_Hair_1", backHairAnim: "Dressup_Hair_1_back"),
        new Item("Dressup_Hair_2", ItemType.Hair, 32, 210, dragonBoneName: "Dressup_Hair_2"),
        new Item("Dressup_Top_1", ItemType.Top, 0, 40),
        new Item("Dressup_Top_2", ItemType.Top, 0, 40),
        new Item("Dressup_Bottom_1", ItemType.Bottom, 0, -220),
        new Item("Dressup_Bottom_2", ItemType.Bottom, 0, -220),
        new Item("Dressup_Shoes_1", ItemType.Shoes, 0, -560),
        new Item("Dressup_Shoes_2", ItemType.Shoes, 0, -560),
        new Item("Dressup_Capes_1", ItemType.Capes, 0, 60, dragonBoneName: "Dressup_Capes_1", backX: 32, backY: 120),
        new Item("Dressup_Capes_2", ItemType.Capes, 0, 60),
        new Item("Dressup_Masks_1", ItemType.Masks, 0, 330),
        new Item("Dressup_Masks_2", ItemType.Masks, 0, 330),
        new Item("Dressup_Accessories_1", ItemType.Accessories, 0, 420),
        new Item("Dressup_Accessories_2", ItemType.Accessories, 0, 420),
        new Item("Dressup_Effect_1", ItemType.Effect, effectWithDragonBone: "Dressup_Effect_1"),
        new Item("Dressup_Effect_2", ItemType.Effect, 0, 100),
        new Item("Dressup_Background_1", ItemType.Background),
        new Item("Dressup_Background_2", ItemType.Background),
    };

    /// <summary>
    /// These names mix the prefixes Dressup_ and DressUp_, and the lookups compare names exactly,
    /// case included, so a name must be copied letter for letter.
    /// </summary>
    static readonly MakeUpItem[] makeUpItems =
    {
        new MakeUpItem("Dressup_ContactLens_Black", MakeUpType.ContactLens),
        new MakeUpItem("Dressup_ContactLens_Blue", MakeUpType.ContactLens),
        new MakeUpItem("Dressup_Eyeshadow_Black", MakeUpType.Eyeshadow),
        new MakeUpItem("Dressup_Eyeshadow_Blue", MakeUpType.Eyeshadow),
        new MakeUpItem("Dressup_Eyeshadow_Brown", MakeUpType.Eyeshadow),
        new MakeUpItem("Dressup_Eyeshadow_Green", MakeUpType.Eyeshadow),
        new MakeUpItem("Dressup_Eyeshadow_Orange", MakeUpType.Eyeshadow),
        new MakeUpItem("Dressup_Eyeshadow_Purple", MakeUpType.Eyeshadow),
        new MakeUpItem("Dressup_Eyeshadow_Red", MakeUpType.Eyeshadow),
        new MakeUpItem("Dressup_Eyeshadow_Yellow", MakeUpType.Eyeshadow),
        new MakeUpItem("Dressup_Mascara_Black", MakeUpType.Mascara),
        new MakeUpItem("Dressup_Mascara_Brown", MakeUpType.Mascara),
        new MakeUpItem("DressUp_BlushOn_Brown_1", MakeUpType.BlushOn),
        new MakeUpItem("DressUp_BlushOn_Brown_2", MakeUpType.BlushOn),
        new MakeUpItem("DressUp_BlushOn_Orange", MakeUpType.BlushOn),
        new MakeUpItem("DressUp_BlushOn_Pink", MakeUpType.BlushOn),
        new MakeUpItem("DressUp_Lipstick_Maroon", MakeUpType.Lipstick),
        new MakeUpItem("DressUp_Lipstick_Orange", MakeUpType.Lipstick),
        new MakeUpItem("DressUp_Lipstick_Pink", MakeUpType.Lipstick),
        new MakeUpItem("DressUp_Lipstick_Purple", MakeUpType.Lipstick),
        new MakeUpItem("DressUp_Lipstick_Red", MakeUpType.Lipstick),
        new MakeUpItem("DressUp_Lipstick_Rose", MakeUpType.Lipstick),
    };

    public static Item[] GetItemList(ItemType type)
    {
        // Array.FindAll builds a new array on each call, empty when no item has that type.
        // Changing the array leaves the registry as it is, but its elements are the shared items.
        return Array.FindAll(items, item => item.type == type);
    }

    public static Item GetItem(ItemType type, string name)
    {
        // Type and name must both match: GetItem(ItemType.Top, "Dressup_Hair_1") gives null, as
        // Array.Find does when nothing matches.
        return Array.Find(items, item => item.type == type && item.name == name);
    }

    public static MakeUpItem[] GetMakeUpItemList(MakeUpType type)
    {
        return Array.FindAll(makeUpItems, item => item.type == type);
    }

    /// <summary>
    /// Despite its name, this overload returns a single item, or null when no item of that type has
    /// that name.
    /// </summary>
    public static MakeUpItem GetMakeUpItemList(MakeUpType type, string name)
    {
        return Array.Find(makeUpItems, item => item.type == type && item.name == name);
    }
}
