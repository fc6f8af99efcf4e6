// Stand-in for the Unity player, which would load the game's scene and its panel prefabs: it builds
// in code the objects they would hold, wired to the game's fields and handlers, runs the game frame
// by frame and takes a user's clicks as commands from standard input, one a line:
//   click PATH    clicks the button at that path under the top panel
//   wait SECONDS  lets that much game time pass
//   show          prints the panel stack and the top panel's active objects
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using ChartboostSDK;
using UnityEngine;

public static class GamePlayer
{
    /// <summary>
    /// Each frame advances game time by exactly this amount, whereas a Unity player's frame time
    /// follows the real clock.
    /// </summary>
    internal const float FrameSeconds = 0.1f;

    /// <summary>The seven kinds of item, in the order of the dress-up slots and tabs.</summary>
    private static readonly string[] Kinds = { "Bangles", "Dress", "Shirts", "Skirts", "Shoes", "Eyes", "Hair" };

    public static void Main()
    {
        Load();
        string line;
        // The game runs only while standard input lasts; at its end the loop stops and no further
        // frame runs.
        while ((line = Console.ReadLine()) != null)
            Execute(line);
    }

    /// <summary>Starts the game: the scene is built and its first frame runs.</summary>
    internal static void Load()
    {
        Engine.Load();
        Chartboost.videoReadyAt = 0;
        BuildScene();
        Engine.Frame(FrameSeconds);
    }

    /// <summary>Follows one command; then one frame passes.</summary>
    internal static void Execute(string line)
    {
        // The line splits into at most two words, so everything after the command word, spaces
        // included, is taken as the path or the number.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "click" && words.Length == 2)
            Click(words[1]);
        else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            for (int frame = 1; frame < Math.Round(seconds / FrameSeconds); frame++)
                Engine.Frame(FrameSeconds);
        else if (command == "show")
            Show();
        else
            Console.WriteLine($"cannot follow \"{line}\": the commands are click PATH, wait SECONDS and show");
        // After each command one more frame passes. A wait of 1 second rounds to 10 frames, so the
        // wait loop runs 9 and this frame makes the tenth, moving game time by the asked amount
        // rounded to a tenth. A wait below 0.15 seconds passes only this frame.
        Engine.Frame(FrameSeconds);
    }

    /// <summary>The panels on the stack, bottom first: a push adds the newest object, a pop removes it.</summary>
    private static IEnumerable<GameObject> Panels()
    {
        return Engine.objects.Where(go => go.transform.parent == null && go.GetComponent<BasePanel>() != null);
    }

    internal static GameObject TopPanel()
    {
        return Panels().Last();
    }

    /// <summary>The object at that path of names under the top panel, or null.</summary>
    internal static GameObject Find(string path)
    {
        Transform found = TopPanel().transform;
        foreach (string name in path.Split('/'))
            found = found?.Cast<Transform>().FirstOrDefault(child => child.gameObject.name == name);
        return found?.gameObject;
    }

    private static void Click(string path)
    {
        // A real click lands on whatever is under the pointer; here the path names the button, so
        // position and overlap play no part and panels below the top one cannot be reached.
        GameObject go = Find(path);
        UIButton button = go?.GetComponent<UIButton>();
        if (button == null)
            Console.WriteLine($"cannot click {path}: there is no button at that path in {TopPanel().name}");
        else if (!go.activeInHierarchy || !button.isEnabled)
            Console.WriteLine($"{path} is {(go.activeInHierarchy ? "disabled" : "hidden")}: nothing happens");
        else
            button.onClick();
    }

    private static void Show()
    {
        Console.WriteLine("panels: " + string.Join(" > ", Panels().Select(go => go.name)));
        Show(TopPanel().transform, "");
    }

