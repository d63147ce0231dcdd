using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
[RequireComponent(typeof(SpriteRenderer))]
public class SpriteSwitcher : MonoBehaviour
{
    public List<Sprite> sprites = new List<Sprite>();
    public int activeSprite;
    private SpriteRenderer spriteRenderer;
    private int lastActiveSprite = -1;
    
    private void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
        // The renderer's starting sprite is appended to the end of the list, after any sprites set
        // in the inspector, unless the list already holds it.
        if (!sprites.Contains(spriteRenderer.sprite))
            sprites.Add(spriteRenderer.sprite);
    }

    private void Update()
    {
        // Indexes at or past the end of the list are ignored and checked again every frame.
        if (lastActiveSprite != activeSprite && activeSprite < sprites.Count)
        {
            spriteRenderer.sprite = sprites[activeSprite];
            lastActiveSprite = activeSprite;
        }
    }
}
