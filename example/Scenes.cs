// The scenes, as Unity's scene files would hold them: each builder creates that scene's objects
// with the game's scripts and the references a scene gives them. Art is a blank placeholder. GUI
// elements sit in viewport space; a button gets its own cell of the screen so a press hits exactly
// one, and a panel that is hidden rests off screen until its MoveUIBase brings it in.
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// This is the next free button cell in the current scene. Build resets it, and each Button or
    /// Art call takes one cell.
    /// </summary>
    static int cell;

    /// <summary>
    /// Host sets this as Engine.sceneBuilder. A scene name with no case builds nothing.
    /// </summary>
    public static void Build(string scene)
    {
        cell = 0;
        switch (scene)
        {
            case "Menu": Menu(); break;
            case "Loading": Loading(); break;
            case "FlightSelection": FlightSelectionScene(); break;
            case "LevelSelction": LevelSelction(); break;
            case "InGame": InGame(); break;
        }
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
    {
        GameObject g = new GameObject(name);
        // The parent is set before localPosition, so the coordinates are relative to the parent,
        // or world coordinates when the parent is null.
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    static T Add<T>(GameObject g) where T : Component, new() { return g.AddComponent<T>(); }

    /// <summary>A UI button bound to a public method of a script, as Unity's button events bind it:
    /// with a fixed number, or with the one typed.</summary>
    public sealed class Bound : Component
    {
        /// <summary>
        /// Host.Call matches these by the target's type name plus method, as in
        /// "GameManager.VideoCancel". A null argument means the number typed with the command is
        /// sent instead.
        /// </summary>
        public MonoBehaviour target;
        public string method;
        public int? argument;
    }

    static void Bind(GameObject button, MonoBehaviour target, string method, int? argument = null)
    {
        Bound b = Add<Bound>(button);
        b.target = target;
        b.method = method;
        b.argument = argument;
    }

    /// <summary>
    /// The texture is blank and only its name is set.
    /// </summary>
    static Texture2D Tex(string name) { return new Texture2D { name = name }; }

    /// <summary>A GUI texture in the next free cell of the screen's left 800 pixels; buttons carry
    /// ClickEventManager's names. Art that is not pressed lies under the buttons (z 0).</summary>
    static GUITexture Button(string name, Transform parent, float z = 1)
    {
        // Buttons default to z 1, above Art at z 0 and below the side popup's cover at 2 and its
        // buttons at 3.
        GUITexture t = Add<GUITexture>(Obj(name, parent, 0, 0, z));
        t.texture = Tex(name);
        // There are 20 cells per row, 40 pixels apart across and 32 up, each 36 x 28, so
        // neighbours never overlap. Cell 23 is at (120, 32); a row spans 800 pixels.
        t.pixelInset = new Rect(cell % 20 * 40, cell / 20 * 32, 36, 28);
        cell++;
        return t;
    }

    /// <summary>
    /// Art still uses up a cell, so every piece of art shifts the later buttons.
    /// </summary>
    static GUITexture Art(string name, Transform parent) { return Button(name, parent, 0); }

    static GUIText Text(string name, Transform parent, string text = "", float x = 0.5f, float y = 0.5f)
    {
        // Texts default to the centre of the viewport.
        GUIText t = Add<GUIText>(Obj(name, parent, x, y));
        t.text = text;
        return t;
    }

    /// <summary>A panel that rests hidden at (x, y) and moves to the screen when shown; a shown one starts there.</summary>
    static MoveUIBase Panel(string name, Transform parent, float x, float y, bool shown = false)
    {
        // A shown panel starts at (0, 0) and a hidden one at (x, y), while hiddenPosition is (x,
        // y) in both cases. Panel("SettingsPanel", null, 1, 0) rests at the right edge.
        MoveUIBase m = Add<MoveUIBase>(Obj(name, parent, shown ? 0 : x, shown ? 0 : y));
        m.hiddenPosition = new Vector3(x, y, 0);
        return m;
    }

    static ButtonAnims Page(string name, params MoveUIBase[] parts)
    {
        ButtonAnims b = Add<ButtonAnims>(Obj(name));
        b.parts = parts;
        return b;
    }

    static GameObject MainCamera(string name = "Main Camera")
    {
        GameObject g = Obj(name);
        g.tag = "MainCamera";
        Add<Camera>(g);
        Add<GUILayer>(g);
        Add<GUIClickEvent>(g);
        return g;
    }

    static GameObject SoundsPrefab()
    {
        // Reflection gives every public AudioClip field of SoundsManager a blank clip named after
        // the field.
        GameObject g = new GameObject("SoundsManager");
        Add<AudioSource>(g);
        SoundsManager s = Add<SoundsManager>(g);
        foreach (System.Reflection.FieldInfo f in typeof(SoundsManager).GetFields())
            if (f.FieldType == typeof(AudioClip)) f.SetValue(s, new AudioClip { name = f.Name });
        return Engine.Asset(g);
    }

    /// <summary>The coin packs of a store: getit0 to getit3 with their price labels.</summary>
    static StoreBuySetters Store(Transform panel)
    {
        // StoreBuySetters goes on the panel itself, and buybuttons holds the four price texts, not
        // the buttons.
        StoreBuySetters s = Add<StoreBuySetters>(panel.gameObject);
        s.buybuttons = new GUIText[4];
        for (int i = 0; i < 4; i++)
        {
            Button("getit" + i, panel);
            s.buybuttons[i] = Text("getit" + i + "Price", panel);
        }
        return s;
    }

    /// <summary>The one object kept across scenes, with the game's managers and the SDK stand-ins.</summary>
    public static void Managers()
    {
        // Host.Start builds this object once, before the Menu loads.
        GameObject g = new GameObject("Managers");
        Add<DontDestroy>(g);
        Add<GameConfigs2015>(g);
        Add<MNUseExample>(g);
        Add<PlusButtonsAPIExample>(g);
        Add<AdsManager>(g);
        Add<InAppPurchaseManager>(g);
        Add<NativePopUp>(g);
        BtnAct_AdsRelated ads = Add<BtnAct_AdsRelated>(g);
        // Each public instance method BtnAct_AdsRelated declares is bound on this object with no
        // fixed number, except Call_RewardVideo. That one is bound per scene, with 1 for flight
        // selection and 2 in game.
        foreach (System.Reflection.MethodInfo m in typeof(BtnAct_AdsRelated).GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly))
            if (m.Name != "Call_RewardVideo") Bind(g, ads, m.Name);
        Add<GoogleMobileAdsDemoScript>(g);
        Add<GSConfig>(g);
        Add<Achivements>(g);
        FBLoginButton fb = Add<FBLoginButton>(g);
        // Facebook's button list is left empty.
        fb.RefBtn = new GameObject[0];
        Add<FBMainMenu>(g);
    }

    static void Menu()
    {
        MainCamera();
        Add<ClickEventManager>(Obj("ClickEventManager"));
        Add<UnlockSetter>(Obj("UnlockSetter"));
        Add<Test>(Obj("Test"));
        Add<DelegateClass>(Obj("DelegateClass"));

        MenuManager m = Add<MenuManager>(Obj("MenuManager"));
        m._soundManager = SoundsPrefab();
        m.Google_SignIn = Tex("Google_SignIn");
        m.Google_SignOut = Tex("Google_SignOut");

        GameObject plane = Obj("MenuFlight", null, 0, 2, 10);
        m.flight = Add<MoveUIBase>(plane);
        // The menu plane shows at (0, 2, 10) and hides behind the camera at z -20.
        m.flight.shownPosition = plane.transform.localPosition;
        m.flight.hiddenPosition = new Vector3(0, 2, -20);
        Add<RotateFan>(Obj("Propeller", plane.transform, 0, 0, 2)).menuFan = true;
        MovingAndRotatingObjects clouds = Add<MovingAndRotatingObjects>(Obj("Clouds", null, 0, 20, 60));
        clouds.moving = clouds.sides = true;
        clouds.extraValue = 10;
        MovingAndRotatingObjects windmill = Add<MovingAndRotatingObjects>(Obj("Windmill", null, 30, 0, 80));
        windmill.rotating = true;
        windmill.extraValue = 360;
        GameObject sea = Obj("Sea");
        Add<Renderer>(sea);
        ShaderMovement scroll = Add<ShaderMovement>(sea);
        scroll.xAxis = true;
        scroll.scrollSpeed = 0.1f;

        // The main panel and the rate panel are built shown at (0, 0), and the menu page animates
        // both.
        MoveUIBase main = Panel("MenuPanel", null, 0, -1, true);
        Transform p = main.transform;
        foreach (string b in new[] { "menu start", "setting", "packages", "menustoreButton", "Btn_Video", "ShareMenu", "FBLIKE", "FeedBack", "more games", "LB", "achiement" })
            Button(b, p);
        m.siginImage = Button("sign in", p);
        m.dialyBonusBtn = Button("DialyBonus", p);
        m.scoreVal = Text("score", p);
        m.starsVal = Text("stars", p);
        MoveUIBase rate = Panel("RatePanel", null, 0, -1, true);
        Button("Btn_Rate", rate.transform);
        Button("Btn_RateClose", rate.transform);
        m._menuPage = Page("MenuPage", main, rate);
        m.Menu_RatePopUp = Page("MenuRatePopUp", rate);

        // The top bar rests at y 1, and the settings, packs, store and bonus panels rest at x 1,
        // off the right edge.
        m.topDown = Panel("TopBar", null, 0, 1);
        Button("MenuBack", m.topDown.transform);
        Button("menustoreButton", m.topDown.transform);

        MoveUIBase settings = Panel("SettingsPanel", null, 1, 0);
        Button("sound", settings.transform);
        // The AudioEffect button carries the sound-toggle textures itself.
        SoundTextureChanger sound = Add<SoundTextureChanger>(Button("AudioEffect", settings.transform).gameObject);
        sound.soundOn = Tex("soundOn");
        sound.soundOff = Tex("soundOff");
        m._settingsPage = Page("SettingsPage", settings);

        MoveUIBase packs = Panel("PacksPanel", null, 1, 0);
        Transform k = packs.transform;
        m.noadsBtn = Button("buy0", k);
        m.unlockAllLevelsBtn = Button("buy1", k);
        m.unlovkallLevelsandFlightsBtn = Button("buy2", k);
        m.unlockedFlightsBtn = Button("buy3", k);
        Button("promo", k);
        // Each price text is stored in two fields that point to the same GUIText.
        m.packs0Text = m.noadsCost = Text("noadsPrice", k);
        m.packs1Text = m.unlockAlllevlsCost = Text("unlockAllLevelsPrice", k);
        m.packs2Text = m.unlockAllLevAndfligCost = Text("unlockAllPrice", k);
        m.packs3Text = m.unlockAllFlightsCost = Text("unlockAllFlightsPrice", k);
        m._packs = Page("PacksPage", packs);

        MoveUIBase store = Panel("StorePanel", null, 1, 0);
        m.settingPrice = Store(store.transform);
        // The buy texts are the same four price texts the store created.
        m.buy0Text = m.settingPrice.buybuttons[0];
        m.buy1Text = m.settingPrice.buybuttons[1];
        m.buy2Text = m.settingPrice.buybuttons[2];
        m.buy3Text = m.settingPrice.buybuttons[3];
        m._storePage = Page("StorePage", store);

        MoveUIBase bonus = Panel("DailyBonusPanel", null, 1, 0);
        m.claimButton = Button("ClaimDialyBonus", bonus.transform);
        Button("CloseDialyBonus", bonus.transform);
        m._dailyBonusPage = Page("DailyBonusPage", bonus);

        m.exitPopup = Obj("ExitPopup");
        Button("ExitYes", m.exitPopup.transform);
        Button("ExitCancel", m.exitPopup.transform);
        Text("exitQuestion", m.exitPopup.transform, "Exit the game?");

        MoveUIBase exitPage = Panel("ExitPagePanel", null, 0, 1);
        Text("exitPageTitle", exitPage.transform, "Exit page");
        Add<Trst>(Obj("Trst"))._exitPage = Page("ExitPage", exitPage);
    }

    static void Loading()
    {
        MainCamera();
        // Inside Scenes the bare name Loading means the builder method, so global:: selects the
        // type.
        Add<global::Loading>(Obj("Loading"));
        Text("loadingText", null, "Loading...");
    }

    static void FlightSelectionScene()
    {
        MainCamera();
        FlightSelection f = Add<FlightSelection>(Obj("FlightSelection"));
        f.flights = new GameObject[10];
        f.flightCosts = new int[10];
        for (int i = 0; i < 10; i++)
        {
            f.flights[i] = Obj("FlightModel" + (i + 1), null, 0, 0, 10);
            // Costs rise by 2000 per flight, so flight 1 is free and flight 10 costs 18000.
            f.flightCosts[i] = 2000 * i;
            Button("Board" + (i + 1), null);
        }
        f.playButton = Button("Play", null);
        f.buyButton = Button("buyFlight", null);
        f.priceText = Text("flightPrice", null);
        Button("FlightSelstoreButton", null);
        Button("FlightSelectionBack", null);

        f._storePage = StoreAndSidePopUp("BuyAllFlights", out f._fromSideMovingPopUp, out f._bgforSidePopUp);

        VideoForUpgradeUnlock v = Add<VideoForUpgradeUnlock>(Obj("VideoPanel"));
        v.Btn_5Video = Obj("Btn_5Video", v.transform);
        // The video button is bound, not given a GUI texture, and always passes 1 to
        // Call_RewardVideo.
        Bind(v.Btn_5Video, BtnAct_AdsRelated.myScript, "Call_RewardVideo", 1);
        v.Text_5Video = Add<UnityEngine.UI.Text>(Obj("Text_5Video", v.Btn_5Video.transform));
    }

    static void LevelSelction()
    {
        MainCamera();
        LevelSelctions l = Add<LevelSelctions>(Obj("LevelSelctions"));
        GameObject pages = Obj("LevelPages");
        l.levelPages = Add<SwipeScript>(pages);
        l.levelPages.xDir = true;
        l.levelPages._min = -2;
        l.locks = new GUITexture[25];
        l.levelScores = new int[25];
        for (int i = 0; i < 25; i++)
        {
            // A new page is made every tenth level at x 0, 1 and 2; the other levels reuse child i
            // / 10. Level 14 (i 13) lands on Page2. Pages must be the only children, made in
            // order.
            Transform page = i % 10 == 0 ? Obj("Page" + (i / 10 + 1), pages.transform, i / 10).transform : pages.transform.GetChild(i / 10);
            // The names are zero-padded, Level01 to Level25.
            GUITexture level = Button("Level" + (i + 1).ToString("00"), page);
            Add<SetLevelsStars>(level.gameObject);
            // The three stars and the lock each take a cell, so each level uses five.
            for (int s = 1; s <= 3; s++) Art("star" + s, level.transform);
            l.locks[i] = Art("lock", level.transform);
            // Scores are 500 + 100 × i, from 500 for level 1 to 2900 for level 25.
            l.levelScores[i] = 500 + 100 * i;
        }
        l.dotRound = Button("dot", null).gameObject;
        l.dotRound.transform.localPosition = new Vector3(0.3f, 0, 0);
        Button("nextLev", null);
        Button("prevLev", null);
        Button("LevStoreButton", null);
        Button("LevSelBack", null);

        l.levelInfo = Obj("LevelInfo");
        l.levelInfoText = Text("levelInfoText", l.levelInfo.transform);
        Button("InfoClose", l.levelInfo.transform);
        Button("Accept", l.levelInfo.transform);

        l._storePage = StoreAndSidePopUp("BuyAllLvls", out l._sidePopupUnlockAllLevels, out l._bgforSidePopUp);
    }

    /// <summary>The store page and the unlock-all side popup with its background, as each selection has them.</summary>
    static ButtonAnims StoreAndSidePopUp(string buyAll, out MoveUIBase popUp, out MoveUIBase background)
    {
        // The store, popup and background all rest at x 1 until shown.
        MoveUIBase store = Panel("StorePanel", null, 1, 0);
        Store(store.transform);
        popUp = Panel("SidePopUp", null, 1, 0);
        Button(buyAll, popUp.transform, 3);
        Button("CloseSidePopUp", popUp.transform, 3);
        background = Panel("SidePopUpBG", null, 1, 0);
        // The cover is added directly, so it takes no cell. It spans the whole screen at z 2,
        // under the popup's buttons at z 3 and above ordinary buttons.
        GUITexture cover = Add<GUITexture>(Obj("SidePopUpCover", background.transform, 0, 0, 2));
        cover.texture = Tex("SidePopUpBG");
        // The screen size is read when the scene is built.
        cover.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        return Page("StorePage", store);
    }
}
