/*
 * Rebuilds a panel of item buttons whenever currentType changes. Update compares it with lastType,
 * destroys the old children, and loads the type's items from ItemRegistry. It makes one prefab per
 * item, with its sprite from Resources and a GameButton ID of "item:" plus the item name. Then it
 * tweens the panel in.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemList : MonoBehaviour
{
    public GameObject itemPrefab;
    public ItemType currentType;

    public GameObject[] children;

    private ItemType lastType;

    // Use this for initialization
    void Start()
    {
        // One past currentType makes the two differ, so the first Update builds the list.
        lastType = currentType + 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (currentType != lastType)
        {

            for (int i = 0; i < children.Length; i++)
            {
                // children must not be null here: it holds the Inspector array or the last build.
                GameUtil.Destroy(children[i]);
            }

            Item[] itemList = ItemRegistry.GetItemList(currentType);
            children = new GameObject[itemList.Length];

            for (int i = 0; i < itemList.Length; i++)
            {
                var item = itemList[i];
                var itemGo = Instantiate(itemPrefab, transform);
                itemGo.GetComponent<Image>().sprite = Resources.Load<Sprite>(item.name);
                itemGo.GetComponent<Image>().preserveAspect = true;
                itemGo.GetComponent<GameButton>().ID = "item:" + item.name;
                itemGo.GetComponent<RectTransform>().localScale = new Vector2(2, 2);

                children[i] = itemGo;
            }

            // Recording the type keeps the rebuild from running again every frame.
            lastType = currentType;

            RezTween.MoveFrom(gameObject, 0.5f, "y:-1000", RezTweenOptions.Delay(0.1f), "ease:spring");
        }
    }
}