    private static void Show(Transform transform, string indent)
    {
        GameObject go = transform.gameObject;
        if (!go.activeSelf)
            return;
        string line = indent + go.name + " at " + transform.position;
        if (go.GetComponent<UITexture>() is UITexture texture)
            line += $" texture {texture.mainTexture?.name ?? "none"} {texture.width}x{texture.height}";
        if (go.GetComponent<UILabel>() is UILabel label)
            line += $" text \"{label.text}\"";
        if (go.GetComponent<UIButton>() is UIButton button && !button.isEnabled)
            line += " disabled";
        if (go.GetComponent<Camera>() is Camera camera)
            line += $" camera rect {camera.rect} size {camera.orthographicSize:0.###} {(camera.enabled ? "on" : "off")}";
        if (go.GetComponent<TweenAlpha>() is TweenAlpha fade && fade.value < 1)
            line += $" alpha {fade.value:0.##}";
        if (transform.localScale != new Vector3(1, 1, 1))
            line += " scale " + transform.localScale;
        Console.WriteLine(line);
        foreach (Transform child in transform)
            Show(child, indent + "  ");
    }

    private static void BuildScene()
    {
        GameObject mainCamera = Node(null, "Main Camera");
        mainCamera.tag = "MainCamera";
        mainCamera.AddComponent<Camera>().orthographicSize = Screen.height / 2;

        new GameObject("GameManager") { tag = "GameManager" }.AddComponent<GameManager>();

        GameObject sound = Node(null, "SoundManager");
        sound.AddComponent<AudioSource>();
        SoundManager soundManager = sound.AddComponent<SoundManager>();
        soundManager.buttonSound = new AudioClip("button click");
        soundManager.button1Sound = new AudioClip("item click");
        soundManager.trashSound = new AudioClip("trash bin");

        Node(null, "AdvertisementManager").AddComponent<AdvertisementManager>();
        Node(null, "InAppPurchases").AddComponent<InAppPurchases>();

        Emitter<EmitCelebrationParticle>("CelebrationParticles").AddComponent<AudioSource>().clip = new AudioClip("celebration");
        Emitter<EmitShineNew>("ShineParticles");
        Emitter<EmitSlectionParticle>("SelectionParticles");
        Emitter<EmitShineParticles>("SurprizeBoxShine");

        // One prefab for each GameState, in the enum's order.
        Func<GameObject>[] panels = { MainMenu, Selection, DressUp, Final, WatchVideo, Store, PrivacyPolicy, RateUs, DailyBonus, Congratz, StoreCongratz, TryLater };
        // Unity would take these prefabs as assets made in the editor; here each one comes from
        // the builder method below that is named after it.
        Node(null, "GameNavigationController").AddComponent<GameNavigationController>().panelPrefabs =
            panels.Select(build => GameObject.Prefab(build.Method.Name, build)).ToArray();
    }

