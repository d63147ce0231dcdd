/*
 * Remembers an Image's original sprite and local position and puts them back when asked. Reset
 * captures both in the editor, and Apply writes them back, also at Start if applyOnStart is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefaultItem : MonoBehaviour
{
    public Sprite defaultSprite;
    public Vector2 position;
    public bool applyOnStart;

    void Reset()
    {
        this.defaultSprite = this.GetComponent<Image>().sprite;
        this.position = this.transform.localPosition;
    }

    // Use this for initialization
    void Start()
    {
        if (this.applyOnStart) this.Apply();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Apply()
    {
        var image = this.GetComponent<Image>();
        image.sprite = this.defaultSprite;

        // With no default sprite the image is shrunk to zero size so nothing shows; otherwise it
        // takes the sprite's native size.
        if (this.defaultSprite == null)
        {
            image.rectTransform.sizeDelta = new Vector2(0, 0);
        }
        else
        {
            image.SetNativeSize();
        }

        this.transform.localPosition = this.position;
    }

    /// <summary>
    /// Records the current position as the one Apply restores.
    /// </summary>
    public void UpdatePosition()
    {
        this.position = this.transform.localPosition;
    }
}
