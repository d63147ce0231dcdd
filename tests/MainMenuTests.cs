/*
 * Drives the main menu through Play's commands and checks the music and button pop-in on load, and
 * the start, credit, more-games and title buttons. It also checks the ad and analytics plugin
 * calls made once the menu has loaded.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    [Fact]
    public void StartPlaysMusicPreloadsAdsRequestsTheIdAndPopsInTheButtons()
    {
        string output = Play.Run("load MainMenuScene");
        Assert.Contains("Sound: BGM Main Menu (loop)", output);
        // MoreGamesButton starts at scale 0 and reaches full size within 1 s.
        Assert.Equal(0, Play.Find("MoreGamesButton").transform.localScale.x);
        Play.Run("wait 1");
        Assert.Equal(1, Play.Find("MoreGamesButton").transform.localScale.x);
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, ZenmerexPlugin.UniqueIdentifier);
        bool closed = false;
        // The close callback runs before ShowAds returns, so the flag is already set when the next
        // line checks it.
        ZenmerexPlugin.ShowAds(() => closed = true, null);
        Assert.True(closed);
    }

    [Fact]
    public void StartButtonOpensTheMakeupScene()
    {
        Play.Run("load MainMenuScene", "click StartButton");
        Assert.NotNull(Play.Find("MakeupScene"));
    }

    [Fact]
    public void CreditButtonAndCloseButtonOpenAndCloseThePopup()
    {
        Play.Run("load MainMenuScene", "click CreditButton", "wait 0.6");
        Assert.Equal(1, Play.Find("CreditPopup").transform.localScale.x);
        // CreditButton toggles the popup and CloseButton also removes it; the popup can still be
        // opened again after either.
        Play.Run("click CreditButton", "wait 0.6");
        Assert.Null(Play.Find("CreditPopup"));
        Play.Run("click CreditButton", "wait 0.6", "click CloseButton", "wait 0.6");
        Assert.Null(Play.Find("CreditPopup"));
        Play.Run("click CreditButton");
        Assert.NotNull(Play.Find("CreditPopup"));
    }

    [Fact]
    public void MoreGamesShowsBannersThatOpenTheirGame()
    {
        Play.Run("load MainMenuScene", "click MoreGamesButton");
        Assert.Contains("Open URL: https://example.com/games/2", Play.Run("click Banner2"));
    }

    [Fact]
    public void TitleTapPlaysItsAnimation()
    {
        Play.Run("load MainMenuScene", "click Title");
        Assert.Equal("Title_Bounce", Play.Get<Animator>("Title").state);
    }

    [Fact]
    public void PreloadAdsRunsOnlyOnceSoRewardedVideoStaysOff()
    {
        Play.Run("load MainMenuScene");
        // Loading the menu has already preloaded the ads, so this second call with true leaves
        // rewarded video off. ShowRewardedVideo reports that through its third callback.
        ZenmerexPlugin.PreloadAds(true);
        bool failed = false;
        ZenmerexPlugin.ShowRewardedVideo(null, null, () => failed = true);
        Assert.True(failed);
        Assert.Contains("Analytics: screen DressupScene", Play.Capture(() => ZenmerexPlugin.TrackScene("DressupScene")));
    }
}