    private static GameObject Node(GameObject parent, string name, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    private static Texture Blank(string name, int width = 120, int height = 60)
    {
        return new Texture("blank " + name, width, height);
    }

    private static UITexture Picture(GameObject parent, string name, Texture texture, float x = 0, float y = 0)
    {
        UITexture picture = Node(parent, name, x, y).AddComponent<UITexture>();
        picture.mainTexture = texture;
        picture.MakePixelPerfect();
        return picture;
    }

    private static UILabel Label(GameObject parent, string name, float x = 0, float y = 0)
    {
        return Node(parent, name, x, y).AddComponent<UILabel>();
    }

    private static GameObject Button(GameObject parent, string name, Action onClick, float x = 0, float y = 0, Texture art = null)
    {
        return Button(parent, name, go => onClick(), x, y, art);
    }

    /// <summary>A button whose handler takes the clicked object, as the item and star handlers do.</summary>
    private static GameObject Button(GameObject parent, string name, Action<GameObject> onClick, float x = 0, float y = 0, Texture art = null)
    {
        GameObject go = Picture(parent, name, art ?? Blank(name), x, y).gameObject;
        go.AddComponent<UIButton>().onClick = () => onClick(go);
        return go;
    }

    private static GameObject Emitter<T>(string name) where T : Component, new()
    {
        GameObject go = Node(null, name);
        go.AddComponent<ParticleEmitter>();
        go.AddComponent<T>();
        return go;
    }

    private static T Panel<T>(string name) where T : BasePanel, new()
    {
        return Node(null, name).AddComponent<T>();
    }

    private static void Fade(GameObject go)
    {
        go.AddComponent<TweenAlpha>().enabled = false;
    }

    /// <summary>The girl's layers and the seven outfit slots, set on the panel's fields of those names.</summary>
    private static void Girl(BasePanel panel)
    {
        GameObject girl = Node(panel.gameObject, "Girl", -200, 0);
        foreach (string layer in new[] { "backhairs", "character", "panti", "vast", "face", "eyes", "leftArm", "rightArm", "fronthairs" })
            panel.GetType().GetField(layer).SetValue(panel, Picture(girl, layer, null));
        GameObject outfit = Node(girl, "Outfit");
        float[] x = { -260, -177, -177, -177, -177, 29, 29 }, y = { -40, -60, 60, 6, -280, 200, 171 };
        panel.GetType().GetField("bodyItems").SetValue(panel, Kinds.Select((kind, i) =>
        {
            UITexture slot = Picture(outfit, kind, null, x[i], y[i]);
            slot.gameObject.AddComponent<TweenScale>().enabled = false;
            return slot;
        }).ToArray());
    }

    private static GameObject MainMenu()
    {
        MainMenuPanel panel = Panel<MainMenuPanel>("MainMenu");
        GameObject root = panel.gameObject;
        panel.logo = Picture(root, "Logo", Blank("logo", 400, 200), 0, 200).gameObject;
        panel.logo.AddComponent<TweenScale>().from = new Vector3(0.5f, 0.5f, 1);
        TweenScale pulse = panel.logo.AddComponent<TweenScale>();
        pulse.from = new Vector3(0.95f, 0.95f, 1);
        pulse.pingPong = true;
        Button(root, "Play", panel.OnClickPlay, 0, 0);
        Button(root, "Store", panel.OnClickStore, 0, -100);
        Button(root, "MoreGames", panel.OnClickMoreGames, -200, -250);
        Button(root, "Feedback", panel.OnClickFeedBack, 0, -250);
        Button(root, "DailyBonus", panel.OnClickDailyBonus, 200, -250);
        Button(root, "PrivacyPolicy", panel.OnClickPrivacyPolicy, -560, 300);
        panel.musicOn = Button(root, "MusicOn", panel.SoundOnBtnCallBack, 560, 300);
        panel.musicOff = Button(root, "MusicOff", panel.SoundOnBtnCallBack, 560, 300);
        panel.musicOff.SetActive(false);
        return root;
    }

    private static GameObject Selection()
    {
        SelectionScreenPanel panel = Panel<SelectionScreenPanel>("Selection");
        GameObject root = panel.gameObject;
        DetectCharacterCollision pages = root.AddComponent<DetectCharacterCollision>();
        panel.selectionGrid = Node(root, "Characters");
        panel.selectionGrid.AddComponent<UICenterOnChild>().enabled = false;
        panel.charactersInGrid = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            GameObject character = Node(panel.selectionGrid, i.ToString(), i * 600, 0);
            character.AddComponent<UIButton>().onClick = () => panel.OnCharacterSelection(character);
            Picture(character, "Picture", Resources.Load<Texture>($"Girls/Girl{i + 1}/Body"));
            Picture(character, "Lock", Blank("lock", 120, 120));
            panel.charactersInGrid[i] = character;
        }
        panel.charactersInGrid[2].SetActive(false);
        pages.nextButtonClikced = Button(root, "Next", () => { pages.OnNextButtonClicked(); panel.ActiveCenterOnChild(); }, 560, 0);
        pages.previousButtonClikced = Button(root, "Previous", () => { pages.OnPreviousButtonClicked(); panel.ActiveCenterOnChild(); }, -560, 0);
        pages.previousButtonClikced.SetActive(false);

        GameObject boxObject = Picture(root, "SurprizeBox", Blank("surprise box", 100, 100), 500, 250).gameObject;
        SurprizeBox box = boxObject.AddComponent<SurprizeBox>();
        boxObject.AddComponent<UIButton>().onClick = box.OnSurprizeBoxClicked;
        TweenScale grow = boxObject.AddComponent<TweenScale>();
        grow.from = new Vector3(0, 0, 1);
        grow.factor = 1;
        grow.enabled = false;
        box.categoriesText = new[] { "Character" };
        box.categoriesTextures = new[] { Resources.Load<Texture>("Girls/Girl3/Body") };
        return root;
    }

