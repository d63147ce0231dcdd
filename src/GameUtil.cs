using System;
using UnityEngine;


public static class GameUtil
{
    /// <summary>
    /// Destroy a <see cref="GameObject"/> while optionally checking if we're in the editor or playing.
    /// </summary>
    /// <param name="gameObject">The game object to destroy.</param>
    public static void Destroy(GameObject gameObject)
    {
        // Unity's == null is also true for objects that were already destroyed.
        if (gameObject == null)
        {
            return;
        }
        
        // Destroy is deferred to the end of the frame and only works in play mode. Edit mode needs
        // DestroyImmediate.
        if (Application.isPlaying)
        {
            UnityEngine.GameObject.Destroy(gameObject);
        }
        else
        {
            GameObject.DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// Destroy all child game objects of a <see cref="GameObject"/>.
    /// </summary>
    /// <param name="gameObject">The parent game object.</param>
    public static void DestroyChildren(GameObject gameObject)
    {
        DestroyChildren(gameObject.transform);
    }

    /// <summary>
    /// Destroy all child game objects of a <see cref="Transform"/>.
    /// </summary>
    /// <param name="transform">The parent transform.</param>
    public static void DestroyChildren(Transform transform)
    {
        // Goes backwards because DestroyImmediate removes a child at once and shifts later
        // indexes. Going forwards would skip children.
        for (int i = transform.childCount - 1; i >= 0; i--)
        {
            GameUtil.Destroy(transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Set the local position of a transform.
    /// </summary>
    /// <param name="transform">The transform to modify.</param>
    /// <param name="properties">Write property settings in the form of "x:1.23", or "x:10 y:2.22 z:-0.8".</param>
    public static void SetLocalPosition(Transform transform, params string[] properties)
    {
        // localPosition returns a copy, so the changes are collected here and assigned once at the
        // end.
        Vector3 pos = transform.localPosition;

        foreach (string p in properties)
        {
            string[] split = p.Split(':');
            // Each entry must be "axis:value". An entry without ':' throws, and the number is
            // parsed with the current culture.
            float f = float.Parse(split[1]);

            // Axis names other than lowercase x, y or z are ignored.
            switch (split[0])
            {
                case "x":
                    pos.x = f;
                    break;

                case "y":
                    pos.y = f;
                    break;

                case "z":
                    pos.z = f;
                    break;
            }
        }

        transform.localPosition = pos;
    }

    /// <summary>
    /// Set the local position of a game object transform.
    /// </summary>
    /// <param name="gameObject">The game object to modify.</param>
    /// <param name="properties">Write property settings in the form of "x:1.23", or "x:10 y:2.22 z:-0.8".</param>
    public static void SetLocalPosition(GameObject gameObject, params string[] properties)
    {
        SetLocalPosition(gameObject.transform, properties);
    }

    /// <summary>
    /// The game object of a child, or null where there is no child at that index.
    /// </summary>
    public static GameObject GetChild(this GameObject gameObject, int index)
    {
        return index < gameObject.transform.childCount ? gameObject.transform.GetChild(index).gameObject : null;
    }

    public static void RemoveChildren(this GameObject gameObject)
    {
        DestroyChildren(gameObject);
    }

    /// <summary>
    /// Sets the same scale on all three axes at once.
    /// </summary>
    public static void ScaleTo(this Transform transform, float scale)
    {
        transform.localScale = new Vector3(scale, scale, scale);
    }
}
