/*
 * Passes two animation events on to UnityEvents set in the inspector. A clip event named
 * OnStartAnimation or OnCompleteAnimation calls the matching method, which invokes onStart or
 * onComplete.
 */
using UnityEngine;
using UnityEngine.Events;

public class AnimationEvent : MonoBehaviour
{
    [Tooltip("Add 'OnStartAnimation' as animation event name will invoke this listener")]
    public UnityEvent onStart;

    [Tooltip("Add 'OnCompleteAnimation' as animation event name will invoke this listener")]
    public UnityEvent onComplete;

    // Use this for initialization
    void Start()
    {

	}

	// Update is called once per frame
	void Update () {

	}

    /// <summary>
    /// Unity calls this from the animation event by its name, so renaming it breaks the link to the
    /// clip.
    /// </summary>
    void OnStartAnimation()
    {
        this.onStart.Invoke();
    }

    void OnCompleteAnimation()
    {
        this.onComplete.Invoke();
    }
}
