/*
 * Plays the makeup scene through Play's commands and covers the face-care routine, which is driven
 * by dragging tools in a fixed order, and the cheat that skips it. It also checks the makeup
 * wardrobe's categories and limits, putting makeup on, the press-to-release distance check on item
 * taps, and what the model still wears after moving on to the dress-up scene. Cheat leaves the
 * state the care routine ends in, so most wardrobe tests start from it.
 */
using UnityEngine;
using Xunit;

public class MakeupTests
{
    /// <summary>
    /// The care tools in the order the routine asks for them. Each one appears only after the step
    /// before it has finished, so a reordered array fails the first test.
    /// </summary>
    static readonly string[] tools =
    {
        "shampoo", "shower", "hairDryer", "conditioner", "shower2", "hairDryer2", "facialWashSponge", "shower3", "faceSteamer",
        "acneNeedle", "cottonBud", "faceMaskBrush", "cucumbers", "shower4", "concealer", "eyebrowTreamer", "compactPowder",
    };

    static MakeupScene Scene => Play.Get<MakeupScene>("MakeupScene");
    static ModelScript Model => Play.Get<ModelScript>("Model");

    /// <summary>
    /// Loads the scene and uses the cheat; the 0.6 s wait lets the wardrobe settle at its shown x
    /// of -325.
    /// </summary>
    static void Cheat() => Play.Run("load MakeupScene", "click cheatMode", "wait 0.6");

    [Fact]
    public void CareRoutineShowsEachToolAfterTheStepBeforeThenTheMakeupPanel()
    {
        Play.Run("load MakeupScene");
        string output = "";
        for (int i = 0; i < tools.Length; i++)
        {
            // A drop at (0, 300) lands on the face. The tool disappears, and the next tool stays
            // absent until the 3.1 s wait ends. Output is gathered across drags and waits because
            // a step's sound may print during either.
            output += Play.Run("drag " + tools[i] + " 0 300");
            Assert.Null(Play.Find(tools[i]));
            if (i + 1 < tools.Length) Assert.Null(Play.Find(tools[i + 1]));
            output += Play.Run("wait 3.1");
        }
        Play.Run("wait 0.5");
        Assert.Contains("Sound: SFX_Shampoo_(2s)", output);
        Assert.Contains("Sound: SFX_Compact_Powder_(3s)", output);
        // At the end the eyebrow animator is on alis_on, the acne animation is hidden and the
        // panel has moved down to y -700.
        Assert.Equal("alis_on", Scene.eyebrowTreamerAnim.GetComponent<Animator>().state);
        Assert.False(Scene.acneAnim.activeSelf);
        Assert.True(Scene.nextButton.activeSelf);
        Assert.True(Scene.contactLens.activeSelf);
        Assert.Equal(-325, Play.Position(Scene.wardrobe).x);
        Assert.Equal(-700, Play.Position(Scene.movePanelAfterCompactPowder.gameObject).y);
    }

    [Fact]
    public void ToolLetGoOffTheFaceStartsNothing()
    {
        // A drop at (400, -400) misses the face, so the shampoo stays and neither foam nor shower
        // starts.
        Play.Run("load MakeupScene", "drag shampoo 400 -400", "wait 2.1");
        Assert.NotNull(Play.Find("shampoo"));
        Assert.False(Scene.foamAnim.activeSelf);
        Assert.False(Scene.shower.gameObject.activeSelf);
    }

    [Fact]
    public void CheatSkipsToTheMakeupPanel()
    {
        Cheat();
        Assert.False(Scene.shampoo.gameObject.activeSelf);
        Assert.False(Scene.badEyebrow.activeSelf);
        Assert.True(Scene.contactLens.activeSelf);
        Assert.True(Scene.nextButton.activeSelf);
        Assert.Equal(-325, Play.Position(Scene.wardrobe).x);
    }

    [Fact]
    public void WardrobeListsTheTypeAndNextPreviousAndToggleMoveThroughIt()
    {
        Cheat();
        var list = Scene.itemListMakeUp;
        // ContactLens lists 2 items and Eyeshadow 8, and Eyeshadow also shows its brush.
        Assert.Equal(2, list.children.Length);
        Assert.Contains("Sound: SFX Click", Play.Run("click Next_Button"));
        Assert.Equal(MakeUpType.Eyeshadow, list.currentType);
        Assert.Equal(8, list.children.Length);
        Assert.True(Scene.eyeShadowBrush.activeSelf);
        Play.Run("click Previous_Button");
        Assert.Equal(MakeUpType.ContactLens, list.currentType);
        Assert.True(Scene.contactLens.activeSelf);
        // Previous is hidden at the first category and Next at the last. That is why the limit
        // test calls HandleClick directly instead of clicking.
        Assert.False(Scene.previousButton.activeSelf);
        Play.ToggleWardrobeTwice(Scene.wardrobe);
    }