    private static GameObject DressUp()
    {
        MakeOver panel = Panel<MakeOver>("DressUp");
        GameObject root = panel.gameObject;
        Girl(panel);

        GameObject list = Node(root, "List", 400, 0);
        panel.subscrollViewbg = list;
        panel.subScrollViews = new GameObject[Kinds.Length];
        Action<GameObject>[] handlers = { panel.banglesItemClicked, panel.DressesItemClicked, panel.ShirtItemClicked, panel.SkirtsItemClicked, panel.ShoesItemClicked, panel.EyesItemClicked, panel.HairItemClicked };
        string[] art = { "Bangles", "Dress", "Shirts", "Skirts", "Shoes", "Eyes", "Hair/Front" };
        GameObject[][] grids = new GameObject[Kinds.Length][];
        GameObject tabs = Node(root, "Tabs", 600, 0);
        for (int kind = 0; kind < Kinds.Length; kind++)
        {
            string tab = kind.ToString();
            Button(tabs, Kinds[kind], () => panel.OnClickTableItem(tab), 0, 240 - kind * 70);
            GameObject view = panel.subScrollViews[kind] = Node(list, Kinds[kind]);
            // Shirts and Skirts, at indexes 2 and 3, get seven items; the other kinds get six.
            grids[kind] = new GameObject[kind == 2 || kind == 3 ? 7 : 6];
            for (int i = 0; i < grids[kind].Length; i++)
            {
                // Items fill two columns 120 apart from the top: item 5 sits at (120, 0), and the
                // bin below them at (60, -240).
                grids[kind][i] = Button(view, i.ToString(), handlers[kind], (i % 2) * 120, 240 - (i / 2) * 120, Resources.Load<Texture>($"BodyItems/{art[kind]}/{i}"));
                Picture(grids[kind][i], "Lock", Blank("lock", 40, 40));
            }
            Button(view, "bin", handlers[kind], 60, -240);
            view.SetActive(false);
        }
        panel.banglesInGrid = grids[0];
        panel.dressesInGrid = grids[1];
        panel.shirtInGrid = grids[2];
        panel.skirtInGrid = grids[3];
        panel.shoesInGrid = grids[4];
        panel.eyesInGrid = grids[5];
        panel.hairInGrid = grids[6];

        GameObject listCamera = Node(root, "ListCamera");
        listCamera.AddComponent<Camera>();
        UIViewport viewport = listCamera.AddComponent<UIViewport>();
        viewport.topLeft = Node(list, "TopLeft", -100, 300).transform;
        viewport.bottomRight = Node(list, "BottomRight", 200, -300).transform;
        list.SetActive(false);

        Button(root, "Reset", panel.ResetButtonClick, 560, -300);
        Button(root, "Next", panel.NextButtonClick, 560, 300);
        return root;
    }

    private static GameObject Final()
    {
        FinalScene panel = Panel<FinalScene>("Final");
        GameObject root = panel.gameObject;
        Girl(panel);
        panel.lockCharacter = Button(root, "LockCharacter", panel.OnLockCharacterClicked, 400, 0, Blank("locked character", 150, 300));
        panel.unlockCharacter = Picture(root, "UnlockCharacter", Resources.Load<Texture>("Girls/Girl2/Body"), 400, 0).gameObject;
        Button(root, "Home", panel.HomeButtonClicked, -560, 300);
        Button(root, "NextCharacter", panel.NextcharacterClicked, 560, 300);
        Button(root, "MoreGames", panel.MoreGamesClicked, 200, -300);
        Button(root, "Share", panel.ShareButtonClicked, 350, -300);
        Button(root, "RateUs", panel.RateUsButtonClicked, 500, -300);
        return root;
    }

