/*
 * Copies one serialized value onto all three local scale axes whenever it changes, in edit mode
 * too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UnifiedScaler : MonoBehaviour
{
    public float Scale
    {
        get { return scale; }
        set { scale = value; }
    }

    [SerializeField]
    private float scale;

    private float lastScale;
    
    private void Start()
    {
        // Seeded from the x axis only; y and z are ignored.
        scale = this.gameObject.transform.localScale.x;
        lastScale = scale;
    }

    private void Update()
    {
        if (scale != lastScale)
        {
            this.gameObject.transform.ScaleTo(scale);
            lastScale = scale;
        }
    }
}
