using UnityEngine;

/// <summary>
/// The running scene's controller. GameButton hands its clicks to it.
/// </summary>
public abstract class Scene : MonoBehaviour
{
    public static Scene Current;

    void Awake()
    {
        Current = this;
    }

    public abstract void HandleClick(string id, string value);

    public abstract void OnEvent(string name);
}
