// The five scenes of the Unity project, built in code in their plainest working form: the objects,
// named children, components, public fields, tags and colliders that the scripts look up or test.
using UnityEngine;
using static Build;

/// <summary>
/// Register pairs each scene name with a builder method. Builders hang objects by the exact names
/// and paths that the game scripts look up, so renaming a child or changing its parent here must
/// match those scripts.
/// </summary>
public static class Scenes
{
    /// <summary>Registers the scenes, the prefabs and the InputManager's buttons with the engine.</summary>
    public static void Register()
    {
        // These entries map the InputManager's d-pad button names to the key names left and right.
        Input.buttons["Joy1 DPad Left"] = "left";
        Input.buttons["Joy1 DPad Right"] = "right";
        Engine.AddScene("_start", Start);
        Engine.AddScene("_home", Home);
        Engine.AddScene("_carshop", CarShop);
        Engine.AddScene("_game", Game);
        // The tutorial scene is the full game scene with the tutorial objects added after it.
        Engine.AddScene("_tutorial", () => { Game(); Tutorial(); });
        Prefabs.Register();
    }

    // ------------------------------------------------------------------ _start

    /// <summary>The splash, and the _GameManager root that is kept across loads with the managers and
    /// the shared windows.</summary>
    static void Start()
    {
        var root = Obj("_GameManager");
        root.AddComponent<_GameManager>();
        root.AddComponent<GameCenterPlugin>();
        // Managers and windows built under r are children of the _GameManager root.
        var r = root.transform;

        var music = Obj("_MusicManager", r);
        music.AddComponent<AudioSource>().clip = Clip("music");
        music.AddComponent<_MusicManager>();

        var effects = Obj("_EffectManager", r);
        effects.AddComponent<AudioSource>();
        // Fill gives the effect manager's public AudioClip and Texture fields blank art.
        // effectGetItem1 is a Transform that Fill does not touch, so the spark is set here through
        // the returned component.
        Fill(effects.AddComponent<_EffectManager>()).effectGetItem1 =
            ((GameObject)Resources.Load("Particles/particle_hit_spark")).transform;

        var fade = Obj("_fadeManager", r);
        var fader = fade.AddComponent<_fadeManager>();
        // The fade texture covers the whole screen, using the screen size read when the scene is
        // built.
        fader.FadeScreen = Tex(fade.transform, "FadeScreen", "fade", 0, 0, Screen.width, Screen.height);
        // On a 1280 by 720 screen this 200 square is centred, since 540 + 100 = 640 and 260 + 100
        // = 360.
        fader.RepairImg = Tex(fade.transform, "RepairImg", "repair", 540, 260, 200, 200).gameObject;

        MsgBox(r);
        var money = Obj("TopMoney", r);
        Text(money.transform, "text");
        Tex(money.transform, "bg", "coins", 1060, 660, 200, 50);
        money.AddComponent<_GUI_TopMoney>();
        Shop(r);
        Config(r);
        var achievements = Obj("Achievements", r);
        Button(achievements.transform, "button_close", "close", 1180, 620, 80, 80);
        Text(achievements.transform, "list");
        achievements.AddComponent<_GUI_Achievements>();

        // The splash object is not under r, so it is not a child of _GameManager.
        var splash = Obj("_StartManager");
        Tex(splash.transform, "splash", "splash", 0, 0, Screen.width, Screen.height);
        splash.AddComponent<_StartManager>();
    }

    static void MsgBox(Transform r)
    {
        var box = Obj("MsgBox", r);
        var b = box.transform;
        Tex(b, "bg_screen", "dim", 0, 0, Screen.width, Screen.height);
        // The message panel is centred across a 1280-wide screen (340 + 300 = 640), with the title
        // strip above it from 460 to 520.
        Tex(b, "bg_msg", "message", 340, 200, 600, 300);
        Tex(b, "bg_title", "title", 340, 460, 600, 60);
        Text(b, "title");
        Text(b, "msg");
        // Only the OK caption is fixed; the no and yes buttons get empty texts for their script to
        // fill. OK is centred at 640, with no to its left and yes to its right.
        Text(Button(b, "button_ok", "ok", 560, 220, 160, 60).transform, "text", "OK", "OK");
        Text(Button(b, "button_0", "no", 400, 220, 160, 60).transform, "text");
        Text(Button(b, "button_1", "yes", 720, 220, 160, 60).transform, "text");
        box.AddComponent<_GUI_MsgBox>();
    }

