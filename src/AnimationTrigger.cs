/*
 * Plays an Animator state when this UI element is clicked. Start caches the Animator on the same
 * object, and each click plays the state named in onClick.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class AnimationTrigger : MonoBehaviour, IPointerClickHandler
{
    [Tooltip("Animation state name to call when click event occurred")]
    public string onClick;

    Animator animator;

	// Use this for initialization
	void Start () {

        this.animator = this.GetComponent<Animator>();

        // A missing Animator is logged once here, and later clicks are then skipped instead of
        // throwing.
        if (this.animator == null)
        {
            Debug.LogError("Animator component not found on " + this.gameObject.name);
        }
	}
	
	// Update is called once per frame
	void Update () {

	}

    public void OnPointerClick(PointerEventData eventData)
    {
        if (this.animator != null)
        {
            this.animator.Play(this.onClick);
        }
    }
}
