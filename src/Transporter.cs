using UnityEngine;

/// <summary>
/// Moves its object between the positions set on it.
/// </summary>
public class Transporter : MonoBehaviour
{
    public Vector3[] positions;

    /// <summary>
    /// Runs when the current move ends. Each MoveTo clears it, so it runs for one move only.
    /// </summary>
    public System.Action onCompleteMove;

    public Transporter MoveTo(int index, bool animate)
    {
        this.onCompleteMove = null;
        Vector3 target = this.positions[index];

        if (animate)
        {
            RezTween.MoveTo(this.gameObject, 0.5f, "x:" + target.x + " y:" + target.y).OnComplete = this.CompleteMove;
        }
        else
        {
            this.transform.localPosition = target;
        }
        return this;
    }

    void CompleteMove()
    {
        var handler = this.onCompleteMove;
        this.onCompleteMove = null;
        if (handler != null) handler();
    }
}