    static void Shop(Transform r)
    {
        var shop = Obj("SHOP", r);
        var s = shop.transform;
        Button(s, "button_close", "close", 1180, 620, 80, 80);
        string[] tabs = { "1items", "2mostwanted", "3upgrades", "4gift", "5buyMoney" };
        // Tabs start at x 100, 300, 500, 700 and 900; each is 180 wide, leaving gaps of 20.
        for (int i = 0; i < tabs.Length; i++) Button(s, "button_" + tabs[i], "tab_" + tabs[i], 100 + i * 200, 600, 180, 60);

        var items = Panel(s, "1_ITEMS", "ITENS", "ITEMS");
        Item(items, 1, "NITRO (500)", "NITRO (500)", "item_have");
        Item(items, 2, "CONSERTO (2000)", "REPAIR (2000)", "item_have");
        Item(items, 3, "DUPLICADOR DE DINHEIRO", "CASH DOUBLER", "item_price", "icon_money", "icon_checked");
        // This path resolves only because Item names the row ITEM_3 and its text child by the part
        // name item_price.
        items.FindChild("ITEM_3/item_price").guiText.text = "30000";
        Item(items, 4, "MULTIPLICADOR X5 (6000)", "X5 MULTIPLIER (6000)", "item_have");

        var wanted = Panel(s, "2_MOSTWANTED", "MAIS PROCURADOS", "MOST WANTED");
        for (int i = 1; i <= 4; i++)
        {
            // The captions count down: row 1 reads #4 and row 4 reads #1. Every row's price text
            // is set to 20000.
            Item(wanted, i, "MAIS PROCURADO Nº" + (5 - i), "MOST WANTED #" + (5 - i), "icon_money", "icon_checked", "item_price");
            wanted.FindChild("ITEM_" + i + "/item_price").guiText.text = "20000";
        }

        var upgrades = Panel(s, "3_UPGRADES", "MELHORIAS", "UPGRADES");
        Item(upgrades, 1, "NITRO", "NITRO", "bar_value", "item_price", "item_have", "icon_money");
        Item(upgrades, 2, "IMÃ", "MAGNET", "bar_value", "item_price", "item_have", "icon_money");
        Item(upgrades, 3, "MULTIPLICADOR 2X", "2X MULTIPLIER", "bar_value", "item_price", "item_have", "icon_money");
        Item(upgrades, 4, "GASOLINA", "GASOLINE", "bar_value", "item_price", "item_have", "icon_money");

        var gift = Panel(s, "4_GIFT", "PRESENTES", "GIFTS");
        Item(gift, 1, "VISITE O SITE +500", "VISIT THE SITE +500", "icon_checked");
        Item(gift, 2, "CURTA NO FACEBOOK +500", "LIKE ON FACEBOOK +500", "icon_checked");
        Item(gift, 3, "SIGA NO TWITTER +500", "FOLLOW ON TWITTER +500", "icon_checked");
        Item(gift, 4, "INSCREVA-SE NO YOUTUBE +500", "SUBSCRIBE ON YOUTUBE +500", "icon_checked");

        var store = Panel(s, "5_STORE", "LOJA", "STORE");
        string[] coins = { "10000", "40000", "80000", "500000" };
        // Row i takes coins[i - 1], so row 1 is 10000 and row 4 is 500000.
        for (int i = 1; i <= 4; i++) Item(store, i, coins[i - 1] + " MOEDAS", coins[i - 1] + " COINS", "item_price");
        Item(store, 5, "SEM ANÚNCIOS", "NO ADS", "item_price", "icon_checked");
        shop.AddComponent<_GUI_SHOP>();
    }

    static Transform Panel(Transform shop, string name, string pt, string en)
    {
        var panel = Obj(name, shop).transform;
        Text(panel, "title", pt, en);
        return panel;
    }

    /// <summary>An item of a shop panel: its caption, its touch area (seen only when touched) and the
    /// named parts: texts for item_*, icons for the rest.</summary>
    static void Item(Transform panel, int i, string pt, string en, params string[] parts)
    {
        var item = Obj("ITEM_" + i, panel).transform;
        // Rows step down by 90: y is 410 for row 1, 140 for row 4 and 50 for row 5.
        float y = 500 - i * 90;
        Text(item, "item_name", pt, en);
        // The touch area gets an alpha of 0.
        Tex(item, "item_touch", "touch", 200, y, 700, 80).color = new Color(0.5f, 0.5f, 0.5f, 0);
        foreach (var part in parts)
            if (part.StartsWith("item_")) Text(item, part);
            else Tex(item, part, part == "bar_value" ? "bar" : part.Substring(5), 920, y + 20, 40, 40);
    }

