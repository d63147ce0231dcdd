/*
 * Mirrors ItemList for makeup categories. When currentType differs from lastType, Update destroys
 * the old buttons. It builds one per entry from ItemRegistry.GetMakeUpItemList, with ID
 * "itemMakeUp:" plus the name and a scale of 1.5, then calls shakeTheWardrobe.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemListMakeUp : MonoBehaviour
{
    public GameObject itemPrefab;
    public MakeUpType currentType;

    public GameObject[] children;

    private MakeUpType lastType;

    // Use this for initialization
    void Start()
    {
        // Starting one past currentType forces a build on the first Update.
        lastType = currentType + 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (currentType != lastType)
        {

            for (int i = 0; i < children.Length; i++)
            {
                GameUtil.Destroy(children[i]);
            }

            MakeUpItem[] itemList = ItemRegistry.GetMakeUpItemList(currentType);
            children = new GameObject[itemList.Length];

            for (int i = 0; i < itemList.Length; i++)
            {
                var item = itemList[i];
                var itemGo = Instantiate(itemPrefab, transform);
                itemGo.GetComponent<Image>().sprite = Resources.Load<Sprite>(item.name);
                itemGo.GetComponent<Image>().preserveAspect = true;
                // The "itemMakeUp:" prefix keeps these IDs apart from the "item:" IDs that
                // ItemList gives the same GameButton component.
                itemGo.GetComponent<GameButton>().ID = "itemMakeUp:" + item.name;
                itemGo.GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

                children[i] = itemGo;
            }

            lastType = currentType;

            shakeTheWardrobe();
        }
    }

    /// <summary>
    /// Also callable from outside. Runs a 0.5 second spring-eased MoveFrom tween from y:-500 after
    /// a 0.1 second delay.
    /// </summary>
    public void shakeTheWardrobe()
    {
        RezTween.MoveFrom(gameObject, 0.5f, "y:-500", RezTweenOptions.Delay(0.1f), "ease:spring");

    }
}
