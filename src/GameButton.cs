using UnityEngine;
using UnityEngine.EventSystems;

public class GameButton : MonoBehaviour, IPointerClickHandler
{
    public string ID;

    /// <summary>
    /// The ID is split at its first ':', so "item:Dressup_Top_1" gives id "item" and value
    /// "Dressup_Top_1", and an ID without ':' gives an empty value.
    /// </summary>
    public void OnPointerClick(PointerEventData eventData)
    {
        int colon = this.ID.IndexOf(':');
        if (colon < 0)
        {
            Scene.Current.HandleClick(this.ID, string.Empty);
        }
        else
        {
            Scene.Current.HandleClick(this.ID.Substring(0, colon), this.ID.Substring(colon + 1));
        }
    }
}
