/*
 * Plain data records for wardrobe entries. Item holds a name, a category, a position and optional
 * DragonBones strings with back offsets. MakeUpItem holds only a name, a makeup category and a
 * position.
 */
using UnityEngine;

public class Item
{
    public string name;
    public ItemType type;
    public MakeUpType makeUpItem;

    public float x;
    public float y;

    public string dragonBoneName;
    public string effectWithDragonBone;
    public float backX;
    public float backY;
    public string backHairAnim;

    /// <summary>
    /// Only name and type are required: positions and offsets default to 0 and strings to empty.
    /// makeUpItem is not set here and keeps its default.
    /// </summary>
    public Item(string name, ItemType type, float x = 0, float y = 0, string dragonBoneName = "", string effectWithDragonBone = "", float backX = 0, float backY = 0, string backHairAnim = "")
    {
        this.name = name;
        this.type = type;
        this.x = x;
        this.y = y;
        this.dragonBoneName = dragonBoneName;
        this.effectWithDragonBone = effectWithDragonBone;
        this.backX = backX;
        this.backY = backY;
        this.backHairAnim = backHairAnim;
    }

    internal Vector3 GetPosition()
    {
        // The two-argument Vector3 constructor leaves z at 0.
        return new Vector3(x, y);
    }
}

public class MakeUpItem
{
    public string name;
    public MakeUpType type;
    public float x;
    public float y;

    public MakeUpItem(string name, MakeUpType type, float x = 0, float y = 0)
    {
        this.name = name;
        this.type = type;
        this.x = x;
        this.y = y;
    }

    internal Vector3 GetPosition()
    {
        return new Vector3(x, y);
    }
}
