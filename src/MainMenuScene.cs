/*
 * Drives the main menu. Start makes a plugin preload call and starts the menu music. Clicks are
 * routed by id to the makeup scene, the credits popup toggle, or the more-games panel.
 * creditIsHide records whether the popup is hidden.
 */
using UnityEngine;
using WelbeVel;
using WelbeVel.MoreGames;

public class MainMenuScene : Scene
{
	public GameObject popup;
	public GameObject creditButton;
    public UnityEngine.UI.Image soundButton;
	
	private bool creditIsHide = true;

	protected void Start ()
	{
		ZenmerexPlugin.PreloadAds(false);
		Resound.PlayMusic("BGM Main Menu");
	}
	
	protected void Update ()
	{
	}

	public override void HandleClick (string id, string value)
	{
		switch (id)
		{
			case "StartButton":
				SceneSwitchR.To("MakeupScene", false);
				break;
			case "CreditButton":
				if(creditIsHide)
				{
					popup.SetActive(true);
					popup.transform.localScale = Vector3.zero;
					// Grows the popup from zero scale to full size.
					popup.ScaleTo(0.5f, 1, "ease:backOut");
					creditIsHide = false;
				}
				else if(!creditIsHide)
				{
					// Deactivation waits for OnComplete, so the popup stays visible while it
					// shrinks.
					popup.ScaleTo(0.5f, 0, "ease:backIn").OnComplete = ()=> 
					{
						popup.SetActive(false);
					};
					creditIsHide = true;
				}
				break;
			case "CloseButton":
				if(!creditIsHide)
				{
					popup.ScaleTo(0.5f, 0f, "ease:backIn").OnComplete = ()=>
					{
						popup.SetActive(false);
					};
				}
				// Set even when the popup was already hidden.
				creditIsHide = true;
				break;
			case "MoreGamesButton":
				Debug.Log("Lihat More Games");
				MoreGamesManager.Instance.Show();
			
				break;
		}
		
		// Plays for every id, including ids that match no case.
		Resound.PlaySFX("SFX All Menu Button");
	}

	public override void OnEvent (string name)
	{
	}
}
