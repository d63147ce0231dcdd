/*
 * Each Awake stores its own OptionMenu in the static Instance, replacing the one before.
 */
using UnityEngine;

public class OptionMenu : MonoBehaviour
{
    public static OptionMenu Instance;

    void Awake()
    {
        Instance = this;
    }
}
