/*
 * Tracks which object is inside a UI drop zone using 2D trigger physics. Enter and exit events
 * call the optional OnEnter and OnLeave callbacks. They also keep CurrentGameObject set to the
 * last object that entered.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(BoxCollider2D))]
public class DropArea : MonoBehaviour
{
    public System.Action<GameObject> OnEnter = null;
    public System.Action<GameObject> OnLeave = null;

    [SerializeField, Tooltip("A draggable UI which currently in drop area")]
    private GameObject currentGameObject = null;
    public GameObject CurrentGameObject => this.currentGameObject;

    /// <summary>
    /// Runs on editor reset: it makes the body kinematic and sizes the trigger to the RectTransform
    /// rect, so a 200×100 rect gives a 200×100 collider.
    /// </summary>
    void Reset()
    {
        this.GetComponent<Rigidbody2D>().isKinematic = true;
        var col = this.GetComponent<BoxCollider2D>();
        var rect = (this.transform as RectTransform).rect;
        col.isTrigger = true;
        col.size = new Vector2(rect.width, rect.height);
    }

    // Use this for initialization
    void Start()
    {
        this.currentGameObject = null;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // The callback runs before currentGameObject changes, so it can still read the previous
        // occupant.
        if (this.OnEnter != null)
        {
            this.OnEnter(collision.gameObject);
        }
        this.currentGameObject = collision.gameObject;
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        // Only the tracked object clears the slot; another object leaving keeps it set, but
        // OnLeave still fires for it.
        if (collision.gameObject == this.currentGameObject)
        {
            this.currentGameObject = null;
        }

        if (this.OnLeave != null)
        {
            this.OnLeave(collision.gameObject);
        }
    }
}
