/*
 * Drives the dress-up scene through Play's text commands and checks the scene and model objects
 * that result. It covers stepping the wardrobe through its nine categories, equipping and
 * unequipping items, and the done, screenshot, power and home buttons. Each test starts from a
 * fresh load. The Scene and Model properties look their objects up by name on every access, so
 * after a load they return the newly loaded objects. Waits are timed against the scene's
 * animations, so an assertion placed between two waits checks a state halfway through a slide or
 * fade.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class DressupTests
{
    static DressupScene Scene => Play.Get<DressupScene>("DressupScene");
    static ModelScript Model => Play.Get<ModelScript>("Model");

    /// <summary>Loads the dress-up scene and steps the wardrobe on to the given category.</summary>
    static void Open(ItemType category)
    {
        Play.Run("load DressupScene");
        // Assumes ItemType counts categories from Hair at 0, so Top takes one click, Capes four,
        // Effect seven and Background eight. Each click gets 0.6 s so its slide ends before the
        // next click, and the assert catches an enum order that no longer matches the wardrobe.
        for (int i = 0; i < (int)category; i++) Play.Run("click Next_Button", "wait 0.6");
        Assert.Equal(category, Scene.itemList.currentType);
    }

    /// <summary>
    /// Names of the direct children in sibling order, used to compare what a model slot holds; an
    /// empty slot gives an empty array.
    /// </summary>
    static string[] Children(GameObject go) => Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).name).ToArray();

    [Fact]
    public void WardrobeStepsThroughTheNineCategoriesAndDoneComesInForTheLast()
    {
        Play.Run("load DressupScene");
        var list = Scene.itemList;
        // Item IDs carry the five-character "item:" prefix, which Substring(5) strips, so this
        // checks that Hair opens with exactly its two items in order.
        Assert.Equal(new[] { "Dressup_Hair_1", "Dressup_Hair_2" }, list.children.Select(c => c.GetComponent<GameButton>().ID.Substring(5)));
        Assert.DoesNotContain("Sound: SFX Batas Lemari", Play.Run("click Next_Button", "wait 0.25"));
        // At 0.25 s the wardrobe is still left of its shown x of -325. The category switches
        // before 0.6 s, and the panel is back in place by 1.1 s.
        Assert.True(Play.Position(Scene.wardrobe).x < -325);
        Play.Run("wait 0.35");
        Assert.Equal(ItemType.Top, list.currentType);
        Assert.Equal("item:Dressup_Top_1", list.children[0].GetComponent<GameButton>().ID);
        Play.Run("wait 0.5");
        Assert.Equal(-325, Play.Position(Scene.wardrobe).x);
        // Six more clicks, 1.1 s apart so each slide completes, take the list from Top (1) to
        // Effect (7).
        for (int i = 2; i < 8; i++) Play.Run("click Next_Button", "wait 1.1");
        Assert.Equal(ItemType.Effect, list.currentType);
        // Done stays at x 700 on every category before the last and comes in to 318 only on
        // Background.
        Assert.Equal(700, Play.Position(Scene.doneButton).x);
        Play.Run("click Next_Button", "wait 1.1");
        Assert.Equal(ItemType.Background, list.currentType);
        Assert.Equal(318, Play.Position(Scene.doneButton).x);
        Play.ToggleWardrobeTwice(Scene.wardrobe);
    }

    [Fact]
    public void PreviousAtTheFirstAndNextAtTheLastCategoryPlayTheLimitSound()
    {
        Play.Run("load DressupScene");
        // At the first category, Previous plays the limit sound and the category stays Hair.
        Assert.Contains("Sound: SFX Batas Lemari", Play.Run("click Previous_Button", "wait 1.1"));
        Assert.Equal(ItemType.Hair, Scene.itemList.currentType);
        Open(ItemType.Background);
        string output = Play.Run("click Next_Button", "wait 1.1");
        Assert.Contains("Sound: SFX Batas Lemari", output);
        // At the limit, the limit sound plays instead of the click sound, not as well as it.
        Assert.DoesNotContain("Sound: SFX Click", output);
        Play.Run("click Previous_Button", "wait 1.1");
        Assert.Equal(ItemType.Effect, Scene.itemList.currentType);
    }

    [Fact]
    public void PickedItemsShowOnTheModelByCategory()
    {
        Open(ItemType.Hair);
        // Picking hair hides the model's old hair, starts the new hair's DragonBones armature on
        // Idle and puts a matching back piece under backHair.
        Play.Run("click item:Dressup_Hair_1");
        Assert.False(Model.oldHair.activeSelf);
        Assert.Equal("Idle", Model.hair.transform.GetChild(0).GetComponent<DragonBones.UnityArmatureComponent>().animation.lastAnimationName);
        Assert.Equal(new[] { "Dressup_Hair_1_back" }, Children(Model.backHair));
        Play.Run("click Next_Button", "wait 0.6", "click item:Dressup_Top_2");
        Assert.Equal("Dressup_Top_2_Equip", Model.top.sprite.name);
        // An equipped top sits at y 40; the unequip test checks that it goes back to 0.
        Assert.Equal(40, Play.Position(Model.top.gameObject).y);
        Assert.True(Scene.chooseAnim.activeSelf);
        for (int i = 0; i < 3; i++) Play.Run("click Next_Button", "wait 0.6");
        Play.Run("click item:Dressup_Capes_1");
        Assert.Equal("Dressup_Capes_1_Equip", Model.cape.sprite.name);
        Assert.Equal(new[] { "Dressup_Capes_1" }, Children(Model.capeBack));
        for (int i = 0; i < 3; i++) Play.Run("click Next_Button", "wait 0.6");
        Play.Run("click item:Dressup_Effect_1");
        Assert.Equal(new[] { "Dressup_Effect_1" }, Children(Model.effect));
        // Background items change the scene's background Image, not the model.
        Play.Run("click Next_Button", "wait 0.6", "click item:Dressup_Background_2");
        Assert.Equal("Dressup_Background_2", Scene.background.GetComponent<UnityEngine.UI.Image>().sprite.name);
    }

    [Fact]
    public void SecondTapOnAnItemRestoresTheDefault()
    {
        Open(ItemType.Top);
        // Tapping a different item replaces the worn one; only a second tap on the worn item takes
        // it off.
        Play.Run("click item:Dressup_Top_1", "click item:Dressup_Top_2");
        Assert.Equal("Dressup_Top_2_Equip", Model.top.sprite.name);
        Play.Run("click item:Dressup_Top_2");
        // Taking it off clears the sprite, sets the width to 0 and moves the top back to y 0, and
        // a further tap equips it again.
        Assert.Null(Model.top.sprite);
        Assert.Equal(0, Model.top.rectTransform.sizeDelta.x);
        Assert.Equal(0, Play.Position(Model.top.gameObject).y);
        Play.Run("click item:Dressup_Top_2");
        Assert.Equal("Dressup_Top_2_Equip", Model.top.sprite.name);
    }

    [Fact]
    public void CapesToggleTheirBackAndEffectsShowOneAtATime()
    {
        Open(ItemType.Capes);
        // Two taps on the same cape remove both the front sprite and the back child.
        Play.Run("click item:Dressup_Capes_1", "click item:Dressup_Capes_1");
        Assert.Empty(Children(Model.capeBack));
        Assert.Null(Model.cape.sprite);
        Play.Run("click item:Dressup_Capes_1", "click item:Dressup_Capes_2");
        // Switching to Capes_2 shows its sprite and leaves capeBack empty.
        Assert.Empty(Children(Model.capeBack));
        Assert.Equal("Dressup_Capes_2_Equip", Model.cape.sprite.name);
        for (int i = 0; i < 3; i++) Play.Run("click Next_Button", "wait 0.6");
        Play.Run("click item:Dressup_Effect_1", "click item:Dressup_Effect_2");
        // Only the last picked effect stays under effect. This one's child name has the (Clone)
        // suffix and sits at y 100, while Effect_1's child has no suffix.
        Assert.Equal(new[] { "Dressup_Effect_2(Clone)" }, Children(Model.effect));
        Assert.Equal(100, Play.Position(Model.effect.transform.GetChild(0).gameObject).y);
        Play.Run("click item:Dressup_Effect_1");
        Assert.Equal(new[] { "Dressup_Effect_1" }, Children(Model.effect));
        // A second tap on the shown effect removes it and leaves effect empty.
        Play.Run("click item:Dressup_Effect_1");
        Assert.Empty(Children(Model.effect));
    }

    [Fact]
    public void HairWithoutBackHairClearsTheBackHair()
    {
        // Hair_2 replaces Hair_1 under hair. With no back piece of its own it leaves backHair
        // empty instead of keeping Hair_1's.
        Play.Run("load DressupScene", "click item:Dressup_Hair_1", "click item:Dressup_Hair_2");
        Assert.Equal(new[] { "Dressup_Hair_2" }, Children(Model.hair));
        Assert.Empty(Children(Model.backHair));
    }

    [Fact]
    public void DonePlaysTheMenuMusicMovesTheButtonsOutAndShowsPerfect()
    {
        Play.Run("load DressupScene");
        // Done switches to the menu music at once and shows perfectAnim. The buttons finish
        // sliding out by 1.1 s, and perfectAnim hides between 1.1 s and 2.1 s.
        Assert.Contains("Sound: BGM Main Menu (loop)", Play.Run("click Done_Button"));
        Assert.True(Scene.perfectAnim.activeSelf);
        Play.Run("wait 1.1");
        Assert.Equal(-1000, Play.Position(Scene.nextButton).y);
        Assert.Equal(-660, Play.Position(Scene.wardrobe).x);
        Assert.Equal(-414, Play.Position(Scene.goToHomeButton).y);
        Assert.True(Scene.perfectAnim.activeSelf);
        Play.Run("wait 1");
        Assert.False(Scene.perfectAnim.activeSelf);
    }

    [Fact]
    public void ScreenshotHidesTheButtonsSavesTheScreenAndShowsTheNotice()
    {
        Play.Run("load DressupScene");
        // While the capture runs, ScreenshotButton and OptionMenu are gone from the scene, so the
        // saved screen leaves them out.
        string output = Play.Run("click ScreenshotButton");
        Assert.Null(Play.Find("ScreenshotButton"));
        Assert.Null(Play.Find("OptionMenu"));
        // The path is read from the printed notice. The file holds a text dump of the screen that
        // names the scene but not Switch_Power, and it is deleted so runs leave nothing behind.
        string path = output.Split("Screenshot saved to ")[1].Trim();
        string screen = File.ReadAllText(path);
        File.Delete(path);
        Assert.Contains("DressupScene", screen);
        Assert.DoesNotContain("Switch_Power", screen);
        // The buttons return and the notice shows within 1 s; the notice hides by 1.6 s.
        Play.Run("wait 1");
        Assert.NotNull(Play.Find("ScreenshotButton"));
        Assert.NotNull(Play.Find("OptionMenu"));
        Assert.True(Scene.noticeDialog.activeSelf);
        Play.Run("wait 0.6");
        Assert.False(Scene.noticeDialog.activeSelf);
    }

    [Fact]
    public void SwitchPowerTogglesTheEffectAndGoToHomeReturnsToTheMenu()
    {
        Play.Run("load DressupScene", "click Switch_Power");
        Assert.False(Scene.selectedEffect.activeSelf);
        // A second Switch_Power click turns selectedEffect back on. GoToHome then loads the main
        // menu in under 0.6 s.
        Play.Run("click Switch_Power", "click GoToHome");
        Assert.True(Scene.selectedEffect.activeSelf);
        Play.Run("wait 0.6");
        Assert.NotNull(Play.Find("MainMenuScene"));
    }
}
