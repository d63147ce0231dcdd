using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A UI tool that follows the pointer while it is dragged.
/// </summary>
public class DraggableUI : MonoBehaviour, IDragHandler, IEndDragHandler
{
    public DropArea dropArea;

    /// <summary>
    /// Raised when the tool is let go inside dropArea; let go anywhere else, nothing is raised.
    /// </summary>
    public System.Action OnEndDrag;

    public void OnDrag(PointerEventData eventData)
    {
        this.transform.position = eventData.position;
    }

    void IEndDragHandler.OnEndDrag(PointerEventData eventData)
    {
        if (this.dropArea.CurrentGameObject == this.gameObject && this.OnEndDrag != null)
        {
            this.OnEndDrag();
        }
    }
}
