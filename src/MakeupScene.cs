/*
 * Runs a makeup mini-game in two phases: a fixed chain of drag-and-drop grooming steps, then a
 * free choice of makeup from a sliding wardrobe. In the first phase, each DraggableUI's end-drag
 * handler starts a coroutine that hides the tool, plays an animation and a sound, waits a fixed
 * time, then activates the next tool, so each step is unlocked by the one before it. The compact
 * powder step, or the cheat button, ends that phase by sliding in the wardrobe and showing the
 * contact lens tool. In the second phase, Next and Previous clicks step itemIndex and
 * itemListMakeUp.currentType through the makeup tools. A wardrobe item click stored in kiriman is
 * applied to the model on mouse release, through a timed animation for four of the types.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Scene subclass that takes its button input through HandleClick, with id naming the button and
/// value carrying the chosen item name.
/// </summary>
public class MakeupScene : Scene
{
    public ModelScript model;
    public ItemListMakeUp itemListMakeUp;
    public GameObject wardrobe;
    /// <summary>
    /// Position in the makeup tool sequence, kept between 0 and 4 by the Next and Previous handlers
    /// and cast straight to MakeUpType.
    /// </summary>
    int itemIndex;
    /// <summary>
    /// True while the wardrobe sits at x -325 (shown), false at x -543 (hidden); the toggle button
    /// flips between the two.
    /// </summary>
    bool wardrobeIsShown;
    /// <summary>
    /// Hair-phase tools; each one is switched on by the coroutine of the step before it.
    /// </summary>
    public DraggableUI shampoo, shower, hairDryer, conditioner, shower2, hairDryer2, brush;
    public DraggableUI facialWashSponge;
    public GameObject facialWashBottle;
    public DraggableUI shower3;
    public DraggableUI faceSteamer;
    public DraggableUI acneNeedle;
    public DraggableUI cottonBud;
    public DraggableUI faceMaskBrush;
    public GameObject faceMaskJar;
    public DraggableUI cucumbers;
    public DraggableUI shower4;
    public DraggableUI concealer;
    public DraggableUI eyebrowTreamer;
    public GameObject compactPowderCase;
    public DraggableUI compactPowder;
    public GameObject contactLens, eyeShadowBrush, mascaraBrush, mascaraBottle, blushOn, lipstick;
    public GameObject GoToDressUpSceneButton;
    /// <summary>
    /// badEyebrow is hidden as soon as the eyebrow trimmer step starts, or by cheat mode.
    /// </summary>
    public GameObject perfectAnim, badEyebrow;
    /// <summary>
    /// showerAnim is shared by all four shower steps; each one switches it on, then off again after
    /// its wait.
    /// </summary>
    public GameObject showerAnim;
    public GameObject foamAnim;
    public GameObject hairDryerAnim;
    public GameObject hairConditionerAnim;
    public GameObject facialWashAnim;
    public GameObject faceSteamerAnim;
    /// <summary>
    /// wetHairAnim is shared by both shower-then-dryer cycles: a shower turns it on and the
    /// following dryer step fades it out and hides it.
    /// </summary>
    public GameObject wetHairAnim;
    /// <summary>
    /// acneAnim is never activated in this class, only played and later hidden, so it is expected
    /// to be visible from scene start.
    /// </summary>
    public GameObject acneAnim;
    public GameObject faceMaskAnim;
    public GameObject cucumbersAnim;
    public GameObject concealerAnim;
    public GameObject eyebrowTreamerAnim;
    public GameObject compactPowderAnim;
    public GameObject eyeShadowAnim;
    public GameObject mascaraAnim;
    public GameObject blushOnAnim;
    public GameObject lipstickAnim;
    public GameObject cheatButton;
    public GameObject nextButton;
	public GameObject previousButton;
    /// <summary>
    /// Moved to position 1 when the wardrobe phase opens, either after the compact powder step or
    /// in cheat mode.
    /// </summary>
    public Transporter movePanelAfterCompactPowder;

    /// <summary>
    /// Sets the model's starting makeup, then wires every grooming tool's end-drag event to the
    /// handler that runs its step.
    /// </summary>
    void Start()
    {
        Resound.PlayMusic("BGM Gameplay");
        // Default contact lens, blush and lipstick, so the model already shows these before the
        // player picks any.
        model.SetAppearanceForMakeUp(MakeUpType.ContactLens, "Dressup_ContactLens_Black");
        model.SetAppearanceForMakeUp(MakeUpType.BlushOn, "DressUp_BlushOn_Orange");
        model.SetAppearanceForMakeUp(MakeUpType.Lipstick, "DressUp_Lipstick_Rose");
        // Every drag handler starts a coroutine, so the animation waits never block the frame that
        // ended the drag.
        shampoo.OnEndDrag += afterDragShampoo;
        shower.OnEndDrag += afterDragShower;
        hairDryer.OnEndDrag += afterDragHairDryer;
        conditioner.OnEndDrag += afterDragConditioner;
        shower2.OnEndDrag += afterDragShower2;
        hairDryer2.OnEndDrag += afterDragHairDryer2;
        facialWashSponge.OnEndDrag += afterFacialWash;
        shower3.OnEndDrag += afterShower3;
        faceSteamer.OnEndDrag += afterFaceSteamer;
        acneNeedle.OnEndDrag += afterAcneNeedle;
        cottonBud.OnEndDrag += afterCottonBud;
        faceMaskBrush.OnEndDrag += afterFaceMask;
        cucumbers.OnEndDrag += afterCucumbers;
        shower4.OnEndDrag += afterShower4;
        concealer.OnEndDrag += afterConcealer;
        eyebrowTreamer.OnEndDrag += afterEyebrowTreamer;
        compactPowder.OnEndDrag += afterCompactPowder;
    }
    void afterDragShampoo(){
        StartCoroutine(playShampooAnimation());
    }
    /// <summary>
    /// The shampoo step leaves the foam in its idle state; the shower step after it plays the foam
    /// out and hides it.
    /// </summary>
    IEnumerator playShampooAnimation(){
        shampoo.gameObject.SetActive(false);
        foamAnim.gameObject.SetActive(true);
        foamAnim.GetComponent<Animator>().Play("busa_in");
        Resound.PlaySFX("SFX_Shampoo_(2s)");
        yield return new WaitForSeconds(2f);
        foamAnim.GetComponent<Animator>().Play("busa_idle");
        shower.gameObject.SetActive(true);
    }
    void afterDragShower(){
        StartCoroutine(playShowerAnimation());
    }
    IEnumerator playShowerAnimation(){
        shower.gameObject.SetActive(false);
        showerAnim.gameObject.SetActive(true);
        showerAnim.GetComponent<Animator>().Play("idle_air");
        // The foam is still active from the shampoo step and fades out during the shower's
        // 2-second wait.
        foamAnim.GetComponent<Animator>().Play("busa_out");
        Resound.PlaySFX("SFX_Shower_(2s)");
        yield return new WaitForSeconds(2f);
        foamAnim.gameObject.SetActive(false);
        showerAnim.gameObject.SetActive(false);
        // Wet hair stays visible until the hair dryer step fades it out.
        wetHairAnim.SetActive(true);
        wetHairAnim.GetComponent<Animator>().Play("wethair_on");
        hairDryer.gameObject.SetActive(true);
    }
    void afterDragHairDryer(){
        StartCoroutine(playHairDryerAnimation());
    }
    IEnumerator playHairDryerAnimation(){
        hairDryer.gameObject.SetActive(false);
        hairDryerAnim.gameObject.SetActive(true);
        hairDryerAnim.GetComponent<Animator>().Play("Dry_off");
        // The dryer's 3-second wait covers the wet hair fade before both are hidden.
        wetHairAnim.GetComponent<Animator>().Play("wethair_out");
        Resound.PlaySFX("SFX_Hairdryer_(3s)");
        yield return new WaitForSeconds(3f);
        hairDryerAnim.gameObject.SetActive(false);
        wetHairAnim.SetActive(false);
        conditioner.gameObject.SetActive(true);
    }
    void afterDragConditioner(){
        StartCoroutine(playHairConditionerAnimation());
    }
    IEnumerator playHairConditionerAnimation(){
        conditioner.gameObject.SetActive(false);
        hairConditionerAnim.gameObject.SetActive(true);
        hairConditionerAnim.GetComponent<Animator>().Play("Conditioner_on");
        Resound.PlaySFX("SFX_Shampoo_(2s)");
        // Waits 2.5 seconds before switching the conditioner to idle and unlocking the second
        // shower.
        yield return new WaitForSeconds(2.5f);
        hairConditionerAnim.GetComponent<Animator>().Play("Conditioner_idle");
        shower2.gameObject.SetActive(true);
    }
    void afterDragShower2(){
        StartCoroutine(playShower2Animation());
    }
    /// <summary>
    /// Repeats the first shower, but clears the conditioner instead of the foam and leads to the
    /// second dryer.
    /// </summary>
    IEnumerator playShower2Animation(){
        shower2.gameObject.SetActive(false);
        showerAnim.gameObject.SetActive(true);
        showerAnim.GetComponent<Animator>().Play("idle_air");
        hairConditionerAnim.GetComponent<Animator>().Play("Conditioner_out");
        Resound.PlaySFX("SFX_Shower_(2s)");
        yield return new WaitForSeconds(2f);
        hairConditionerAnim.gameObject.SetActive(false);
        showerAnim.gameObject.SetActive(false);
        wetHairAnim.SetActive(true);
        wetHairAnim.GetComponent<Animator>().Play("wethair_on");
        hairDryer2.gameObject.SetActive(true);
    }
    void afterDragHairDryer2(){
        StartCoroutine(playHairDryer2Animation());
    }
    IEnumerator playHairDryer2Animation(){
        hairDryer2.gameObject.SetActive(false);
        hairDryerAnim.gameObject.SetActive(true);
        hairDryerAnim.GetComponent<Animator>().Play("Dry_off");
        wetHairAnim.GetComponent<Animator>().Play("wethair_out");
        Resound.PlaySFX("SFX_Hairdryer_(3s)");
        yield return new WaitForSeconds(3f);
        hairDryerAnim.gameObject.SetActive(false);
        wetHairAnim.SetActive(false);
        // Sponge and bottle appear together; only the sponge is draggable, and the bottle is
        // hidden when the wash animation finishes.
        facialWashSponge.gameObject.SetActive(true);
        facialWashBottle.SetActive(true);
    }
    void afterFacialWash(){
        StartCoroutine(playFacialWashAnimation());
    }
    IEnumerator playFacialWashAnimation(){
        facialWashSponge.gameObject.SetActive(false);
        facialWashAnim.gameObject.SetActive(true);
        facialWashAnim.GetComponent<Animator>().Play("wash_on");
        Resound.PlaySFX("SFX_Facemask_(3s)");
        yield return new WaitForSeconds(3f);
        // The wash animation stays active in its off state until the third shower plays it out.
        facialWashBottle.SetActive(false);
        facialWashAnim.GetComponent<Animator>().Play("wash_off");
        shower3.gameObject.SetActive(true);
    }
    void afterShower3(){
        StartCoroutine(playShower3Animation());
    }
    IEnumerator playShower3Animation(){
        shower3.gameObject.SetActive(false);
        showerAnim.gameObject.SetActive(true);
        showerAnim.GetComponent<Animator>().Play("idle_air");
        // Rinses off the facial wash left over from the previous step, then unlocks the face
        // steamer.
        facialWashAnim.GetComponent<Animator>().Play("wash_out");
        Resound.PlaySFX("SFX_Shower_(2s)");
        yield return new WaitForSeconds(2f);
        showerAnim.gameObject.SetActive(false);
        facialWashAnim.gameObject.SetActive(false);
        faceSteamer.gameObject.SetActive(true);
    }
    void afterFaceSteamer(){
        StartCoroutine(playFaceSteamerAnimation());
    }
    IEnumerator playFaceSteamerAnimation(){
        faceSteamer.gameObject.SetActive(false);
        faceSteamerAnim.gameObject.SetActive(true);
        faceSteamerAnim.GetComponent<Animator>().Play("steam_on");
        Resound.PlaySFX("SFX_Face_Steamer_(3s)");
        yield return new WaitForSeconds(3f);
        faceSteamerAnim.gameObject.SetActive(false);
        acneNeedle.gameObject.SetActive(true);
    }
    void afterAcneNeedle(){
        StartCoroutine(playAcneNeedleAnimation());
    }
    /// <summary>
    /// Plays the acne animation through states 2 and 3; the cotton bud step plays state 4 and then
    /// hides it.
    /// </summary>
    IEnumerator playAcneNeedleAnimation(){
        acneNeedle.gameObject.SetActive(false);
        acneAnim.GetComponent<Animator>().Play("Jerawat_2");
        Resound.PlaySFX("SFX_Acne");
        yield return new WaitForSeconds(3f);
        acneAnim.GetComponent<Animator>().Play("Jerawat_3");
        cottonBud.gameObject.SetActive(true);
    }
    void afterCottonBud(){
        StartCoroutine(playCottonBudAnimation());
    }
    IEnumerator playCottonBudAnimation(){
        cottonBud.gameObject.SetActive(false);
        acneAnim.GetComponent<Animator>().Play("Jerawat_4");
        Resound.PlaySFX("SFX_Acne");
        yield return new WaitForSeconds(3f);
        // The acne animation is hidden only here, after the cotton bud, so the needle and the bud
        // share one animator.
        acneAnim.gameObject.SetActive(false);
        faceMaskBrush.gameObject.SetActive(true);
        faceMaskJar.SetActive(true);
    }
    void afterFaceMask(){
        StartCoroutine(playFaceMaskAnimation());
    }
    IEnumerator playFaceMaskAnimation(){
        faceMaskBrush.gameObject.SetActive(false);
        faceMaskAnim.gameObject.SetActive(true);
        faceMaskAnim.GetComponent<Animator>().Play("mask_on");
        Resound.PlaySFX("SFX_Facemask_(3s)");
        yield return new WaitForSeconds(3f);
        // The mask stays on the face in its off state through the cucumber step and is cleared by
        // the fourth shower.
        faceMaskJar.SetActive(false);
        faceMaskAnim.GetComponent<Animator>().Play("mask_off");
        cucumbers.gameObject.SetActive(true);
    }
    void afterCucumbers(){
        StartCoroutine(playCucumbersAnimation());
    }
    /// <summary>
    /// Cucumbers use a 1-second wait, the shortest of the chain, and stay idle until the fourth
    /// shower.
    /// </summary>
    IEnumerator playCucumbersAnimation(){
        cucumbers.gameObject.SetActive(false);
        cucumbersAnim.gameObject.SetActive(true);
        cucumbersAnim.GetComponent<Animator>().Play("timun_on");
        Resound.PlaySFX("SFX_Cucumbers");
        yield return new WaitForSeconds(1f);
        cucumbersAnim.GetComponent<Animator>().Play("timun_idle");
        shower4.gameObject.SetActive(true);
    }
    void afterShower4(){
        StartCoroutine(playShower4Animation());
    }
    /// <summary>
    /// One shower clears both layers left on the face, the cucumbers and the mask, before the
    /// concealer is unlocked.
    /// </summary>
    IEnumerator playShower4Animation(){
        shower4.gameObject.SetActive(false);
        showerAnim.gameObject.SetActive(true);
        showerAnim.GetComponent<Animator>().Play("idle_air");
        cucumbersAnim.GetComponent<Animator>().Play("timun_off");
        faceMaskAnim.GetComponent<Animator>().Play("mask_out");
        Resound.PlaySFX("SFX_Shower_(2s)");
        yield return new WaitForSeconds(2f);
        showerAnim.gameObject.SetActive(false);
        cucumbersAnim.gameObject.SetActive(false);
        faceMaskAnim.gameObject.SetActive(false);
        concealer.gameObject.SetActive(true);
    }
    void afterConcealer(){
        StartCoroutine(playConcealerAnimation());
    }
    /// <summary>
    /// The concealer step plays no sound effect, unlike the other steps.
    /// </summary>
    IEnumerator playConcealerAnimation(){
        concealer.gameObject.SetActive(false);
        concealerAnim.gameObject.SetActive(true);
        concealerAnim.GetComponent<Animator>().Play("concealer_on");
        yield return new WaitForSeconds(2f);
        concealerAnim.gameObject.SetActive(false);
        eyebrowTreamer.gameObject.SetActive(true);
    }
    void afterEyebrowTreamer(){
        StartCoroutine(playEyebrowTreamerAnimation());
    }
    IEnumerator playEyebrowTreamerAnimation(){
        // The untrimmed eyebrow is hidden at the start of the step, so the trimmer animation plays
        // over the finished brow.
        badEyebrow.SetActive(false);
        eyebrowTreamer.gameObject.SetActive(false);
        eyebrowTreamerAnim.gameObject.SetActive(true);
        eyebrowTreamerAnim.GetComponent<Animator>().Play("alis_on");
        Resound.PlaySFX("SFX_Eyebrow_Treamer_(3s)");
        yield return new WaitForSeconds(3f);
        eyebrowTreamerAnim.gameObject.SetActive(false);
        compactPowder.gameObject.SetActive(true);
        compactPowderCase.gameObject.SetActive(true);
    }
    void afterCompactPowder(){
        StartCoroutine(playCompactPowderAnimation());
    }
    /// <summary>
    /// Last grooming step; after its wait it opens the makeup phase in the same way as the
    /// cheatMode click.
    /// </summary>
    IEnumerator playCompactPowderAnimation(){
        compactPowder.gameObject.SetActive(false);
        compactPowderAnim.gameObject.SetActive(true);
        compactPowderAnim.GetComponent<Animator>().Play("powder_on");
        Resound.PlaySFX("SFX_Compact_Powder_(3s)");
        yield return new WaitForSeconds(3f);
        compactPowderAnim.gameObject.SetActive(false);
        compactPowderCase.gameObject.SetActive(false);
        contactLens.gameObject.SetActive(true);
		movePanelAfterCompactPowder.MoveTo (1, true);
        itemListMakeUp.shakeTheWardrobe();
        // Slides the wardrobe to its shown position, x -325, in 0.5 seconds, matching the
        // wardrobeIsShown flag set next.
        RezTween.MoveTo(wardrobe, 0.5f, "x:-325");
        wardrobeIsShown = true;
        nextButton.SetActive(true);
    }
    /// <summary>
    /// Empty per-frame callback.
    /// </summary>
    void Update()
    {
    }
    /// <summary>
    /// Pointer position recorded on press; OnMouseUp measures the release against it.
    /// </summary>
    Vector2 lastPosition;
    /// <summary>
    /// Name of the last wardrobe item clicked. It is cleared on every press, so an empty value at
    /// release means nothing was chosen during that press.
    /// </summary>
    public string kiriman;
    /// <summary>
    /// True between OnMouseDown and OnMouseUp; tells HandleClick whether to apply a clicked item
    /// now or leave it for the coming release.
    /// </summary>
    bool calculatingDifference;
    /// <summary>
    /// Starts a press: stores the pointer position and clears any earlier item choice.
    /// </summary>
    void OnMouseDown()
    {
        lastPosition = Input.mousePosition;
        Debug.Log("Mouse awal :" + lastPosition);
        kiriman = string.Empty;
        calculatingDifference = true;
    }

    /// <summary>
    /// Applies the chosen item if the pointer moved less than 250 pixels vertically between press
    /// and release, then ends the press.
    /// </summary>
    void OnMouseUp()
    {
        Debug.Log("Kiriman: " + kiriman);
        if (kiriman != string.Empty)
        {
            Vector2 mousePosition = Input.mousePosition;
            Debug.Log("Mouse akhir : " + mousePosition);

            // deltaX is only logged; the apply check uses deltaY alone.
            float deltaX = Math.Abs(mousePosition.x - lastPosition.x);
            float deltaY = Math.Abs(mousePosition.y - lastPosition.y);

            Debug.Log("beda X : " + deltaX);
            Debug.Log("beda Y : " + deltaY);

            // Example: press at y 400 and release at y 600 gives deltaY 200, which applies the
            // item; a release at y 700 gives 300, which ignores it.
            if (deltaY < 250)
            {
                Debug.Log("MASUK");
                Resound.PlaySFX("SFX_Cucumbers");
                nextButton.GetComponent<WobbleUI>().enabled = true;
                // The four animated types call coroutines that set the appearance after their
                // animation; every other type is set on the model at once.
                if (itemListMakeUp.currentType == MakeUpType.Eyeshadow)
                {
                    StartCoroutine(playEyeShadowAnimation(kiriman));
                }
                else if (itemListMakeUp.currentType == MakeUpType.Mascara)
                {
                    StartCoroutine(playMascaraAnimation(kiriman));
                }
                else if (itemListMakeUp.currentType == MakeUpType.BlushOn)
                {
                    StartCoroutine(playBlushOnAnimation(kiriman));
                }
                else if (itemListMakeUp.currentType == MakeUpType.Lipstick)
                {
                    StartCoroutine(playLipstickAnimation(kiriman));
                    // Lipstick is the last makeup step, so its application also draws attention to
                    // the dress-up scene button.
                    GoToDressUpSceneButton.GetComponent<WobbleUI>().enabled = true;
                }
                else
                {
                    // Types other than the four above, such as contact lenses, change the model
                    // immediately, with no animation.
                    model.SetAppearanceForMakeUp(itemListMakeUp.currentType, kiriman);
                }
            }


        }
        // Reset even when no item was chosen, so a later item click is applied at once through
        // HandleClick.
        calculatingDifference = false;
    }

    /// <summary>
    /// Handles button clicks by id; value is used only for itemMakeUp, where it names the chosen
    /// item.
    /// </summary>
    public override void HandleClick(string id, string value)
    {
        switch (id) {
        // Skips the grooming chain by hiding its leftover visuals and applying the same
        // wardrobe-phase setup as the compact powder step.
        case "cheatMode":
            acneAnim.gameObject.SetActive(false);
            concealerAnim.gameObject.SetActive(false);
            shampoo.gameObject.SetActive(false);
            badEyebrow.SetActive(false);
            contactLens.gameObject.SetActive(true);
            nextButton.SetActive(true);
            RezTween.MoveTo(wardrobe, 0.5f, "x:-325");
            wardrobeIsShown = true;
            movePanelAfterCompactPowder.MoveTo(1, true);
            itemListMakeUp.shakeTheWardrobe();
            break;
        case "GoToDressUpScene":
            // Saves the model's state before loading the dress-up scene.
            model.SaveState();
            Resound.PlaySFX("SFX All Menu Button");
            SceneSwitchR.To("DressupScene", true);
            break;
        // If no press is in progress, applies the item at once, measuring from the last recorded
        // press position; otherwise the release applies it.
        case "itemMakeUp":
            kiriman = value;
            if(calculatingDifference == false){
                OnMouseUp();
            }    
            break;
        // Moves to the next makeup tool, chosen by which tool is visible now, then advances
        // itemIndex to match.
        case "Next_Button":
                nextButton.GetComponent<WobbleUI>().enabled = false;
                // When lipstick is visible none of these branches match, so only the index and the
                // sound below are affected.
                if (contactLens.gameObject.active)
                {
                    contactLens.gameObject.SetActive(false);
                    eyeShadowBrush.gameObject.SetActive(true);
                    mascaraBrush.gameObject.SetActive(false);
                    mascaraBottle.gameObject.SetActive(false);
                    blushOn.gameObject.SetActive(false);
                    lipstick.gameObject.SetActive(false);
                    previousButton.SetActive(true);
					
                }
                else if (eyeShadowBrush.gameObject.active)
                {
                    contactLens.gameObject.SetActive(false);
                    eyeShadowBrush.gameObject.SetActive(false);
                    mascaraBrush.gameObject.SetActive(true);
                    mascaraBottle.gameObject.SetActive(true);
                    blushOn.gameObject.SetActive(false);
                    lipstick.gameObject.SetActive(false);

                }
                else if (mascaraBrush.gameObject.active)
                {
                    contactLens.gameObject.SetActive(false);
                    eyeShadowBrush.gameObject.SetActive(false);
                    mascaraBrush.gameObject.SetActive(false);
                    mascaraBottle.gameObject.SetActive(false);
                    blushOn.gameObject.SetActive(true);
                    lipstick.gameObject.SetActive(false);
                }
                else if (blushOn.gameObject.active)
                {
                    contactLens.gameObject.SetActive(false);
                    eyeShadowBrush.gameObject.SetActive(false);
                    mascaraBrush.gameObject.SetActive(false);
                    mascaraBottle.gameObject.SetActive(false);
                    blushOn.gameObject.SetActive(false);
                    lipstick.gameObject.SetActive(true);
                    // Reaching lipstick swaps the Next button for the button that leaves for the
                    // dress-up scene.
                    GoToDressUpSceneButton.gameObject.SetActive(true);
                    nextButton.gameObject.SetActive(false);
                }

                // itemIndex stops at 4: from 3 it steps to 4, and a further click keeps 4 and
                // plays the limit sound instead.
                if (itemIndex <= 3)
                {
                    itemIndex++;
                    Resound.PlaySFX("SFX Click");
                }
                else
                {
                    Resound.PlaySFX("SFX Batas Lemari");
                }
                // The cast assumes MakeUpType values 0 to 4 follow the same order as the tool
                // panels stepped through above.
                itemListMakeUp.currentType = (MakeUpType)itemIndex;
                Debug.Log("Next : " + itemListMakeUp.currentType);
                break;
            // Mirror of Next_Button: shows the previous tool and decrements itemIndex, which stops
            // at 0.
            case "Previous_Button":
                nextButton.GetComponent<WobbleUI>().enabled = false;
                if (eyeShadowBrush.gameObject.active)
                {
                    // Back at the contact lens, the first tool, the Previous button is hidden.
                    contactLens.gameObject.SetActive(true);
                    eyeShadowBrush.gameObject.SetActive(false);
                    mascaraBrush.gameObject.SetActive(false);
                    mascaraBottle.gameObject.SetActive(false);
                    blushOn.gameObject.SetActive(false);
                    lipstick.gameObject.SetActive(false);
                    previousButton.SetActive(false);
                }
                else if (mascaraBrush.gameObject.active)
                {
                    contactLens.gameObject.SetActive(false);
                    eyeShadowBrush.gameObject.SetActive(true);
                    mascaraBrush.gameObject.SetActive(false);
                    mascaraBottle.gameObject.SetActive(false);
                    blushOn.gameObject.SetActive(false);
                    lipstick.gameObject.SetActive(false);

                }
                else if (blushOn.gameObject.active)
                {
                    contactLens.gameObject.SetActive(false);
                    eyeShadowBrush.gameObject.SetActive(false);
                    mascaraBrush.gameObject.SetActive(true);
                    mascaraBottle.gameObject.SetActive(true);
                    blushOn.gameObject.SetActive(false);
                    lipstick.gameObject.SetActive(false);
                }
                else if (lipstick.gameObject.active)
                {
                    contactLens.gameObject.SetActive(false);
                    eyeShadowBrush.gameObject.SetActive(false);
                    mascaraBrush.gameObject.SetActive(false);
                    mascaraBottle.gameObject.SetActive(false);
                    blushOn.gameObject.SetActive(true);
                    lipstick.gameObject.SetActive(false);
                    // Leaving lipstick restores the Next button and hides the dress-up scene
                    // button that the blush-to-lipstick step showed.
                    GoToDressUpSceneButton.gameObject.SetActive(false);
                    nextButton.gameObject.SetActive(true);
                }

                if (itemIndex > 0)
                {
                    itemIndex--;
                    Resound.PlaySFX("SFX Click");
                }
                else
                {
                    Resound.PlaySFX("SFX Batas Lemari");
                }
                itemListMakeUp.currentType = (MakeUpType)itemIndex;
                Debug.Log("Next : " + itemListMakeUp.currentType);
                break;

            case "Button_ToggleWardrobe":	
            	// Flips the wardrobe between x -543 and x -325 over 0.5 seconds.
            	if(wardrobeIsShown){
                	RezTween.MoveTo (wardrobe, 0.5f, "x:-543");
            	}
            	else{
            		RezTween.MoveTo (wardrobe, 0.5f, "x:-325");
            	}
            	wardrobeIsShown = !wardrobeIsShown;
            	Resound.PlaySFX("SFX Drawer");
            	break;

            default:
                break;
        }

	}
    /// <summary>
    /// Named events need no handling in this scene.
    /// </summary>
    public override void OnEvent(string name)
    {
    }

    /// <summary>
    /// Picks an eyeshadow clip by exact item name, waits 2 seconds, then applies the item to the
    /// model.
    /// </summary>
    IEnumerator playEyeShadowAnimation(string value)
    {
        eyeShadowBrush.gameObject.SetActive(false);
        eyeShadowAnim.gameObject.SetActive(true);
        // A name matching none of these plays no clip, but the wait and the model update below
        // still happen.
        if (value == "Dressup_Eyeshadow_Black")
        {
            eyeShadowAnim.GetComponent<Animator>().Play("shadow_on_1");
        }
        else if (value == "Dressup_Eyeshadow_Blue")
        {
            eyeShadowAnim.GetComponent<Animator>().Play("shadow_on_2");
        }
        else if (value == "Dressup_Eyeshadow_Brown")
        {
            eyeShadowAnim.GetComponent<Animator>().Play("shadow_on_3");
        }
        else if (value == "Dressup_Eyeshadow_Green")
        {
            eyeShadowAnim.GetComponent<Animator>().Play("shadow_on_4");
        }
        else if (value == "Dressup_Eyeshadow_Orange")
        {
            eyeShadowAnim.GetComponent<Animator>().Play("shadow_on_5");
        }
        else if (value == "Dressup_Eyeshadow_Purple")
        {
            eyeShadowAnim.GetComponent<Animator>().Play("shadow_on_6");
        }
        else if (value == "Dressup_Eyeshadow_Red")
        {
            eyeShadowAnim.GetComponent<Animator>().Play("shadow_on_7");
        }
        else if (value == "Dressup_Eyeshadow_Yellow")
        {
            eyeShadowAnim.GetComponent<Animator>().Play("shadow_on_8");
        }
        // Hides navigation and the wardrobe during the animation, so no new choice or tool change
        // can start before the model update.
        nextButton.gameObject.SetActive(false);
        previousButton.gameObject.SetActive(false);
        wardrobe.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        eyeShadowAnim.gameObject.SetActive(false);
        // currentType is read after the wait; Next and Previous are hidden until then, so they
        // cannot change it in between.
        model.SetAppearanceForMakeUp(itemListMakeUp.currentType, value);
        eyeShadowBrush.gameObject.SetActive(true);
        nextButton.gameObject.SetActive(true);
        previousButton.gameObject.SetActive(true);
        wardrobe.gameObject.SetActive(true);
    }
    /// <summary>
    /// Mascara uses one clip whatever the chosen value; the value only reaches the model after the
    /// 2-second wait.
    /// </summary>
    IEnumerator playMascaraAnimation(string value)
    {
        mascaraBrush.gameObject.SetActive(false);
        mascaraBottle.gameObject.SetActive(false);
        mascaraAnim.gameObject.SetActive(true);
        mascaraAnim.GetComponent<Animator>().Play("mata_on_1");
        nextButton.gameObject.SetActive(false);
        previousButton.gameObject.SetActive(false);
        wardrobe.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        mascaraAnim.gameObject.SetActive(false);
        model.SetAppearanceForMakeUp(itemListMakeUp.currentType, value);
        mascaraBrush.gameObject.SetActive(true);
        mascaraBottle.gameObject.SetActive(true);
        nextButton.gameObject.SetActive(true);
        previousButton.gameObject.SetActive(true);
        wardrobe.gameObject.SetActive(true);
    }
    /// <summary>
    /// Blush picks one of four clips by exact name and waits 4 seconds before updating the model.
    /// </summary>
    IEnumerator playBlushOnAnimation(string value)
    {
        blushOn.gameObject.SetActive(false);
        blushOnAnim.gameObject.SetActive(true);
        if (value == "DressUp_BlushOn_Brown_1")
        {
            blushOnAnim.GetComponent<Animator>().Play("blush_1");
        }
        else if (value == "DressUp_BlushOn_Brown_2")
        {
            blushOnAnim.GetComponent<Animator>().Play("blush_2");
        }
        else if (value == "DressUp_BlushOn_Orange")
        {
            blushOnAnim.GetComponent<Animator>().Play("blush_3");
        }
        else if (value == "DressUp_BlushOn_Pink")
        {
            blushOnAnim.GetComponent<Animator>().Play("blush_4");
        }
        nextButton.gameObject.SetActive(false);
        previousButton.gameObject.SetActive(false);
        wardrobe.gameObject.SetActive(false);
        yield return new WaitForSeconds(4f);
        blushOnAnim.gameObject.SetActive(false);
        model.SetAppearanceForMakeUp(itemListMakeUp.currentType, value);
        blushOn.gameObject.SetActive(true);
        nextButton.gameObject.SetActive(true);
        previousButton.gameObject.SetActive(true);
        wardrobe.gameObject.SetActive(true);
    }
    /// <summary>
    /// Lipstick hides the dress-up scene button during its 2-second animation instead of the Next
    /// button, since Next is already hidden at this step.
    /// </summary>
    IEnumerator playLipstickAnimation(string value)
    {
        lipstick.gameObject.SetActive(false);
        lipstickAnim.gameObject.SetActive(true);
        if (value == "DressUp_Lipstick_Maroon")
        {
            lipstickAnim.GetComponent<Animator>().Play("Lipstick_on_1");
        }
        else if (value == "DressUp_Lipstick_Orange")
        {
            lipstickAnim.GetComponent<Animator>().Play("Lipstick_on_3");
        }
        else if (value == "DressUp_Lipstick_Pink")
        {
            lipstickAnim.GetComponent<Animator>().Play("Lipstick_on_4");
        }
        else if (value == "DressUp_Lipstick_Purple")
        {
            lipstickAnim.GetComponent<Animator>().Play("Lipstick_on_5");
        }
        else if (value == "DressUp_Lipstick_Red")
        {
            lipstickAnim.GetComponent<Animator>().Play("Lipstick_on_6");
        }
        else if (value == "DressUp_Lipstick_Rose")
        {
            lipstickAnim.GetComponent<Animator>().Play("Lipstick_on_7");
        }
        // Same lockout as the other makeup coroutines: no leaving the scene, going back or
        // choosing again until the model is updated.
        GoToDressUpSceneButton.gameObject.SetActive(false);
        previousButton.gameObject.SetActive(false);
        wardrobe.gameObject.SetActive(false);
        yield return new WaitForSeconds(2f);
        lipstickAnim.gameObject.SetActive(false);
        model.SetAppearanceForMakeUp(itemListMakeUp.currentType, value);
        lipstick.gameObject.SetActive(true);
        GoToDressUpSceneButton.gameObject.SetActive(true);
        previousButton.gameObject.SetActive(true);
        wardrobe.gameObject.SetActive(true);
    }
}