    private static GameObject WatchVideo()
    {
        WatchVideoPopup panel = Panel<WatchVideoPopup>("WatchVideo");
        GameObject root = panel.gameObject;
        panel.itemToUnlockTexture = Picture(root, "Item", null, 0, 60);
        panel.itemToUnloclText = Label(root, "ItemName", 0, 120);
        Button(root, "Watch", panel.OnWatchVideoButtonClicked, -150, -100);
        Button(root, "Store", panel.OnStoreButtonClicked, 0, -100);
        Button(root, "UnlockEverything", panel.OnUnlockEverythingClicked, 150, -100);
        Button(root, "Cancel", panel.OnCancelButtonClicked, 250, 150);
        return root;
    }

    private static GameObject Store()
    {
        StorePanel panel = Panel<StorePanel>("Store");
        GameObject root = panel.gameObject;
        panel.itemsTextures = new[] { Resources.Load<Texture>("Girls/Girl2/Body") };
        panel.watchVideoButtons = new[] { Button(root, "Character2", panel.OnCategoryOneClicked, -200, 0, Blank("watch video")).GetComponent<UITexture>() };
        panel.buyButton = Button(root, "UnlockEverything", panel.OnUnlockEverythingClicked, 200, 0, Blank("unlock everything")).GetComponent<UIButton>();
        panel.watchButtonGreyed = Blank("watch video greyed");
        panel.buyButtonGreyed = Blank("unlock everything greyed");
        Button(root, "Restore", panel.OnRestoreButtonClicked, 0, -200);
        Button(root, "Close", panel.OnCloseButtonClicked, 500, 300);
        return root;
    }

    private static GameObject PrivacyPolicy()
    {
        PrivacyPolicyPanel panel = Panel<PrivacyPolicyPanel>("PrivacyPolicy");
        Button(panel.gameObject, "OK", panel.OnOkButtonClicked, 0, -200);
        return panel.gameObject;
    }

    private static GameObject RateUs()
    {
        RateScript panel = Panel<RateScript>("RateUs");
        GameObject root = panel.gameObject;
        panel.emptyStar = Blank("empty star", 60, 60);
        panel.fullStar = Blank("full star", 60, 60);
        panel.starsRoot = Node(root, "Stars");
        // Stars 1 to 5 sit 80 apart, from x -160 to 160, each starting with the empty star's art.
        for (int star = 1; star <= 5; star++)
            Button(panel.starsRoot, star.ToString(), panel.btnStarClicked, star * 80 - 240, 0, panel.emptyStar);
        Button(root, "Rate", panel.btnRate, -100, -150);
        Button(root, "NotNow", panel.btnNotNow, 100, -150);
        return root;
    }

    private static GameObject DailyBonus()
    {
        DailyBonusPopup panel = Panel<DailyBonusPopup>("DailyBonus");
        Button(panel.gameObject, "Close", panel.OnCloseButtonClicked, 250, 150);
        return panel.gameObject;
    }

    private static GameObject Congratz()
    {
        CongratzPopup panel = Panel<CongratzPopup>("Congratz");
        Fade(panel.gameObject);
        panel.imageHolder = Picture(panel.gameObject, "Item", null);
        panel.imageName = Label(panel.gameObject, "ItemName", 0, 180);
        return panel.gameObject;
    }

    private static GameObject StoreCongratz()
    {
        StoreCongratzPopup panel = Panel<StoreCongratzPopup>("StoreCongratz");
        Fade(panel.gameObject);
        return panel.gameObject;
    }

    private static GameObject TryLater()
    {
        TryLaterVideoPopup panel = Panel<TryLaterVideoPopup>("TryLater");
        Button(panel.gameObject, "UnlockEverything", panel.OnUnlockEverythingClicked, 0, -100);
        Button(panel.gameObject, "OK", panel.OnOKButtonClicked, 0, -200);
        return panel.gameObject;
    }
}