    static void Config(Transform r)
    {
        var config = Obj("CONFIG", r);
        var c = config.transform;
        Button(c, "button_close", "close", 1180, 620, 80, 80);
        Text(c, "_appVersion");
        for (int i = 1; i <= 4; i++)
        {
            var item = Obj("ITEM_" + i, c).transform;
            // Rows step down by 100, with y at 420, 320, 220 and 120, each 90 high.
            Tex(item, "item_touch", "touch", 200, 520 - i * 100, 800, 90).color = new Color(0.5f, 0.5f, 0.5f, 0);
            Text(item, "item_name");
            Text(item, "item_desc");
            // Only row 2 gets the invite button. Its y of 330 falls inside that row's span of 320
            // to 410.
            if (i != 2) continue;
            Tex(item, "item_fb_button", "facebook", 1020, 330, 120, 60);
            Text(item, "item_fb_btext", "CONVIDAR", "INVITE");
        }
        config.AddComponent<_GUI_CONFIG>();
    }

    // ------------------------------------------------------------------ _home

    static void Home()
    {
        var home = Obj("GUI_HOME");
        var h = home.transform;
        Text(h, "_appVersion");
        var gui = home.AddComponent<_GUI_HOME>();
        // The home buttons are set on the script's fields directly, not found by name.
        gui.GUI_button_Exit = Button(h, "button_exit", "exit", 40, 40, 120, 60);
        gui.GUI_button_Shop = Button(h, "button_shop", "shop", 440, 120, 180, 80);
        gui.GUI_button_Play = Button(h, "button_play", "play", 660, 120, 180, 80);

        var ad = Obj("AdBox");
        ad.AddComponent<Animation>();
        Inactive(Button(ad.transform, "close", "close", 960, 560, 60, 60).gameObject);
        // The close button and the ad texture start inactive; the ad is built with null art, so
        // Tex gives it no texture.
        Inactive(Tex(ad.transform, "ad", null, 340, 160, 600, 400).gameObject);
        ad.AddComponent<_GUI_AdBox>();

        var camera = Obj("Main Camera", null, 0, 5, 0, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<camera_HOME>();
    }

    // ------------------------------------------------------------------ _carshop

    static void CarShop()
    {
        var camera = Obj("Main Camera", null, 0, 3, 0, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<Animation>();

        var window = Obj("GUI_CARSHOP");
        var s = window.transform;
        var left = Obj("buttonsLeft", s).transform;
        Button(left, "button_Home", "home", 20, 620, 80, 80);
        Button(left, "button_Achievements", "achievements", 20, 520, 80, 80);
        var down = Obj("buttonsDown", s).transform;
        Button(down, "button_paint", "paint", 340, 20, 180, 80);
        Button(down, "button_shop", "shop", 550, 20, 180, 80);
        Button(down, "button_play", "play", 760, 20, 180, 80);
        var colors = Obj("COLORS", s);
        colors.AddComponent<Animation>();
        Button(colors.transform, "button_close", "close", 1180, 620, 80, 80);
        // There are eight colour buttons, one per colour in each palette. They sit at x 290 to
        // 920, 80 wide with gaps of 10, and have no art.
        for (int i = 1; i <= 8; i++) Button(colors.transform, "color" + i, null, 200 + i * 90, 140, 80, 80);
        Text(s, "txt_CAR_NAME");
        Text(s, "txt_CAR_NAME_shadow");
        Text(s, "txt_CAR_MULTIPLIER");
        Text(s, "txt_CAR_MULTIPLIER_shadow");
        Text(Button(s, "button_buy", "buy", 1000, 200, 160, 80).transform, "price");

        var gui = window.AddComponent<_GUI_carSHOP>();
        gui._CAMERA = camera.transform;
        gui._car1 = ShowroomCar(1);
        gui._car2 = ShowroomCar(2);
        gui._car3 = ShowroomCar(3);
    }

    static Transform ShowroomCar(int i)
    {
        // Showroom cars stand at x 2 and z 4, 13 and 22, shown by the letters 1, 2 and 3.
        var car = Obj("car" + i, null, 2, 0, 4 + 9 * (i - 1));
        Show(car, (char)('0' + i));
        return car.transform;
    }

    // ------------------------------------------------------------------ _game and _tutorial

    static void Game()
    {
        MainPanel();
        var timers = Obj("GUI_TimerPanels");
        timers.AddComponent<_GUI_TimerPanels>();
        for (int i = 1; i <= 3; i++)
        {
            // Each timer panel is tagged with its own name. Bars sit at y 500, 440 and 380, with
            // each icon 10 lower.
            var panel = Obj("Panel_PowerUpTimer_" + i, timers.transform, tag: "Panel_PowerUpTimer_" + i);
            Tex(panel.transform, "bar", null, 100, 560 - i * 60, 150, 20);
            Tex(panel.transform, "icon", null, 40, 550 - i * 60, 40, 40);
            Text(panel.transform, "n");
            panel.AddComponent<Animation>();
            Fill(panel.AddComponent<_GUI_Panel_PowerUpTimer>());
        }
        var busted = Obj("GUI_BustedTimer");
        Tex(busted.transform, "bar", "busted_bar", 570, 500, 140, 20);
        busted.AddComponent<Animation>();
        busted.AddComponent<_GUI_BustedTimer>();
        var extra = Obj("GUI_ExtraPoints");
        Text(extra.transform, "extra_points").gameObject.AddComponent<Animation>();
        extra.AddComponent<_GUI_ExtraPoints>();
        PauseWindow();
        GameOverWindow();
        DebugOverlays();

        var camera = Obj("Main Camera", null, 2, 10, -200, "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CarCamera>();
        // Generate runs 80 ahead of the player and KillAll 25 behind it; both are 30 wide and 10
        // deep.
        Follower("Generate", 80, 10);
        Follower("KillAll", -25, 10);
        var magnet = Obj("carMagnet", tag: "carMagnet");
        Box(magnet, 24, 10, 30, true);
        magnet.AddComponent<Rigidbody>();
        Show(magnet, 'm');
        // The magnet trigger is 24 wide and 30 deep, and it gets a Rigidbody and z_add 10.
        magnet.AddComponent<CarMagnet>().z_add = 10;
        var speed = Obj("SpeedParticle");
        speed.AddComponent<ParticleEmitter>();
        speed.AddComponent<SpeedParticle>();
        Obj("_CurveManager").AddComponent<_CurveManager>().Mats = new[] { new Material("road"), new Material("buildings") };
        // The first section, A_248, is placed at the origin through Resources.Load, so
        // Prefabs.Register must already have run when this scene is built.
        Object.Instantiate(Resources.Load("Levels/A_248"), Vector3.zero, Quaternion.identity);
        // The player spawner stands at x 2, the same x as the camera, and 0.1 above the ground.
        Obj("generate_PLAYER", null, 2, 0.1f, 0).AddComponent<generate_PLAYER>();
    }

    /// <summary>A trigger that runs along with the player, z ahead (or behind); a dummy, hidden unless showDummys.</summary>
    static void Follower(string tag, float z, float depth)
    {
        // The object's name and tag are the same. z_add keeps the same offset that it starts at.
        var g = Obj(tag, null, 0, 0, z, tag);
        Box(g, 30, 10, depth, true);
        g.AddComponent<Rigidbody>();
        var follow = g.AddComponent<FollowPlayer>();
        follow.z_add = z;
        follow.block_x = true;
        // This Renderer gets no letter, unlike those added by Show.
        g.AddComponent<Renderer>();
        g.AddComponent<ObjectInvisible>();
    }

    static void MainPanel()
    {
        var panel = Obj("GUI_MainPanel");
        var p = panel.transform;
        Button(p, "GUI_ButtonPause", "pause", 20, 640, 60, 60);
        Tex(p, "GUI_panel_bg1", "panel_left", 1000, 640, 20, 70);
        Tex(p, "GUI_panel_bg2", "panel", 1020, 640, 16, 70);
        Tex(p, "GUI_panel_bg3", "panel_right", 1240, 640, 20, 70);
        Text(p, "GUI_txt_Distance");
        Text(p, "GUI_txt_Money");
        Tex(p, "GUI_Gasoline", "fuel", 1240, 300, 20, 15);
        Tex(p, "GUI_Reserva", "reserve", 1180, 300, 40, 40);
        // The needle art is a 16 by 120 texture.
        panel.AddComponent<_GUI_MainPanel>().GUI_Needle_Texture = Art("needle", 16, 120);
    }

    static void PauseWindow()
    {
        var pause = Obj("GUI_Pause");
        var p = pause.transform;
        Text(p, "title", "PAUSADO", "PAUSED");
        Button(p, "button_home", "home", 440, 300, 180, 80);
        Button(p, "button_resume", "resume", 660, 300, 180, 80);
        Tex(p, "numbers", null, 590, 420, 100, 100);
        var gui = pause.AddComponent<_GUI_Pause>();
        // Textures named 1, 2 and 3 fill the script's fields; the numbers texture itself starts
        // with no art.
        gui._n1 = Art("1");
        gui._n2 = Art("2");
        gui._n3 = Art("3");
    }

    static void GameOverWindow()
    {
        var window = Obj("GUI_GameOver");
        var w = window.transform;
        var gui = window.AddComponent<_GUI_GameOver>();
        gui.GUI_busted = Tex(w, "busted", "busted", 340, 520, 600, 150);
        gui._busted_BR = Art("busted_pt");
        gui.GUI_txt_SCORE = Text(w, "txt_SCORE", "PONTOS", "SCORE");
        gui.GUI_txt_SCORE_VALUE = Text(w, "txt_SCORE_VALUE");
        // The caption keeps fixed text, and the script's field gets the empty value text nested
        // under it; the same pattern repeats for extra points, money and high score.
        gui.GUI_txt_Distance_VALUE = Text(Text(w, "txt_Distance", "DISTÂNCIA", "DISTANCE").transform, "value");
        gui.GUI_txt_Extra_VALUE = Text(Text(w, "txt_Extra", "PONTOS EXTRAS", "EXTRA POINTS").transform, "value");
        gui.GUI_txt_Money_VALUE = Text(Text(w, "txt_Money", "DINHEIRO", "MONEY").transform, "value");
        gui.GUI_txt_Bail = Text(w, "txt_Bail", "FIANÇA", "BAIL");
        gui.GUI_txt_Bail_VALUE = Text(w, "txt_Bail_VALUE");
        gui.GUI_txt_HighScore_VALUE = Text(Text(w, "txt_HighScore", "RECORDE", "HIGH SCORE").transform, "value");
        var highScore = Text(w, "NewHighScore", "NOVO RECORDE!", "NEW HIGH SCORE!").transform;
        gui.GUI_NewHighScore = highScore;
        // Both the new high score value and its shadow hang under the NEW HIGH SCORE caption.
        gui.GUI_NewHighScore_VALUE = Text(highScore, "value");
        gui.GUI_NewHighScore_VALUE_shadow = Text(highScore, "shadow");
        var buttons = Obj("buttons", w);
        buttons.AddComponent<Animation>();
        gui.GUI_buttons = buttons.transform;
        // The three end buttons sit under the animated buttons group, which the script also holds
        // as GUI_buttons.
        gui.GUI_button_Home = Button(buttons.transform, "button_home", "home", 340, 40, 180, 80);
        gui.GUI_button_Shop = Button(buttons.transform, "button_shop", "shop", 550, 40, 180, 80);
        gui.GUI_button_Play = Button(buttons.transform, "button_play", "play", 760, 40, 180, 80);
    }

    static void DebugOverlays()
    {
        var stats = Obj("_Estatistic");
        var estatistic = stats.AddComponent<_Estatistic>();
        estatistic.GUI_FPS = Text(stats.transform, "fps");
        estatistic.GUI_FPS_AVG = Text(stats.transform, "avg");
        var print = Obj("_DebugPrint");
        // The four debug texts are named _GUI_VAR1 to _GUI_VAR4.
        for (int i = 1; i <= 4; i++) Text(print.transform, "_GUI_VAR" + i);
        print.AddComponent<_DebugPrint>();
        Obj("TouchScreen_Keyboard").AddComponent<TouchScreen_Keyboard>();
    }

    static void Tutorial()
    {
        var tutorial = Obj("_TutorialManager");
        var t = tutorial.transform;
        // Inactive returns the object it was given, so the message box gets its Animation while
        // already inactive.
        Inactive(Text(t, "msgbox").gameObject).AddComponent<Animation>();
        foreach (var gesture in new[] { "gesture_Dodge", "gesture_SwipeDown", "gesture_SwipeDownHold", "gesture_SwipeUp" })
            Inactive(Tex(t, gesture, gesture.Substring(8), 540, 200, 200, 200).gameObject);
        Inactive(Text(t, "text_tutorial", "TUTORIAL", "TUTORIAL").gameObject);
        Inactive(Text(t, "text_getReady").gameObject);
        // These objects are added on top of everything Game built, because the tutorial builder
        // runs Game first.
        tutorial.AddComponent<_TutorialManager>();
    }
}
