/*
 * Tests the game's scripts on the replacement engine: most tests clear the scene with Play.Blank,
 * build objects by hand, drive time, clicks and messages through Play.Run's text commands and
 * assert on positions, sprites and callback counts. Play.Run returns text that includes what was
 * logged, so logged errors can be asserted on.
 */
using System;
using DragonBones;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ComponentTests
{
    /// <summary>
    /// Keeps the last click the scene receives as "id|value", so the test sees where GameButton
    /// split its ID.
    /// </summary>
    class Recorder : Scene
    {
        public string clicked;

        public override void HandleClick(string id, string value) => this.clicked = id + "|" + value;

        public override void OnEvent(string name) { }
    }

    /// <summary>
    /// A 50 by 50 collider at (x, 0); at x = 500 it is far outside the DropArea test's 100 by 100
    /// area around the origin, and x = 0 puts it inside.
    /// </summary>
    static GameObject Box(string name, float x)
    {
        var go = new GameObject(name);
        go.transform.localPosition = new Vector3(x, 0);
        go.AddComponent<BoxCollider2D>().size = new Vector2(50, 50);
        return go;
    }

    [Fact]
    public void GameButtonSplitsItsIdAtTheFirstColon()
    {
        Play.Blank();
        var recorder = new GameObject("Recorder").AddComponent<Recorder>();
        var button = new GameObject("Button").AddComponent<GameButton>();
        // The split at the first colon gives id "item" and value "a:b"; the colonless ID below
        // gives an empty value.
        button.ID = "item:a:b";
        Play.Run("click Button");
        Assert.Equal("item|a:b", recorder.clicked);
        button.ID = "Next_Button";
        Play.Run("click Button");
        Assert.Equal("Next_Button|", recorder.clicked);
    }

    [Fact]
    public void TransporterRunsItsHandlerForOneMoveOnly()
    {
        Play.Blank();
        var transporter = new GameObject("Mover").AddComponent<Transporter>();
        transporter.positions = new[] { new Vector3(0, 0), new Vector3(100, 50) };
        int done = 0;
        // Animated move from (0, 0) to (100, 50): at 0.25 s x is strictly between 1 and 99, and by
        // 0.55 s the move has ended with one handler call.
        transporter.MoveTo(1, true).onCompleteMove = () => done++;
        Play.Run("wait 0.25");
        Assert.InRange(Play.Position(transporter.gameObject).x, 1, 99);
        Play.Run("wait 0.3");
        Assert.Equal(1, done);
        Assert.Equal(50, Play.Position(transporter.gameObject).y);
        // A second animated move leaves done at 1, so the handler does not carry over to it.
        transporter.MoveTo(0, true);
        Play.Run("wait 0.6");
        Assert.Equal(1, done);
        Assert.Equal(0, Play.Position(transporter.gameObject).x);
        transporter.MoveTo(1, false);
        Assert.Equal(100, Play.Position(transporter.gameObject).x);
    }

    [Fact]
    public void DropAreaTracksItsOccupantAndAnOlderOneLeavingKeepsTheNewer()
    {
        Play.Blank();
        var area = new GameObject("Area");
        ((RectTransform)area.transform).sizeDelta = new Vector2(100, 100);
        var drop = area.AddComponent<DropArea>();
        area.SendMessage("Reset");
        int left = 0;
        drop.OnLeave = _ => left++;
        GameObject older = Box("Older", 500), newer = Box("Newer", 500);
        Play.Run("wait 0.04");
        older.transform.localPosition = Vector3.zero;
        Play.Run("wait 0.04");
        Assert.Same(older, drop.CurrentGameObject);
        newer.transform.localPosition = Vector3.zero;
        Play.Run("wait 0.04");
        Assert.Same(newer, drop.CurrentGameObject);
        // Once the older box is deactivated, the newer one stays the occupant.
        older.SetActive(false);
        Play.Run("wait 0.04");
        Assert.Same(newer, drop.CurrentGameObject);
        newer.transform.localPosition = new Vector3(500, 0);
        Play.Run("wait 0.04");
        Assert.Null(drop.CurrentGameObject);
        Assert.Equal(2, left);
    }

    [Fact]
    public void AnimationTriggerWithoutAnimatorLogsAnErrorAndIgnoresTaps()
    {
        Play.Blank();
        new GameObject("Trigger").AddComponent<AnimationTrigger>().onClick = "Idle";
        // The missing Animator is reported once a frame runs, naming the object; a later tap logs
        // no error.
        Assert.Contains("Error: Animator component not found on Trigger", Play.Run("wait 0.04"));
        Assert.DoesNotContain("Error", Play.Run("click Trigger"));
    }

    [Fact]
    public void AnimationEventsInvokeTheirListeners()
    {
        Play.Blank();
        var events = new GameObject("Clip").AddComponent<AnimationEvent>();
        int started = 0, completed = 0;
        events.onStart.AddListener(() => started++);
        events.onComplete.AddListener(() => completed++);
        // Both sends of OnCompleteAnimation reach the listener, so completed counts 2.
        Play.Run("send Clip OnStartAnimation", "send Clip OnCompleteAnimation", "send Clip OnCompleteAnimation");
        Assert.Equal(1, started);
        Assert.Equal(2, completed);
    }

    [Fact]
    public void WobbleUIWobblesPausesWhenDisabledAndRestartsWhenEnabled()
    {
        Play.Blank();
        var wobble = new GameObject("Wobbler").AddComponent<WobbleUI>();
        Play.Run("wait 0.6");
        float scale = wobble.transform.localScale.x;
        // After 0.6 s the scale is 1.03 to 1.07; disabling freezes it, and 0.1 s after re-enabling
        // it is back between 1 and 1.02, so the wobble restarts.
        Assert.InRange(scale, 1.03f, 1.07f);
        wobble.enabled = false;
        Play.Run("wait 0.3");
        Assert.Equal(scale, wobble.transform.localScale.x);
        wobble.enabled = true;
        Play.Run("wait 0.1");
        Assert.InRange(wobble.transform.localScale.x, 1f, 1.02f);
    }

    [Fact]
    public void WobbleUIDisabledBeforeItsDelayStillStartsWobbling()
    {
        Play.Blank();
        var wobble = new GameObject("Wobbler").AddComponent<WobbleUI>();
        Play.Run("wait 0.04");
        // Disabled before its delay ends, it still wobbles: the scale passes 1.03 by 0.64 s.
        wobble.enabled = false;
        Play.Run("wait 0.6");
        Assert.True(wobble.transform.localScale.x > 1.03f);
    }

    [Fact]
    public void UnifiedScalerSetsTheScaleOnAllAxes()
    {
        Play.Blank();
        var go = new GameObject("Scaled");
        go.transform.localScale = new Vector3(2, 3, 1);
        var scaler = go.AddComponent<UnifiedScaler>();
        Play.Run("wait 0.04");
        // Scale starts from localScale.x, 2, not y's 3; setting 4 also writes y and z.
        Assert.Equal(2, scaler.Scale);
        scaler.Scale = 4;
        Play.Run("wait 0.04");
        Assert.Equal(4, go.transform.localScale.y);
        Assert.Equal(4, go.transform.localScale.z);
    }

    [Fact]
    public void SpriteSwitcherShowsTheActiveSpriteAndWaitsForAnIndexPastItsList()
    {
        Play.Blank();
        var go = new GameObject("Switcher");
        var switcher = go.AddComponent<SpriteSwitcher>();
        var renderer = go.GetComponent<SpriteRenderer>();
        renderer.sprite = Resources.Load<Sprite>("Dressup_Top_1");
        switcher.sprites.Add(Resources.Load<Sprite>("Dressup_Top_2"));
        switcher.sprites.Add(Resources.Load<Sprite>("Dressup_Shoes_1"));
        Play.Run("wait 0.04");
        // Index 2 is past the two listed sprites, so the renderer keeps its own sprite.
        switcher.activeSprite = 2;
        Play.Run("wait 0.04");
        Assert.Equal("Dressup_Top_1", renderer.sprite.name);
        switcher.activeSprite = 1;
        Play.Run("wait 0.04");
        Assert.Equal("Dressup_Shoes_1", renderer.sprite.name);
        switcher.activeSprite = 3;
        Play.Run("wait 0.04");
        Assert.Equal("Dressup_Shoes_1", renderer.sprite.name);
        // activeSprite is not set again: once the list grows, the waiting index takes effect on
        // the next frame.
        switcher.sprites.Add(Resources.Load<Sprite>("Dressup_Shoes_2"));
        Play.Run("wait 0.04");
        Assert.Equal("Dressup_Shoes_2", renderer.sprite.name);
    }

    [Fact]
    public void DefaultItemResetsAppliesAndUpdatesItsPosition()
    {
        Play.Blank();
        var go = new GameObject("Shirt");
        var image = go.AddComponent<Image>();
        image.sprite = Resources.Load<Sprite>("Dressup_Top_1");
        go.transform.localPosition = new Vector3(5, 6);
        var item = go.AddComponent<DefaultItem>();
        // Reset stores the sprite and position (5, 6) as defaults; with applyOnStart, the first
        // frame restores them over the later sprite and (7, 8).
        go.SendMessage("Reset");
        item.applyOnStart = true;
        image.sprite = Resources.Load<Sprite>("Dressup_Top_2");
        go.transform.localPosition = new Vector3(7, 8);
        Play.Run("wait 0.04");
        Assert.Equal("Dressup_Top_1", image.sprite.name);
        Assert.Equal(6, Play.Position(go).y);
        Assert.Equal(1, image.rectTransform.sizeDelta.x);
        go.transform.localPosition = new Vector3(9, 9);
        // UpdatePosition makes (9, 9) the default, so Apply restores the sprite but y stays 9.
        item.UpdatePosition();
        image.sprite = null;
        item.Apply();
        Assert.Equal("Dressup_Top_1", image.sprite.name);
        Assert.Equal(9, Play.Position(go).y);
    }

    [Fact]
    public void GameUtilDestroysAtTheEndOfTheFrameOrAtOnceOutOfPlay()
    {
        Play.Blank();
        var parent = new GameObject("Parent");
        for (int i = 0; i < 3; i++) new GameObject("Child").transform.SetParent(parent.transform);
        // Destruction waits for the end of the frame, so all three children remain until a frame
        // runs.
        GameUtil.DestroyChildren(parent);
        Assert.Equal(3, parent.transform.childCount);
        Play.Run("wait 0.04");
        Assert.Equal(0, parent.transform.childCount);
        Application.isPlaying = false;
        GameUtil.Destroy(parent);
        // Out of play mode Destroy acts at once; the flag is set back before asserting because it
        // is static and shared by all tests.
        Application.isPlaying = true;
        Assert.True(parent == null);
        GameUtil.Destroy(parent);
    }

    [Fact]
    public void SetLocalPositionSetsTheNamedAxesIgnoresOthersAndNeedsAColon()
    {
        var go = new GameObject("Placed");
        go.transform.localPosition = new Vector3(1, 1, 1);
        // x and z are set; "X:5" and "w:3" change nothing, so axis letters are matched
        // case-sensitively.
        GameUtil.SetLocalPosition(go, "x:1.5", "z:-0.8", "X:5", "w:3");
        Assert.Equal(new Vector3(1.5f, 1, -0.8f), Play.Position(go));
        // Without a colon there is no value part, so the call throws.
        Assert.Throws<IndexOutOfRangeException>(() => GameUtil.SetLocalPosition(go, "y5"));
    }

    [Fact]
    public void TestAnimationBuildsTheWingsAndPlaysIdle()
    {
        Play.Run("load TestAnimation");
        var wings = Play.Get<UnityArmatureComponent>("Wings_1");
        Assert.Equal("Idle", wings.animation.lastAnimationName);
        Assert.Equal(210, Play.Position(wings.gameObject).y);
    }

    [Fact]
    public void UnityUGUIDisplayHandsItsMeshAndTextureToTheCanvasRenderer()
    {
        Play.Blank();
        var display = new GameObject("Display").AddComponent<UnityUGUIDisplay>();
        display.sharedMesh = new Mesh();
        var texture = new Texture();
        display.texture = texture;
        Play.Run("wait 0.04");
        Assert.Same(display.sharedMesh, display.canvasRenderer.mesh);
        Assert.Same(texture, display.canvasRenderer.texture);
        // With the display's texture null, the renderer gets the material's main texture instead.
        display.material.mainTexture = new Texture();
        display.texture = null;
        Play.Run("wait 0.04");
        Assert.Same(display.material.mainTexture, display.canvasRenderer.texture);
    }
}
