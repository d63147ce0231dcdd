using UnityEngine;

public class UIPopIn : MonoBehaviour
{
    public float delay;

	// Use this for initialization
	void Start () {
        // Scales from 0 over 0.5 s after delay. Staggered delays make items pop in one after
        // another.
        RezTween.ScaleFrom(this.gameObject, 0.5f, 0, RezTweenOptions.Delay(this.delay), "ease:backOut");
	}
	
	// Update is called once per frame
	void Update () {

	}
}