    [Fact]
    public void NextAndPreviousPlayTheLimitSoundAtEitherEnd()
    {
        Cheat();
        Assert.Contains("Sound: SFX Batas Lemari", Play.Capture(() => Scene.HandleClick("Previous_Button", "")));
        Assert.Equal(MakeUpType.ContactLens, Scene.itemListMakeUp.currentType);
        // Four Nexts go from ContactLens to Lipstick, where GoToDressUpScene takes Next's place.
        Play.Run("click Next_Button", "click Next_Button", "click Next_Button", "click Next_Button");
        Assert.Equal(MakeUpType.Lipstick, Scene.itemListMakeUp.currentType);
        Assert.True(Scene.GoToDressUpSceneButton.activeSelf);
        Assert.False(Scene.nextButton.activeSelf);
        Assert.Contains("Sound: SFX Batas Lemari", Play.Capture(() => Scene.HandleClick("Next_Button", "")));
        Assert.Equal(MakeUpType.Lipstick, Scene.itemListMakeUp.currentType);
    }

    [Fact]
    public void PickedMakeupPlaysItsClipThenShowsOnTheModel()
    {
        Cheat();
        Play.Run("click itemMakeUp:Dressup_ContactLens_Blue");
        Assert.Equal("Dressup_ContactLens_Blue_Equip", Model.contactLens.sprite.name);
        Play.Run("click Next_Button", "click itemMakeUp:Dressup_Eyeshadow_Green");
        // Eyeshadow first plays its animator clip with the wardrobe hidden. The sprite goes on and
        // the wardrobe returns within 2.1 s.
        Assert.Equal("shadow_on_4", Scene.eyeShadowAnim.GetComponent<Animator>().state);
        Assert.Null(Model.eyeShadow.sprite);
        Assert.False(Scene.wardrobe.activeSelf);
        Play.Run("wait 2.1");
        Assert.Equal("Dressup_Eyeshadow_Green_Equip", Model.eyeShadow.sprite.name);
        Assert.True(Scene.wardrobe.activeSelf);
    }

    [Fact]
    public void PressAndReleaseFarApartVerticallyPutsNothingOn()
    {
        Cheat();
        // Only the vertical gap between press and release counts. A gap of 250 cancels the tap and
        // the lens stays Black, while 249 applies it even with a horizontal gap of 500.
        Play.Run("down 0 0", "click itemMakeUp:Dressup_ContactLens_Blue", "up 0 250");
        Assert.Equal("Dressup_ContactLens_Black_Equip", Model.contactLens.sprite.name);
        Play.Run("down 0 0", "click itemMakeUp:Dressup_ContactLens_Blue", "up 500 249");
        Assert.Equal("Dressup_ContactLens_Blue_Equip", Model.contactLens.sprite.name);

        // Dress-up items use the same check: a gap of 300 puts no hair on, and a gap of 100 puts
        // one child under hair.
        Play.Run("load DressupScene", "wait 0.1", "down 0 0", "click item:Dressup_Hair_2", "up 0 300");
        Assert.Equal(0, Model.hair.transform.childCount);
        Play.Run("down 0 0", "click item:Dressup_Hair_2", "up 0 100");
        Assert.Equal(1, Model.hair.transform.childCount);
    }

    [Fact]
    public void GoingToDressUpCarriesTheLensBlushAndLipstickOnly()
    {
        Cheat();
        Play.Run("click itemMakeUp:Dressup_ContactLens_Blue", "click Next_Button", "click itemMakeUp:Dressup_Eyeshadow_Green", "wait 2.1",
            "click Next_Button", "click Next_Button", "click itemMakeUp:DressUp_BlushOn_Pink", "wait 4.1", "click Next_Button",
            "click GoToDressUpScene", "wait 0.6");
        Assert.NotNull(Play.Find("DressupScene"));
        // After the move, Model finds the dress-up scene's model. It shows the picked lens and
        // blush and a Rose lipstick that was never tapped, but no eyeshadow, even though one was
        // applied.
        Assert.Equal("Dressup_ContactLens_Blue_Equip", Model.contactLens.sprite.name);
        Assert.Equal("DressUp_BlushOn_Pink_Equip", Model.blushOn.sprite.name);
        Assert.Equal("DressUp_Lipstick_Rose_Equip", Model.lipstick.sprite.name);
        Assert.Null(Model.eyeShadow.sprite);
    }
}
