// Stand-in for the Unity engine: UI, events and pointer input.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => this.calls += call;

        public void Invoke() => this.calls?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public enum CanvasUpdate { Layout, PreRender }

    /// <summary>There is no renderer here, so no geometry is kept.</summary>
    public class VertexHelper
    {
        public void Clear() { }
    }

    [RequireComponent(typeof(CanvasRenderer))]
    public abstract class Graphic : MonoBehaviour
    {
        public Material material = new Material();

        /// <summary>
        /// Null unless a subclass overrides it, where Unity's Graphic falls back on the material's
        /// main texture and then a white texture.
        /// </summary>
        public virtual Texture mainTexture => null;
        public RectTransform rectTransform => (RectTransform)this.transform;
        public CanvasRenderer canvasRenderer => this.GetComponent<CanvasRenderer>();

        /// <summary>The canvas rebuilds the graphic at the end of the frame.</summary>
        public void SetMaterialDirty() => Engine.dirty.Add(this);

        public virtual void Rebuild(CanvasUpdate update)
        {
            if (update != CanvasUpdate.PreRender) return;
            // Unity hands the new geometry to CanvasRenderer.SetMesh after this step; here no mesh
            // is passed on.
            this.OnPopulateMesh(new VertexHelper());
            this.canvasRenderer.SetTexture(this.mainTexture);
        }

        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();
    }

    public class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public bool preserveAspect;

        /// <summary>Sizes the rect to the sprite's pixel size.</summary>
        public void SetNativeSize()
        {
            if (this.sprite != null) this.rectTransform.sizeDelta = new Vector2(this.sprite.rect.width, this.sprite.rect.height);
        }

        internal override string Describe() => this.sprite == null ? null : "[" + this.sprite.name + "]";
    }

    public class RawImage : MaskableGraphic { }

    public class Text : MaskableGraphic { }

    public class Button : MonoBehaviour, IPointerClickHandler
    {
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData) => this.onClick.Invoke();
    }
}
