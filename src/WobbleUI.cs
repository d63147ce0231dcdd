/*
 * Waits delay seconds, then tweens the scale to the starting x scale plus 0.1, with repeat -1 and
 * yoyo on. The tween pauses on disable and restarts on enable.
 */
using UnityEngine;

public class WobbleUI : MonoBehaviour
{
    public float delay = 0.1f;
    public float duration = 1;
    private float defaultScale;
    private RezTween tween = null;

	// Use this for initialization
	void Start () {
        RezTween.DelayedCall(this.delay, this.StartWobble);

    }

    private void StartWobble()
    {
        this.defaultScale = this.transform.localScale.x;

        // With a starting scale of 1 the target is 1.1.
        this.tween = RezTween.ScaleTo(this.gameObject, duration, this.defaultScale + 0.1f, RezTweenOptions.Repeat(-1), RezTweenOptions.Yoyo(true));

    }
    // Update is called once per frame
    void Update () {

	}

    /// <summary>
    /// The tween stays null until StartWobble runs, so enabling or disabling earlier does nothing.
    /// </summary>
    void OnEnable()
    {
        if (this.tween != null) this.tween.Restart();
    }

    void OnDisable()
    {
        if (this.tween != null)this.tween.Pause();
    } 

    void OnDestroy()
    {
    }
}
