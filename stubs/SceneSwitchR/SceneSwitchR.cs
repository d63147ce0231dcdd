// Stand-in for the SceneSwitchR scene switcher: it loads the scene, after a 0.5 s fade when asked.
// There is nothing to draw here, so the fade is only the wait.
using UnityEngine.SceneManagement;

public static class SceneSwitchR
{
    public static void To(string sceneName, bool fade)
    {
        if (fade) RezTween.DelayedCall(0.5f, () => SceneManager.LoadScene(sceneName));
        else SceneManager.LoadScene(sceneName);
    }
}
