/*
 * Dresses a character in response to item taps and keeps track of what is worn. SetAppearance
 * swaps the sprite on the Image slot for each clothing type, and reverts to the slot's DefaultItem
 * when the worn item is tapped again. Hair, capes and effects instead build DragonBones armatures
 * through CallingDragonBone and parent them under holder objects. SetAppearanceForMakeUp replaces
 * makeup sprites without toggling. SaveState copies three makeup choices into static strings that
 * LoadState replays. Start must run before any cape or effect tap, since it creates the
 * dictionaries those use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DragonBones;

public class ModelScript : MonoBehaviour
{
    public Image top;
    public Image bottom;
    public Image shoes;
    public Image cape;
    public GameObject capeBack;
    public Image mask;
    public Image accessories;
    public GameObject hair;
    public GameObject backHair;
    public GameObject oldHair;
    public GameObject effect;
    public Image contactLens;
    public Image eyeShadow;
    public Image mascara;
    public Image blushOn;
    public Image lipstick;

    /// <summary>
    /// Static, so these outlive the instance and are shared by every ModelScript; an empty string
    /// means nothing was worn in that slot when saved.
    /// </summary>
    public static string contactLensIsSelected;
    public static string blushOnIsSelected;
    public static string lipstickIsSelected;

    /// <summary>
    /// Holds only the armature from the latest CallingDragonBone call; each call overwrites it.
    /// </summary>
    UnityArmatureComponent armatureComponent;

    /// <summary>
    /// Keyed by effect id, and capes by armature name. A null value means the object was built and
    /// later destroyed, and the toggle checks treat it like a missing key, so the next tap builds
    /// it again.
    /// </summary>
    Dictionary<string, GameObject> effects = null;
    Dictionary<string, GameObject> capes = null;

    /// <summary>
    /// Indexed by (int)ItemType; a null entry means the slot shows its default look.
    /// </summary>
    Item[] usedItems = new Item[9];

    /// <summary>
    /// Indexed by (int)MakeUpType.
    /// </summary>
    MakeUpItem[] usedMakeUpItems = new MakeUpItem[5];

    // Use this for initialization
    void Start()
    {
        this.effects = new Dictionary<string, GameObject>();
        this.capes = new Dictionary<string, GameObject>();
    }

    private void KenaRambut(GameObject obj)
    {
        Debug.Log("Kena rambut objeknya" + obj.name);
    }
    // Update is called once per frame
    void Update()
    {

    }

    internal void SetAppearance(ItemType itemType, string id)
    {
        Debug.Log("Ganti penampilan ke " + itemType + " : " + id);

        Item tappedItem = ItemRegistry.GetItem(itemType, id);
        // The item last put on this slot, compared below to choose between removing and equipping.
        Item usedItem = usedItems[(int)itemType];

        Image image = null;

        switch (itemType)
        {

            // Hair replaces the front hair child, and also the back hair when the item names a
            // back armature. It then returns early, so usedItems is never set for hair and tapping
            // the same hair again rebuilds it rather than removing it.
            case ItemType.Hair:
                this.oldHair.SetActive(false);
                if (this.hair.GetChild(0) != null)
                {
                    Destroy(this.hair.GetChild(0));
                }

                // For a name N the files are N/N_ske and N/N_tex; sorting order 4 draws the front
                // hair above the back hair built with order 0.
                CallingDragonBone(tappedItem.dragonBoneName, tappedItem.dragonBoneName + "/" + tappedItem.dragonBoneName + "_ske", tappedItem.dragonBoneName + "/" + tappedItem.dragonBoneName + "_tex",
                    new Vector3(tappedItem.x, tappedItem.y, 0), this.hair, 4);

                if (this.backHair.GetChild(0) != null)
                {
                    Destroy(this.backHair.GetChild(0));
                }
                // The back armature is named by backHairAnim but loaded from the hair's own folder
                // with a _back suffix, at a fixed position.
                if(tappedItem.backHairAnim != string.Empty)
                {
                    CallingDragonBone(tappedItem.backHairAnim, tappedItem.dragonBoneName + "/" + tappedItem.dragonBoneName + "_back_ske", tappedItem.dragonBoneName + "/" + tappedItem.dragonBoneName + "_back_tex",
                    new Vector3(32, 321, 0), this.backHair, 0);
                }
                

                return;
            case ItemType.Top:
                image = this.top;
                break;
            case ItemType.Bottom:
                image = this.bottom;
                break;
            case ItemType.Shoes:
                image = this.shoes;
                break;
            // Capes take the front sprite through the shared code below and also manage a back
            // armature under capeBack.
            case ItemType.Capes:
                image = this.cape;

                if(this.capeBack.GetChild(0) != null)
                {
                    Destroy(this.capeBack.GetChild(0));
                }

                // A live cape under this name is destroyed and its entry nulled, so a second tap
                // removes the back piece. An empty dragonBoneName builds nothing.
                if (this.capes.ContainsKey(tappedItem.dragonBoneName) && this.capes[tappedItem.dragonBoneName] != null)
                {
                    Destroy(this.capes[tappedItem.dragonBoneName]);
                    this.capes[tappedItem.dragonBoneName] = null;
                }
                else if (tappedItem.dragonBoneName != string.Empty)
                {
                    this.capes[tappedItem.dragonBoneName] = CallingDragonBone(tappedItem.dragonBoneName, tappedItem.dragonBoneName + "/" + tappedItem.dragonBoneName + "_ske", tappedItem.dragonBoneName + "/" + tappedItem.dragonBoneName + "_tex",
                    new Vector3(tappedItem.backX, tappedItem.backY, 0), this.capeBack,2);
                }

                break;
            case ItemType.Masks:
                image = this.mask;
                break;
            case ItemType.Accessories:
                image = this.accessories;
                break;
        }

        // Tapping the worn item restores the DefaultItem sprite and position and clears the slot.
        // Tapping top A twice equips then removes it; tapping A then B swaps to B.
        if (tappedItem == usedItem)
        {
            image.GetComponent<DefaultItem>().Apply();

            this.usedItems[(int)itemType] = null;
        }
        else
        {
            // The worn sprite is loaded from Resources as the id plus "_Equip", so id Top1 loads
            // Top1_Equip.
            image.sprite = Resources.Load<Sprite>(id + "_Equip");
            image.SetNativeSize();
            image.transform.localPosition = tappedItem.GetPosition();

            this.usedItems[(int)itemType] = tappedItem;
        }
    }

    internal void SetAppearanceForMakeUp(MakeUpType makeUpType, string id)
    {
        MakeUpItem tappedItem = ItemRegistry.GetMakeUpItemList(makeUpType, id);
        MakeUpItem usedItem = usedMakeUpItems[(int)makeUpType];

        Image image = null;

        switch (makeUpType)
        {

            case MakeUpType.ContactLens:
                image = this.contactLens;
                break;
            case MakeUpType.Eyeshadow:
                image = this.eyeShadow;
                break;
            case MakeUpType.Mascara:
                image = this.mascara;
                break;
            case MakeUpType.BlushOn:
                image = this.blushOn;
                break;
            case MakeUpType.Lipstick:
                image = this.lipstick;
                break;
        }

        // There is no toggle here: tapping the worn makeup loads the same sprite again and keeps
        // it in the slot.
        image.sprite = Resources.Load<Sprite>(id + "_Equip");
        image.SetNativeSize();

        this.usedMakeUpItems[(int)makeUpType] = tappedItem;

    }

    /// <summary>
    /// Loads skeleton and atlas data from the given Resources paths, builds the named armature,
    /// starts its Idle animation and attaches it under setParent with the given sorting order.
    /// </summary>
    internal GameObject CallingDragonBone(string armatureName, string dragonBonesFilePath, string textureAtlasFilePath, Vector3 ArmaturePosition, GameObject setParent,
        int sortingOrder)
    {
        UnityFactory.factory.LoadDragonBonesData(dragonBonesFilePath);
        UnityFactory.factory.LoadTextureAtlasData(textureAtlasFilePath);

        //armatureName : put the name of your armature
        armatureComponent = UnityFactory.factory.BuildArmatureComponent(armatureName);

        armatureComponent.animation.Play("Idle");

        //You can set the position with any value you want based on the canvas of your object.
        armatureComponent.transform.localPosition = ArmaturePosition;

        // Position and scale are set before parenting. Because SetParent is passed false, they
        // stay local values relative to setParent.
        armatureComponent.transform.localScale = Vector3.one * 100;

        //setParent : put the object that will be the parent.
        armatureComponent.transform.SetParent(setParent.transform, false);

        armatureComponent.sortingOrder = sortingOrder;

        return armatureComponent.gameObject;
    }

    /// <summary>
    /// Clears the holder's first child, then toggles the effect named value. A live entry is
    /// destroyed; otherwise a DragonBones armature is built if the item names one, or else the
    /// prefab loaded by that id is instantiated.
    /// </summary>
    internal void AddEffect(string value)
    {

        if (this.effect.GetChild(0) != null)
        {
            Destroy(this.effect.GetChild(0));

        }

        var tappedItem = ItemRegistry.GetItem(ItemType.Effect, value);

        if (this.effects.ContainsKey(value) && this.effects[value] != null)
        {
            Destroy(this.effects[value]);

            this.effects[value] = null;
        }
        else if (tappedItem.effectWithDragonBone != string.Empty)
        {
            this.effects[value] = CallingDragonBone(tappedItem.effectWithDragonBone, tappedItem.effectWithDragonBone + "/" + tappedItem.effectWithDragonBone + "_ske", tappedItem.effectWithDragonBone + "/" + tappedItem.effectWithDragonBone + "_tex",
            new Vector3(32, 210, 0), this.effect, 1);
        }
        else
        {
            // Parenting with false keeps GetPosition as an offset inside the effect holder.
            var effectObject = Instantiate(Resources.Load<GameObject>(value));

            effectObject.transform.SetParent(this.effect.transform, false);

            effectObject.transform.localPosition = tappedItem.GetPosition();

            this.effects[value] = effectObject;
        }

    }

    /// <summary>
    /// Saves the worn item's name, or an empty string, for contact lens, blush and lipstick;
    /// eyeshadow and mascara are not saved.
    /// </summary>
    public void SaveState()
    {
        Debug.Log("Data disimpan");
        contactLensIsSelected = this.usedMakeUpItems[(int)MakeUpType.ContactLens] != null ? this.usedMakeUpItems[(int)MakeUpType.ContactLens].name : string.Empty;
        blushOnIsSelected = this.usedMakeUpItems[(int)MakeUpType.BlushOn] != null ? this.usedMakeUpItems[(int)MakeUpType.BlushOn].name : string.Empty;
        lipstickIsSelected = this.usedMakeUpItems[(int)MakeUpType.Lipstick] != null ? this.usedMakeUpItems[(int)MakeUpType.Lipstick].name : string.Empty;
    }

    /// <summary>
    /// Saved names are passed back in as ids, and each non-empty one is reapplied; slots with
    /// nothing saved are left as they are.
    /// </summary>
    public void LoadState()
    {
        Debug.Log("Data dipanggil");
        if (!string.IsNullOrEmpty(contactLensIsSelected))
        {
            SetAppearanceForMakeUp(MakeUpType.ContactLens, contactLensIsSelected);
        }
        if (!string.IsNullOrEmpty(blushOnIsSelected))
        {
            SetAppearanceForMakeUp(MakeUpType.BlushOn, blushOnIsSelected);
        }
        if (!string.IsNullOrEmpty(lipstickIsSelected))
        {
            SetAppearanceForMakeUp(MakeUpType.Lipstick, lipstickIsSelected);
        }
    }
}
