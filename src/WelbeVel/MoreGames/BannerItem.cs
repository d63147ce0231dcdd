/*
 * Holds the UI references for one banner entry and, when OnClicked is invoked, opens its GameURL
 * with Application.OpenURL.
 */
using UnityEngine;
using UnityEngine.UI;

namespace WelbeVel.MoreGames
{
    public class BannerItem : MonoBehaviour
    {
        public string GameURL;
        public Text NameField;
        public RawImage Face;
        public RawImage Icon;
        public Text MessageText;
        public Image InstallButtonImage;
        public Text InstallButtonText;

        [HideInInspector] public string bundleID;

        public void OnClicked()
        {
            Application.OpenURL(GameURL);
        }
    }
}
