/*
 * Builds each scene's objects when Engine loads that scene. Register maps scene names to builder
 * methods. Each builder creates objects through Obj, adds components and fills the scene
 * controller's public fields, some of them found by reflection. Objects that start hidden are
 * passed to Hidden only after their components are added. NewButton, Wobbling and Hidden return
 * their object so that calls can be chained. The controller's Awake sets Scene.Current, which is
 * where every GameButton click goes.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using WelbeVel.MoreGames;

/// <summary>
/// Builds each scene's objects with their components and inspector values, as the scene files
/// would hold them. Positions are on a canvas whose centre is (0, 0).
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Each key is a name used by SceneManager.LoadScene and by Program's load command;
        // registering the same name again replaces the builder, since RegisterScene assigns by
        // key.
        Engine.RegisterScene("MainMenuScene", MainMenu);
        Engine.RegisterScene("MakeupScene", Makeup);
        Engine.RegisterScene("DressupScene", Dressup);
        Engine.RegisterScene("TestAnimation", () => Obj("TestAnimation").AddComponent<TestAnimation>());
    }

    static void MainMenu()
    {
        var canvas = Obj("Canvas");
        var title = Obj("Title", canvas, 0, 600);
        title.AddComponent<Animator>();
        title.AddComponent<AnimationTrigger>().onClick = "Title_Bounce";
        var scene = Controller<MainMenuScene>(canvas);
        string[] buttons = { "StartButton", "CreditButton", "MoreGamesButton" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // The buttons go down the middle 200 apart, StartButton at y 0, CreditButton at -200
            // and MoreGamesButton at -400, and pop in with delays of 0, 0.1 and 0.2 s.
            NewButton(buttons[i], canvas, 0, -200 * i).AddComponent<UIPopIn>().delay = 0.1f * i;
        }
        // Engine.Find sees only active objects, so this lookup must run while the button is still
        // active under the canvas.
        scene.creditButton = Engine.Find("CreditButton");
        scene.soundButton = Obj("SoundButton", canvas, 450, 850).AddComponent<Image>();
        scene.popup = Obj("CreditPopup", canvas);
        NewButton("CloseButton", scene.popup, 300, 400);
        Hidden(scene.popup);
        // The manager wakes before its panel is hidden, so that its Instance is set.
        var moreGames = Obj("MoreGames", canvas);
        moreGames.AddComponent<MoreGamesManager>();
        for (int i = 1; i <= 2; i++)
        {
            var banner = Obj("Banner" + i, moreGames, 0, 600 - 400 * i).AddComponent<BannerItem>();
            banner.GameURL = "https://example.com/games/" + i;
            banner.gameObject.AddComponent<Button>().onClick.AddListener(banner.OnClicked);
        }
        Hidden(moreGames);
    }

    static void Makeup()
    {
        var canvas = Obj("Canvas");
        var scene = Controller<MakeupScene>(canvas);
        scene.model = Model(canvas);
        // Face sits 300 above the model's origin, is 300 by 300, and is the one DropArea that
        // every tool is checked against.
        var face = Obj("Face", scene.model.gameObject, 0, 300);
        ((RectTransform)face.transform).sizeDelta = new Vector2(300, 300);
        var dropArea = face.AddComponent<DropArea>();
        // SendMessage reaches every component on Face, so DropArea's Reset runs during the build,
        // before any Start of the first frame.
        face.SendMessage("Reset");
        // The tools wait in one tray slot: only the first shows, and each step shows the next.
        var tools = typeof(MakeupScene).GetFields().Where(f => f.FieldType == typeof(DraggableUI)).ToArray();
        for (int i = 0; i < tools.Length; i++)
        {
            var tool = Obj(tools[i].Name, canvas, -400, 700);
            tool.AddComponent<BoxCollider2D>().size = new Vector2(100, 100);
            var draggable = tool.AddComponent<DraggableUI>();
            // Every tool shares Face's DropArea; DraggableUI raises OnEndDrag only when that
            // area's CurrentGameObject is the tool itself.
            draggable.dropArea = dropArea;
            tools[i].SetValue(scene, draggable);
            if (i > 0) Hidden(tool);
        }
        // Each field ending in Anim gets an object with an Animator under the model, and it must
        // accept a GameObject, since SetValue is handed one.
        foreach (var f in typeof(MakeupScene).GetFields().Where(f => f.Name.EndsWith("Anim")))
        {
            var anim = Obj(f.Name, scene.model.gameObject);
            anim.AddComponent<Animator>();
            // The acne shows from the start; the care routine clears it.
            f.SetValue(scene, f.Name == "acneAnim" ? anim : Hidden(anim));
        }
        scene.badEyebrow = Obj("badEyebrow", scene.model.gameObject, 0, 350);
        scene.facialWashBottle = Hidden(Obj("facialWashBottle", canvas, -300, 700));
        scene.faceMaskJar = Hidden(Obj("faceMaskJar", canvas, -300, 700));
        scene.compactPowderCase = Hidden(Obj("compactPowderCase", canvas, -300, 700));
        var panel = Obj("MakeupPanel", canvas, 0, -1200);
        scene.movePanelAfterCompactPowder = panel.AddComponent<Transporter>();
        // Index 0 is the panel's starting spot at y -1200; MoveTo(1, ...) lifts it 500 to y -700,
        // taking its child tools along.
        scene.movePanelAfterCompactPowder.positions = new[] { new Vector3(0, -1200), new Vector3(0, -700) };
        scene.contactLens = Hidden(Obj("contactLens", panel));
        scene.eyeShadowBrush = Hidden(Obj("eyeShadowBrush", panel));
        scene.mascaraBrush = Hidden(Obj("mascaraBrush", panel));
        scene.mascaraBottle = Hidden(Obj("mascaraBottle", panel));
        scene.blushOn = Hidden(Obj("blushOn", panel));
        scene.lipstick = Hidden(Obj("lipstick", panel));
        scene.cheatButton = NewButton("cheatMode", canvas, 450, 850);
        // Next_Button and GoToDressUpScene share (400, -850) and both start hidden; WobbleUI is
        // added before Hidden runs.
        scene.nextButton = Hidden(Wobbling(NewButton("Next_Button", canvas, 400, -850)));
        scene.previousButton = Hidden(NewButton("Previous_Button", canvas, -400, -850));
        scene.GoToDressUpSceneButton = Hidden(Wobbling(NewButton("GoToDressUpScene", canvas, 400, -850)));
        // This button is kept in no field; its click reaches HandleClick with the id
        // Button_ToggleWardrobe and an empty value, since the ID has no ':'.
        NewButton("Button_ToggleWardrobe", canvas, -450, 0);
        scene.wardrobe = Obj("Wardrobe", canvas, -543, 0);
        scene.itemListMakeUp = Obj("ItemListMakeUp", scene.wardrobe).AddComponent<ItemListMakeUp>();
        scene.itemListMakeUp.itemPrefab = ItemButton();
    }

    static void Dressup()
    {
        var canvas = Obj("Canvas");
        var scene = Controller<DressupScene>(canvas);
        scene.background = Obj("Background", canvas);
        scene.background.AddComponent<Image>();
        scene.model = Model(canvas);
        scene.selectedEffect = scene.model.effect;
        scene.wardrobe = Obj("Wardrobe", canvas, -325, 0);
        scene.wardrobeTransporter = scene.wardrobe.AddComponent<Transporter>();
        // Index 0 is the starting spot at x -325; index 1 moves the wardrobe 218 further left to x
        // -543, where the makeup wardrobe sits.
        scene.wardrobeTransporter.positions = new[] { new Vector3(-325, 0), new Vector3(-543, 0) };
        scene.itemList = Obj("ItemList", scene.wardrobe).AddComponent<ItemList>();
        scene.itemList.itemPrefab = ItemButton();
        scene.nextButton = Wobbling(NewButton("Next_Button", canvas, 400, -850));
        scene.previousButton = NewButton("Previous_Button", canvas, -400, -850);
        // These wait off the screen and slide in.
        scene.doneButton = NewButton("Done_Button", canvas, 700, -700);
        // The screen collider spans x -540 to 540 and y -960 to 960, so Done_Button at x 700 and
        // GoToHome at y -1100 both start outside it.
        scene.goToHomeButton = NewButton("GoToHome", canvas, 450, -1100);
        scene.switchPower = NewButton("Switch_Power", canvas, 450, 600);
        scene.screenShotButton = NewButton("ScreenshotButton", canvas, 450, 400);
        NewButton("Button_ToggleWardrobe", canvas, -450, 0);
        scene.perfectAnim = Hidden(Obj("perfectAnim", canvas));
        scene.perfectAnim.AddComponent<Animator>();
        scene.chooseAnim = Hidden(Obj("chooseAnim", canvas));
        scene.chooseAnim.AddComponent<Animator>();
        scene.noticeDialog = Hidden(Obj("noticeDialog", canvas));
        Obj("OptionMenu", canvas).AddComponent<OptionMenu>();
    }

    /// <summary>The model: an object for each GameObject field, an Image for each Image field.</summary>
    static ModelScript Model(GameObject canvas)
    {
        var go = Obj("Model", canvas);
        var model = go.AddComponent<ModelScript>();
        string[] clothes = { "top", "bottom", "shoes", "cape", "mask", "accessories" };
        foreach (var f in typeof(ModelScript).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            var part = Obj(f.Name, go);
            if (f.FieldType == typeof(GameObject))
            {
                // A GameObject field takes the part itself; every other field is handed an Image,
                // so its type must accept one.
                f.SetValue(model, part);
                continue;
            }
            f.SetValue(model, part.AddComponent<Image>());
            // Only the six clothing fields, matched by exact name, also get a DefaultItem. For
            // example, top gets one, while any other field keeps just its Image.
            if (!clothes.Contains(f.Name)) continue;
            // As in the editor, adding DefaultItem runs its Reset.
            part.AddComponent<DefaultItem>();
            part.SendMessage("Reset");
        }
        return model;
    }

    /// <summary>The scene's script, with a collider over the screen for OnMouseDown and OnMouseUp.</summary>
    static T Controller<T>(GameObject canvas) where T : Scene
    {
        var go = Obj(typeof(T).Name, canvas);
        // Centred on the canvas origin, the box holds any point with |x| ≤ 540 and |y| ≤ 960, so
        // MouseDown and MouseUp reach the controller wherever the press lands.
        go.AddComponent<BoxCollider2D>().size = new Vector2(1080, 1920);
        // Scene's Awake makes this controller Scene.Current, so the GameButton clicks of this
        // scene reach its HandleClick.
        return go.AddComponent<T>();
    }

    /// <summary>The item-button prefab, kept as a template under an inactive holder.</summary>
    static GameObject ItemButton()
    {
        // The holder is a root of its own and is inactive, so Engine.Objects, Find and Describe
        // all skip the template.
        var go = Obj("ItemButton", Hidden(Obj("Prefabs")));
        go.AddComponent<Image>();
        go.AddComponent<GameButton>();
        return go;
    }

    /// <summary>A button named after its ID.</summary>
    static GameObject NewButton(string id, GameObject parent, float x, float y)
    {
        var go = Obj(id, parent, x, y);
        // With the ID equal to the name, Program's click command finds the button by either one.
        go.AddComponent<GameButton>().ID = id;
        return go;
    }

    static GameObject Wobbling(GameObject go)
    {
        go.AddComponent<WobbleUI>();
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }
}
