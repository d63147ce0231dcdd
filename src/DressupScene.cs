/*
 * Runs the dress-up screen, where the player picks items from a paged wardrobe and applies them to
 * the model. A press on the scene records the pointer position and clears kiriman. An "item" click
 * then stores an id in kiriman. On release, or at once if no press is in progress, the item is
 * applied by type. Next and previous buttons animate the wardrobe out, change itemIndex and
 * currentType when the move finishes, and bring it back. The done button ends the session and
 * opens screenshot and home controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DressupScene : Scene
{
	public ModelScript model;
	public ItemList itemList;

	public GameObject selectedEffect;
	public GameObject wardrobe;
	public GameObject nextButton;
	public GameObject previousButton;
	public GameObject doneButton;
	public GameObject switchPower;
	public GameObject screenShotButton;
	public GameObject perfectAnim;
	public GameObject background;
	public GameObject chooseAnim;
	public GameObject noticeDialog;
    public GameObject goToHomeButton;

    public Transporter wardrobeTransporter;
	public GameButton gameButton;
		
	/// <summary>
	/// Id from the last "item" click. It is cleared on every press, so a release with no item click
	/// in between applies nothing.
	/// </summary>
	public string kiriman;
	/// <summary>
	/// Wardrobe page number, cast straight to ItemType when it changes. The button checks keep it
	/// between 0 and 8.
	/// </summary>
	private int itemIndex;

	private int timerAnimasi;
	/// <summary>
	/// Mirrors where the wardrobe panel sits, so the toggle knows which way to slide it.
	/// </summary>
	private bool wardrobeIsShown = true;

	//Bagian Swipe
	private bool calculatingDifference;
	private Vector2 lastPosition;

	void Start ()
	{
		model.LoadState();
		itemList.currentType = ItemType.Hair;
		background.GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("Background1_MainRoom");

		// Applies every hair item in turn, then clears the hair and back-hair children, so oldHair
		// is the only hair left visible.
		Item[] itemsInType = ItemRegistry.GetItemList(ItemType.Hair);

		for (int i = 0; i < itemsInType.Length; i++) 
		{
			model.SetAppearance (ItemType.Hair,itemsInType[i].name);
		}
			
		model.hair.RemoveChildren ();
		model.backHair.RemoveChildren ();

		model.oldHair.SetActive (true);
	}

	void Update ()
	{		
	}

	void OnMouseDown()
	{
		lastPosition = Input.mousePosition;
		Debug.Log("Mouse awal :" + lastPosition);
		// Empties the previous selection so a stale id is not applied on this release.
		kiriman = string.Empty;
		calculatingDifference = true;
	}

	void OnMouseUp()
	{
		Debug.Log("Kiriman: " + kiriman);

		if (kiriman != string.Empty)
		{
			Vector2 mousePos = Input.mousePosition;
			Debug.Log("Mouse akhir : " + mousePos);
			float xDif = Math.Abs(mousePos.x - lastPosition.x);
			float yDif = Math.Abs(mousePos.y - lastPosition.y);
			Debug.Log("beda X : " + xDif); 
			Debug.Log("beda Y : " + yDif);

			// Only the vertical travel is tested: a press at y=100 released at y=400 gives yDif
			// 300, and the item is not applied.
			if (yDif < 250)
				{
					Debug.Log("MASUK");
					
					Resound.PlaySFX("SFX Pas pake baju");

					StartCoroutine(playChooseAnimation());
					
					// Effects are added, backgrounds replace the scene image, and every other type
					// goes to SetAppearance.
					if (itemList.currentType == ItemType.Effect)
				{
					model.AddEffect(kiriman);
				}
				else if (itemList.currentType == ItemType.Background)
				{
					SetBackground(itemList.currentType,kiriman);
				}
				else
				{
					model.SetAppearance(itemList.currentType,kiriman);
				}
			}
		}
		calculatingDifference = false;
	}

	public override void HandleClick (string id, string value)
	{
		switch (id)
		{			
			case "item":
				// Wobble draws attention to the next button while pages remain (index 0 to 7).
				if(itemIndex <= 7)
				{
					nextButton.GetComponent<WobbleUI>().enabled = true;
				}
				kiriman = value;
				Debug.Log("Handle Click Kiriman: " + kiriman);
				// With no press in progress there is no release to wait for, so the item is
				// applied now.
				if(!calculatingDifference)
				{
					OnMouseUp();
				}			
				break;
			case "Next_Button":
				nextButton.GetComponent<WobbleUI>().enabled = false;
				if(itemIndex <= 7)
				{
					// The page switch runs in the callback after the wardrobe has moved out, and
					// the callback moves it back in.
					wardrobeTransporter.MoveTo(1,true).onCompleteMove = SwitchNextItemIndex;
					Resound.PlaySFX("SFX Click");
				}
				// At index 7 the click leads to the last page (8), so the done button slides in.
				if( itemIndex == 7)
				{
					doneButton.MoveTo(1, "x:318");
					Debug.Log("Done Button Muncul");
				}
				else if (itemIndex > 7)
				{
					Resound.PlaySFX("SFX Batas Lemari");
				}
			wardrobeIsShown = true;
			Debug.Log("Next : " + itemList.currentType);
				break;
			case "Previous_Button":
				// Index 0 is the first page, so going back plays the limit sound instead.
				if(itemIndex > 0)
				{
					wardrobeTransporter.MoveTo(1,true).onCompleteMove = SwitchPreviousItemIndex;
					Resound.PlaySFX("SFX Click");
				}
				else
				{
					Resound.PlaySFX("SFX Batas Lemari");
				}
			wardrobeIsShown = true;
			Debug.Log("Next : " + itemList.currentType);
				break;
			case "Button_ToggleWardrobe":
				if(wardrobeIsShown)
				{
					// Slides to x -543 to hide the panel and to x -325 to show it.
					wardrobe.MoveTo(0.5f, "x:-543");
				}
				else
				{
					wardrobe.MoveTo(0.5f, "x:-325");
				}
				wardrobeIsShown = !wardrobeIsShown;
				Resound.PlaySFX("SFX Drawer");
				break;
			case "Done_Button":
				Resound.PlaySFX("SFX Complete");
				DoneDressUp();
				break;
			case "ScreenshotButton":
				StartCoroutine(CaptureScreen());
				break;
			case "Switch_Power":
				Resound.PlaySFX("SFX Pas pake baju");
				selectedEffect.SetActive(!selectedEffect.activeInHierarchy);
				break;
            case "GoToHome":
                Resound.PlaySFX("SFX All Menu Button");
                SceneSwitchR.To("MainMenuScene", true);
                break;
		}

	}

	void SwitchPreviousItemIndex()
	{
		itemIndex--;
		// Depends on ItemType values matching the page order.
		itemList.currentType = (ItemType)itemIndex;
		wardrobeTransporter.MoveTo(0, true);
	}
	
	void SwitchNextItemIndex()
	{
		itemIndex ++;
		itemList.currentType = (ItemType)itemIndex;
		wardrobeTransporter.MoveTo(0, true);
	}

	void DoneDressUp()
	{
        Resound.PlayMusic("BGM Main Menu");

        // Slides the wardrobe and navigation buttons away and moves the home, power and screenshot
        // buttons into new positions.
        goToHomeButton.MoveTo(1, "y:-414");
        wardrobe.MoveTo(1, "x:-660");
        nextButton.MoveTo(1, "y:-1000");
        previousButton.MoveTo(1, "y:-1000");
        doneButton.MoveTo(1, "y:-1000");
        switchPower.MoveTo(1, "x:330");
        screenShotButton.MoveTo(1, "x:330");
		StartCoroutine(playPerfectAnimation());
	}

	private IEnumerator CaptureScreen()
	{
		// The buttons and the option menu are hidden before the save call and shown again after
		// one second.
		goToHomeButton.gameObject.SetActive(false);
		switchPower.gameObject.SetActive(false);
		screenShotButton.gameObject.SetActive(false);
		OptionMenu.Instance.gameObject.SetActive(false);
		ScreenshotManager.SaveScreenshot(Application.productName, Application.productName.Trim());
		yield return new WaitForSeconds(1f);
		switchPower.gameObject.SetActive(true);
		screenShotButton.gameObject.SetActive(true);
		OptionMenu.Instance.gameObject.SetActive(true);
		goToHomeButton.gameObject.SetActive(true);
		StartCoroutine(ShowScreenshotNotice());
	}

	private IEnumerator ShowScreenshotNotice()
	{
		noticeDialog.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		noticeDialog.SetActive(false);
	}

	internal void SetBackground(ItemType itemType, string id)
	{
		// Any type other than Background is ignored. For a background, id is used as the Resources
		// path of the sprite.
		if (itemType != ItemType.Background)
		{
			return;
		}

		background.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(id);
	}

	private IEnumerator playPerfectAnimation()
	{
		perfectAnim.SetActive(true);
		yield return new WaitForSeconds(2f);
		perfectAnim.SetActive(false);
		Debug.Log("tes timer");
	}

	private IEnumerator playChooseAnimation()
	{
		chooseAnim.SetActive(true);
		yield return new WaitForSeconds(1f);
		chooseAnim.SetActive(false);
	}

	public override void OnEvent(string name)
	{
	}
}
