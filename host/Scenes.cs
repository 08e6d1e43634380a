/*
 * Builds every scene's objects in code rather than from scene files, and registers the builders
 * and the prefab factories with Engine by name. Register is the entry point: it hands Engine one
 * builder per scene name and one factory per prefab path, and none of them runs until that scene
 * or prefab is asked for. Each scene builder starts with Common, which makes the objects all four
 * scenes share and gives back the Canvas, and then wires its own panels through helpers that make,
 * hide, tag, bind and link objects. Several helpers look up objects that an earlier step created,
 * such as "LuckyWheelPopUp", "LuckyWheelTutorial" and "AskForLivesDialog". The order of calls
 * inside each builder therefore matters, and Link sets script fields by name, so a renamed field
 * breaks it at run time.
 */
using System;
using InitScriptName;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// What each scene holds, as Unity's scene files would: the objects the scripts look up, named and
/// nested as they look them up, with the game's scripts on them and the links between them. Art is a
/// blank placeholder.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Orthographic size is half the visible height in world units, so the view spans 12.8 units
    /// from y -6.4 to 6.4 around the camera. The borders and pots in Game are placed against that
    /// range.
    /// </summary>
    public const float CameraSize = 6.4f;

    public static void Register()
    {
        LayerMask.NameToLayer("Ball");
        // The builders are passed as method groups and are not called here, so each scene's
        // objects are made only when SceneManager loads that name, and again on every later load
        // of it.
        Engine.RegisterScene("menu", Menu);
        Engine.RegisterScene("map", Map);
        Engine.RegisterScene("game", Game);
        Engine.RegisterScene("mapReward", RewardMap);
        Engine.RegisterPrefab("Prefabs/ball", BallPrefab);
        // Each hint name becomes a "Prefabs/" path. The lambda captures the foreach variable,
        // which C# gives a fresh copy on each pass, so each factory builds its own name and not
        // the last one in the list.
        foreach (string hint in new string[] { "IvyBoostTutorial", "lavaBoostTutorial", "rocketBoostTutorial", "BombBoostTutorial", "BombBoostTutorial2", "BombBoostTutorial3" })
        {
            Engine.RegisterPrefab("Prefabs/" + hint, () =>
            {
                // The root has no parent and no components. The Animator sits on the "Image" child
                // and the Text on the "Text" child, so scripts have to reach them through the
                // children.
                GameObject prefab = Make(hint, null);
                Make("Image", prefab, typeof(Animator));
                Make("Text", prefab, typeof(Text));
                return prefab;
            });
        }
        // The move pickups: each flies from the ball hit to the moves and changes them.
        foreach (string pickup in new string[] { "TargetBalls", "TargetExtra1Ball", "TargetExtra2Ball", "TargetDetract1Ball", "TargetDetract2Ball", "TargetDetract3Ball" })
        {
            // As with the hints, each factory captures its own pickup name from the foreach. Each
            // prefab is a bare root plus a child with the same name that carries SmoothMove2.
            Engine.RegisterPrefab("Prefabs/" + pickup, () =>
            {
                GameObject prefab = Make(pickup, null);
                Make(pickup, prefab, typeof(SmoothMove2));
                return prefab;
            });
        }
    }

    // ---- helpers ----

    public static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        // Passing false to SetParent keeps the child's local position, rotation and scale at their
        // defaults relative to the parent, so children sit on the parent's origin. With a null
        // parent the object stays at the scene root.
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
        }
        // Components are added in the order given, so when one component needs another on the same
        // object, list the needed one first, as Button does with Image. An empty list makes a bare
        // object.
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    /// <summary>An object shown later by the scripts.</summary>
    public static GameObject Hidden(string name, GameObject parent, params Type[] components)
    {
        // The object is made active, with all its components, and only then deactivated. Children
        // added to it later still exist, but stay hidden until a script activates this object.
        GameObject go = Make(name, parent, components);
        go.SetActive(false);
        return go;
    }

    /// <summary>A popup under the Canvas: hidden, tagged "UI".</summary>
    public static GameObject Panel(GameObject canvas, string name, params Type[] components)
    {
        // The "UI" tag together with activeSelf is what Program.Print uses to list a Canvas child
        // as an open panel. Every panel starts hidden, so a panel shows up in that list only after
        // a script opens it.
        GameObject go = Make(name, canvas, components);
        go.tag = "UI";
        go.SetActive(false);
        return go;
    }

    public static Button Button(GameObject parent, string name, UnityAction onClick)
    {
        // The Image is added before the Button on the same object. The click listener is attached
        // once, so each call gives one handler per button.
        Button button = Make(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    public static Text Label(GameObject parent, string name)
    {
        return Make(name, parent, typeof(Text)).GetComponent<Text>();
    }

    /// <summary>Sets a script's serialized field, private ones too, as the scene file would.</summary>
    public static void Link(Component component, string field, object value)
    {
        // GetField looks on the runtime type, including base-class fields that are public, but not
        // private fields declared in a base class. A name that is not found makes GetField return
        // null, so SetValue then throws. A value whose type the field cannot hold makes SetValue
        // throw an ArgumentException.
        component.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(component, value);
    }

    /// <summary>
    /// Makes the objects that all four scenes share and gives back the InitScript object. The
    /// Canvas comes back through the out parameter, and every caller uses that one. The three
    /// hidden panels made here are found by name later, for example "LuckyWheelPopUp" in Chests.
    /// </summary>
    static GameObject Common(out GameObject canvas)
    {
        Make("SoundBase", null, typeof(SoundBase));
        GameObject localization = Make("LeanLocalization", null, typeof(Lean.LeanLocalization));
        // One loader per language sits under LeanLocalization, each with its language name and the
        // text asset under "Languages/". The "as" cast leaves Source null when the loaded asset is
        // missing or is not a TextAsset.
        foreach (string language in new string[] { "English", "Turkish" })
        {
            Lean.LeanLocalizationLoader loader = Make(language, localization, typeof(Lean.LeanLocalizationLoader)).GetComponent<Lean.LeanLocalizationLoader>();
            loader.SourceLanguage = language;
            loader.Source = Resources.Load("Languages/" + language) as TextAsset;
        }
        canvas = Make("Canvas", null, typeof(Canvas));
        Panel(canvas, "Loading");
        Panel(canvas, "LuckyWheelPopUp");
        Panel(canvas, "BoostTutorial");
        // Two timer labels carry LIFESAddUnlimited: one under Lifes, and one nested under
        // LifesUnlimited/Image. The LifesUnlimited container is hidden only after its children are
        // made, so it shows the unlimited timer once a script activates it.
        Make("LifesTimer", Make("Lifes", canvas), typeof(Text), typeof(LIFESAddUnlimited));
        GameObject unlimited = Make("LifesUnlimited", canvas);
        Make("LifesTimerUnlimited", Make("Image", unlimited), typeof(Text), typeof(LIFESAddUnlimited));
        unlimited.SetActive(false);
        Make("FBLoginDeneme", null, typeof(FBLoginDeneme));
        Make("AutoNotification", null, typeof(AutoNotification));
        Make("LevelManager", null, typeof(LevelManager));
        // InitScript is the last shared object made. The return value is ignored by every builder
        // shown, which reach InitScript through its static members instead.
        return Make("InitScript", null, typeof(InitScript));
    }

    // ---- scenes ----

    static void Menu()
    {
        GameObject canvas;
        Common(out canvas);
        MainCamera();
        AdmostStart ads = Make("AdmostStart", null, typeof(AdmostStart)).GetComponent<AdmostStart>();
        // Two ad rules on AdmostStart: one keyed on a win with everyLevel 2, and one keyed on game
        // over with everyLevel 1, both interstitial.
        ads.adEvents.Add(new AdEvents { gameEvent = GameState.Win, adType = AdType.Interstitial, everyLevel = 2 });
        ads.adEvents.Add(new AdEvents { gameEvent = GameState.GameOver, adType = AdType.Interstitial, everyLevel = 1 });
        Make("Purchaser", null, typeof(Purchaser));
        Make("Music", null, typeof(AudioSource), typeof(MusicPlay));
        AnimationManager menu = Make("MainMenu", canvas, typeof(AnimationManager)).GetComponent<AnimationManager>();
        GDPR gdpr = Make("GDPR", null, typeof(GDPR)).GetComponent<GDPR>();
        // GDPR gets the ad object, the Play button and the social button, and holds them itself.
        // The Play button lives under MainMenu and calls its AnimationManager's GoToMap.
        gdpr.Admost = ads.gameObject;
        gdpr.PlayBtn = Button(menu.gameObject, "Play", menu.GoToMap).gameObject;
        gdpr.FacebookButton = Make("FaceBook", menu.gameObject);
        gdpr.GDPRpop = Panel(canvas, "GDPR");
        Placeholders(Make("InOutManager", null, typeof(InOutManager)).GetComponent<InOutManager>());
        // The back key's exit dialog, with its rewarded ad.
        Make("neversleep", null, typeof(neversleep));
        // Two neversleep components exist: a bare one at the root, and a second on the Exit panel.
        // The Reward, Close and Quit buttons all bind to the second one, the component on the
        // panel they sit in.
        GameObject exit = Panel(canvas, "Exit", typeof(neversleep));
        neversleep exitDialog = exit.GetComponent<neversleep>();
        GameObject exitImage = Make("Image", exit);
        Button(exitImage, "Reward", exitDialog.ShowRewarded);
        // RewardOff is a plain sibling of the Reward button under the dialog's Image, with no
        // script or handler of its own.
        Make("RewardOff", exitImage);
        Button(exitImage, "Close", exitDialog.Close);
        Button(exitImage, "Quit", exitDialog.CloseApp);
        Panel(canvas, "tutofacebok");
        // The consent buttons are added after the panel already exists, and are bound to the same
        // GDPR component that holds the panel in GDPRpop.
        Button(gdpr.GDPRpop, "Accept", gdpr.AcceptConditions);
        Button(gdpr.GDPRpop, "Privacy", gdpr.Privacy);
        Button(gdpr.GDPRpop, "Terms", gdpr.Terms);
    }

    static GameObject MainCamera()
    {
        GameObject camera = Make("Main Camera", null, typeof(Camera));
        // The "MainCamera" tag is what lets Camera.main find this camera. Program.Screen relies on
        // Camera.main to turn world points into screen points, and falls back to the raw point
        // when no camera is found.
        camera.tag = "MainCamera";
        // The camera sits at z -10, so objects at z 0 lie in front of it. Its x and y stay at 0,
        // which makes world and view centre the same in every scene.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.GetComponent<Camera>().orthographicSize = CameraSize;
        return camera;
    }

    static void Map()
    {
        GameObject canvas;
        Common(out canvas);
        MainCamera();
        Make("TestPanel", null, typeof(Assets.Plugins.SmartLevelsMap.Scripts.TestLevelGUIReward));
        Make("LikeButton", null, typeof(LikeButton));
        Make("LikeButtonIns", null, typeof(LikeButtonIns));
        Make("LikeButtonTwitter", null, typeof(LikeButtonTwitter));
        // MenuPlay gets its AnimationManager at creation. PreLevelBoosters then adds
        // MenuPlayBoosters to the same object and looks up that AnimationManager again for the
        // Next button.
        GameObject menuPlay = Panel(canvas, "MenuPlay", typeof(AnimationManager));
        AnimationManager menu = menuPlay.GetComponent<AnimationManager>();
        Button(menuPlay, "Play", menu.PlayLevel);
        Button(menuPlay, "Close", menu.CloseMenu);
        PreLevelBoosters(menuPlay);
        // This InOutManager is filled later: Chests runs Placeholders on it first, and LiveShop
        // sets twolife and fivelife afterwards, replacing whatever the placeholders put there.
        InOutManager inOut = Make("InOutManager", null, typeof(InOutManager)).GetComponent<InOutManager>();
        RewardEvent(canvas);
        FacebookMessagesHud hud = Make("FacebookMessages", canvas, typeof(FacebookMessagesHud)).GetComponent<FacebookMessagesHud>();
        // The HUD's fields are private, so they are set through Link by their exact names. The
        // messages dialog is built here, before LiveShop builds the ask-for-lives dialog, which is
        // linked near the end.
        Link(hud, "_messageCountText", Label(hud.gameObject, "Count"));
        Link(hud, "_notificationBreadCrumb", Make("BreadCrumb", hud.gameObject));
        Link(hud, "_messagesDialog", LifeRequestDialog<MessagesDialog>(canvas, "MessagesDialog", "Accept", dialog => dialog.OnAcceptClicked));
        Button(hud.gameObject, "Open", hud.OnFacebookMessagesButtonClicked);
        Settings(canvas);
        PlayerAvatar avatar = Make("PlayerAvatar", canvas, typeof(PlayerAvatar)).GetComponent<PlayerAvatar>();
        avatar.imageRooster = Make("Rooster", avatar.gameObject);
        avatar.imageAvatar = Make("Avatar", avatar.gameObject);
        avatar.image = Make("Picture", avatar.imageAvatar, typeof(Image)).GetComponent<Image>();
        DailyReward(canvas);
        GameObject crowns = Make("CrownGameButton", canvas);
        Make("Timer", crowns, typeof(Text), typeof(CrownTimer));
        GameObject crownBar = Make("CrownStatusBar", crowns);
        crownBar.SetActive(false);
        // The CrownStatusBar is added to the bar after the bar is hidden, and its timer is found
        // by name. That works because "Timer" was made under CrownGameButton two lines earlier.
        crownBar.AddComponent<CrownStatusBar>().timer = crowns.transform.Find("Timer").gameObject;
        // LuckyWheelTutorial has to exist before Chests runs, because Chests finds it under the
        // Canvas by name.
        LuckyWheelTutorial wheelTutorial = Panel(canvas, "LuckyWheelTutorial", typeof(LuckyWheelTutorial)).GetComponent<LuckyWheelTutorial>();
        Button(wheelTutorial.gameObject, "Close", wheelTutorial.Close);
        Button(wheelTutorial.gameObject, "Open", wheelTutorial.OpenLuckyWheel);
        GameObject rate = Panel(canvas, "Rate", typeof(RateCloseSystem));
        // The Close button both hides the Rate panel and is handed to RateCloseSystem as closeBtn.
        // The RateButton on the Canvas shows the panel again.
        rate.GetComponent<RateCloseSystem>().closeBtn = Button(rate, "Close", () => rate.SetActive(false)).gameObject;
        Button(canvas, "RateButton", () => rate.SetActive(true));
        LevelCrossPromo promo = Make("CrossPromo", null, typeof(LevelCrossPromo)).GetComponent<LevelCrossPromo>();
        promo.popupComingSoon = Panel(canvas, "ComingSoon");
        // LateOpenCross sits inside the hidden ComingSoon popup and holds a second hidden object,
        // CrossPromoOffer, which lives directly on the Canvas.
        Make("LateOpenCross", promo.popupComingSoon, typeof(LateOpenCross)).GetComponent<LateOpenCross>().CrossPromo = Hidden("CrossPromoOffer", canvas);
        // Chests needs the InOutManager and the "LuckyWheelPopUp" and "LuckyWheelTutorial" objects
        // already under the Canvas, and both exist by this point.
        Chests(canvas, inOut);
        Hidden("CrossPromoButton", canvas);
        // The map's wheel button is built and then hidden at once. When clicked, it only shows the
        // wheel tutorial panel.
        Button(canvas, "LuckyWheelMapButton", () => wheelTutorial.gameObject.SetActive(true)).gameObject.SetActive(false);
        Make("mapCanvasManager", null, typeof(mapCanvasManager)).GetComponent<mapCanvasManager>().CampaignButton = Make("CampaignButton", canvas);
        // The new levels: the popup of a batch that opens, with the stars won of those open, and the
        // time to the next batch.
        NewLevels newLevels = Panel(canvas, "NewLevels", typeof(NewLevels)).GetComponent<NewLevels>();
        // NewLevels gets two labels and two transforms as plain children of its panel. The panel's
        // Close button just deactivates it.
        newLevels.TotalStarCount = Label(newLevels.gameObject, "TotalStarCount");
        newLevels.CompleteLevels = Label(newLevels.gameObject, "CompleteLevels");
        newLevels.TotalStarObj = Make("TotalStar", newLevels.gameObject).transform;
        newLevels.star = Make("Star", newLevels.gameObject).transform;
        Button(newLevels.gameObject, "Close", () => newLevels.gameObject.SetActive(false));
        // LevelUnlockManager's newLevels field holds the Text of the NewLevelsTimer label on the
        // Canvas, not the NewLevels panel built just above.
        Make("LevelUnlockManager", null, typeof(LevelUnlockManager)).GetComponent<LevelUnlockManager>().newLevels = Make("NewLevelsTimer", canvas, typeof(Text), typeof(NewLevelsTimer)).GetComponent<Text>();
        // The social links sit at the map's top, 271 above its start.
        LevelMarkers(40).Height = 280f;
        // Last, as they open over the panels above: the offers, the life shop and its dialog, the gem shop.
        Purchaser purchaser = Make("Purchaser", null, typeof(Purchaser)).GetComponent<Purchaser>();
        Offers(canvas, purchaser);
        LiveShop(canvas, inOut);
        // The find works only because LiveShop has just built "AskForLivesDialog" under the
        // Canvas. Moving this line above LiveShop makes Find return null, and the GetComponent
        // call then throws.
        Link(hud, "_askForLivesDialog", canvas.transform.Find("AskForLivesDialog").GetComponent<AskForLivesDialog>());
        Shop(canvas, purchaser);
        // GemsShop is looked up at click time, not when the button is built. The lookup needs the
        // panel that Shop made on the line above, and nothing else makes one.
        Button(canvas, "GemsButton", () => canvas.transform.Find("GemsShop").gameObject.SetActive(true));
    }

    static void Game()
    {
        GameObject canvas;
        Common(out canvas);
        // picker starts as null but is captured by the Retry lambdas below. They read the variable
        // when clicked, so they see the panel assigned after the loop.
        GameObject picker = null;
        // Each of the three end menus gets a Map button and hidden Lifes and LifesUnlimited
        // objects. The loop then adds only what its own name calls for.
        foreach (string name in new string[] { "MenuComplete", "MenuPreGameOver", "MenuGameOver" })
        {
            GameObject panel = Panel(canvas, name, typeof(AnimationManager));
            AnimationManager menu = panel.GetComponent<AnimationManager>();
            Button(panel, "Map", menu.GoToMap);
            Hidden("Lifes", panel);
            Hidden("LifesUnlimited", panel);
            if (name == "MenuComplete")
            {
                Button(panel, "Next", menu.NextLevel);
                // The leaderboard row of the complete menu: score and name labels, and an icon
                // Image, all children of Leadboardoffline.
                leadboardoffline score = Make("Leadboardoffline", panel, typeof(leadboardoffline)).GetComponent<leadboardoffline>();
                score.score = Label(score.gameObject, "Score");
                score.playerName = Label(score.gameObject, "Name");
                score.icon = Make("Icon", score.gameObject, typeof(Image)).GetComponent<Image>();
                // menucomptuto sits on an "Anim" child and is given the complete-menu panel it
                // belongs to.
                Make("Anim", panel, typeof(menucomptuto)).GetComponent<menucomptuto>().MenuComplete = panel;
            }
            else
            {
                // Both lost-level menus retry by opening the game-over booster picker, not by
                // reloading the level directly.
                Button(panel, "Retry", () => picker.SetActive(true));
            }
            if (name == "MenuPreGameOver")
            {
                // Only the pre-game-over menu gets a rewarded-video button, which calls
                // ShowRewardedVideo with 5. The life shop calls the same method with 6.
                Button(panel, "RewardedVideo", () => menu.ShowRewardedVideo(5));
            }
        }
        // The booster picker opens over the lost level's menus.
        picker = GameOverPicker(canvas);
        foreach (string name in new string[] { "OutOfMoves", "LevelCleared" })
        {
            // These two panels have no script and no buttons. They show up in Program.Print's
            // panel list only when a script activates them.
            Panel(canvas, name);
        }
        LevelSettings(canvas);
        Tutorial(canvas);
        // The rewarded dynamite is offered at the level's start, over the level's tutorial.
        GameObject preTutorial = Make("PreTutorial", canvas);
        GameObject dynamite = Make("Dynamite", preTutorial);
        Button(preTutorial, "Close", () => preTutorial.SetActive(false));

        Lamps(canvas);
        InOutManager inOut = Make("InOutManager", null, typeof(InOutManager)).GetComponent<InOutManager>();
        // Boosts and LiveShop set their InOutManager fields before Placeholders runs. Placeholders
        // fills only fields that are still null, so those real objects are kept.
        Boosts(canvas, inOut);
        LiveShop(canvas, inOut);
        Shop(canvas, Make("Purchaser", null, typeof(Purchaser)).GetComponent<Purchaser>());
        Placeholders(inOut);

        GameObject cameraObject = MainCamera();
        // mainscript goes on the camera object. The Change button below, and the slot fields set
        // later, hang off this same component.
        cameraObject.AddComponent<mainscript>();
        Make("TestPanel", null, typeof(Assets.Plugins.SmartLevelsMap.Scripts.TestLevelGUIReward));
        QuitMenu(canvas);
        Button(cameraObject, "Change", cameraObject.GetComponent<mainscript>().ChangeBall);

        GameObject meshes = Make("-Meshes", null);
        // One "-Ball" object carries RewardedBoost and the three crown boost scripts. creatorBall
        // and every slot share it through their Balls fields.
        GameObject balls = Make("-Ball", meshes, typeof(RewardedBoost), typeof(CrownBoostIvy), typeof(CrownBoostLava), typeof(CrownBoostRocket));
        // The dynamite offer's Watch button is bound to RewardedBoost on "-Ball", which is made
        // only a few lines above. That is why the button is attached here and not where
        // PreTutorial is built.
        Button(dynamite, "Watch", balls.GetComponent<RewardedBoost>().RewardedShow);
        creatorBall creator = Make("creatorBall", null, typeof(creatorBall)).GetComponent<creatorBall>();
        // The ball comes through Resources.Load from the "Prefabs/ball" path that Register mapped
        // to BallPrefab.
        creator.ball = Resources.Load<GameObject>("Prefabs/ball");
        creator.Meshes = meshes;
        creator.Balls = balls;

        GameObject line = Make("Line", null, typeof(LineRenderer), typeof(DrawLine));
        // Catapult gets the Line object, which carries both the LineRenderer and DrawLine.
        Make("Catapult", null, typeof(Catapult)).GetComponent<Catapult>().Line = line;
        // Three Grid slots: the catapult at (0, -3.8), and the two waiting balls lower left at x
        // -1.5 and -2.4 on y -4.3. Only the first slot gets a "circle" child.
        Grid catapult = Slot("boxCatapult", new Vector3(0f, -3.8f, 0f));
        Grid second = Slot("boxSecond", new Vector3(-1.5f, -4.3f, 0f));
        Grid first = Slot("boxFirst", new Vector3(-2.4f, -4.3f, 0f));
        first.circle = Make("circle", first.gameObject);
        // Each slot, the catapult included, shares the same Balls object and holds the same
        // references to the second and first slots.
        foreach (Grid slot in new Grid[] { catapult, second, first })
        {
            slot.Balls = balls;
            slot.boxSecond = second.gameObject;
            slot.boxFirst = first.gameObject;
        }
        mainscript main = cameraObject.GetComponent<mainscript>();
        // Program.Print reads the Grid on boxCatapult, and its Busy object, to report the loaded
        // ball, so boxCatapult has to keep pointing at the slot that has a Grid.
        main.boxCatapult = catapult.gameObject;
        main.boxSecond = second.gameObject;
        main.boxFirst = first.gameObject;

        // The top border sits at y 5.1, inside the top of the view, which ends at 6.4. The
        // fall-out border sits at -7.5, below the bottom edge at -6.4, so a ball reaches it only
        // after it has left the view.
        Border("TopBorder", new Vector3(0f, 5.1f, 0f), new Vector2(8f, 0.3f));
        Border("FallOutBallBorder", new Vector3(0f, -7.5f, 0f), new Vector2(8f, 0.3f));
        // The side walls sit at x ±3.6, 0.2 wide and 12 tall. Only these two carry GameBorder. All
        // borders are triggers, because Border sets isTrigger.
        Border("LeftBorder", new Vector3(-3.6f, 0f, 0f), new Vector2(0.2f, 12f)).AddComponent<GameBorder>();
        Border("RightBorder", new Vector3(3.6f, 0f, 0f), new Vector2(0.2f, 12f)).AddComponent<GameBorder>();
        for (int i = 0; i < 3; i++)
        {
            // The pots sit at x = -2.4 + i·2.4, which gives -2.4, 0 and 2.4, each 2.4 wide at y
            // -6.2. Together they span -3.6 to 3.6, edge to edge, matching the side walls' x.
            GameObject pot = Border("Pot" + (i + 1), new Vector3(-2.4f + i * 2.4f, -6.2f, 0f), new Vector2(2.4f, 0.6f));
            pot.AddComponent<Pot>().label = Label(pot, "Label");
        }
    }

    /// <summary>
    /// The rocket, ivy and lava boosters of a picker (the play menu's or the game-over one), as it
    /// finds them before it unlocks them: each hidden behind its lock, with its check, plus and
    /// count, and its popup that sells it for gems (and gives it free when the picker has a free
    /// one).
    /// </summary>
    static void BoosterSlots(MonoBehaviour picker, UnityAction[] opens, UnityAction buy, UnityAction close, UnityAction free)
    {
        // The slots are six parallel rows of three columns. Row k is button, lock, check, plus,
        // count or popup, and column i is Rocket, Ivy or Lava. Row k must line up with fields[k]
        // below, and opens needs at least three entries.
        GameObject panel = picker.gameObject;
        string[] names = { "Rocket", "Ivy", "Lava" };
        GameObject[][] slots = new GameObject[6][];
        for (int k = 0; k < 6; k++)
        {
            slots[k] = new GameObject[3];
        }
        for (int i = 0; i < 3; i++)
        {
            GameObject boost = slots[0][i] = Button(panel, names[i], opens[i]).gameObject;
            // The lock is a sibling under the picker, not a child of the booster button. It stays
            // active while the button is hidden.
            slots[1][i] = Make(names[i] + "Lock", panel);
            slots[2][i] = Hidden("Check", boost);
            slots[3][i] = Make("Plus", boost);
            slots[4][i] = Make("Count", boost, typeof(Text));
            GameObject pop = slots[5][i] = Hidden("Buy" + names[i], panel);
            // All three popups share the same buy and close handlers, so the picker script has to
            // tell for itself which booster's popup is open.
            Button(pop, "Sell", buy);
            Button(pop, "Close", close);
            if (free != null)
            {
                // The Free button exists only when a free handler is given, and it starts hidden.
                // The game-over picker passes null, so its popups have no "Free" child.
                Button(pop, "Free", free).gameObject.SetActive(false);
            }
            // The booster button is hidden only after its Check, Plus and Count children exist, so
            // all of them stay hidden until the picker activates the button.
            boost.SetActive(false);
        }
        string[] fields = { "boosts", "locksBoosts", "checks", "plus", "boostCount", "buyBoostPop" };
        for (int k = 0; k < 6; k++)
        {
            // Each row goes into the picker's field of the same index by name, so those fields
            // must be GameObject arrays declared on the picker's own type.
            Link(picker, fields[k], slots[k]);
        }
    }

    /// <summary>
    /// The play menu's boosters for the level's start: rocket, ivy and lava, each with its popup that
    /// sells it for gems.
    /// </summary>
    static void PreLevelBoosters(GameObject menuPlay)
    {
        MenuPlayBoosters boosters = menuPlay.AddComponent<MenuPlayBoosters>();
        // The three open handlers are given in the order Rocket, Ivy, Lava, matching the names
        // inside BoosterSlots.
        BoosterSlots(boosters, new UnityAction[] { boosters.openRocket, boosters.openIvy, boosters.openLava }, boosters.BuyBoost, boosters.ClosePop, boosters.FreeBuyBoost);
        boosters.sellButton = new GameObject[3];
        boosters.freeButton = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Sell and Free are found by name in each popup, which BoosterSlots has just filled.
            // Free is there only because FreeBuyBoost was passed as the free handler.
            boosters.sellButton[i] = boosters.buyBoostPop[i].transform.Find("Sell").gameObject;
            boosters.freeButton[i] = boosters.buyBoostPop[i].transform.Find("Free").gameObject;
        }
        // The Next button sits under a new Image child of MenuPlay and plays the level through the
        // same AnimationManager as Play.
        Button(Make("Image", menuPlay), "Next", ((AnimationManager)menuPlay.GetComponent(typeof(AnimationManager))).PlayLevel);
        BoostTutorial tutorial = Make("BoostTutorial", menuPlay, typeof(BoostTutorial)).GetComponent<BoostTutorial>();
        foreach (string boost in new string[] { "rocket", "ivy", "lava", "close" })
        {
            // Each button passes its own lowercase name, "rocket", "ivy", "lava" or "close", to
            // TutorialClose. The foreach variable is captured fresh on each pass.
            Button(tutorial.gameObject, boost, () => tutorial.TutorialClose(boost));
        }
        boosters.boostTutoPopup = tutorial.gameObject;
        // The tutorial popup is hidden only after its four buttons are made. MenuPlayBoosters
        // reaches it through boostTutoPopup.
        boosters.boostTutoPopup.SetActive(false);
    }

    /// <summary>
    /// The in-out animations' objects not set yet, each with a count label.
    /// </summary>
    static void Placeholders(InOutManager inOut)
    {
        // GetFields with no flags returns only public fields. A field is filled when it is typed
        // GameObject and still null, so a second call on the same InOutManager adds nothing.
        foreach (System.Reflection.FieldInfo field in typeof(InOutManager).GetFields())
        {
            if (field.FieldType == typeof(GameObject) && field.GetValue(inOut) == null)
            {
                // Each placeholder is named after its field, sits under the InOutManager object,
                // and has a "Count" label.
                GameObject placeholder = Make(field.Name, inOut.gameObject);
                Label(placeholder, "Count");
                // The hours of unlimited lives, and the labels of a banner's and a chest's prizes.
                if (field.Name == "lifeAnim" || field.Name == "infinitiveAnim")
                {
                    Label(placeholder, "Count (1)");
                }
                // Four fields get a "Text" label directly on the placeholder. The two life fields
                // below get theirs one level deeper, under an "etiket" child.
                if (field.Name == "bannerStar" || field.Name == "chestStar" || field.Name == "chestFireball" || field.Name == "chestColorball")
                {
                    Label(placeholder, "Text");
                }
                if (field.Name == "bannerLife" || field.Name == "chestLife")
                {
                    Label(Make("etiket", placeholder), "Text");
                }
                // The placeholder is hidden after its labels are made, and only then stored in the
                // field, so scripts get an inactive object.
                placeholder.SetActive(false);
                field.SetValue(inOut, placeholder);
            }
        }
    }

    /// <summary>
    /// The chests: the claim screen that opens them, the map's level chest, the star box and the
    /// lucky wheel with its big chest.
    /// </summary>
    static void Chests(GameObject canvas, InOutManager inOut)
    {
        Placeholders(inOut);
        GameObject claim = Panel(canvas, "Claimscreen", typeof(ChestGift), typeof(Animation));
        ChestGift gift = claim.GetComponent<ChestGift>();
        GameObject open = Button(claim, "Button", gift.openChest).gameObject;
        // The opening clip hides the open button; the claim shows the claim button again.
        claim.GetComponent<Animation>().Clip = clip => open.SetActive(false);
        Button(claim, "Button_claim", gift.Claim);
        GameObject chest = Make("Chest", claim);
        Hidden("Chest_opened", chest);
        Make("Chest_closed", chest);
        Hidden("StarBank_opened", Make("LevelBox", claim));
        Hidden("LevelBoxOpened", Make("StarBox", claim));
        // Two sets of five reward slots, named Reward1_0 to Reward1_4 and Reward2_0 to Reward2_4,
        // all visible children of the claim screen.
        gift.reward1 = new GameObject[5];
        gift.reward2 = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            gift.reward1[i] = Make("Reward1_" + i, claim);
            gift.reward2[i] = Make("Reward2_" + i, claim);
        }
        gift.levelBoxChest = Make("LevelBoxChest", claim);
        gift.starBankChest = Make("StarBankChest", claim);
        gift.luckySpinChest = Make("LuckySpinChest", claim);
        // Each of the three chest kinds starts with its Closed child showing and its Opened child
        // hidden. The chest itself is hidden until ChestGift shows the one that applies.
        foreach (GameObject box in new GameObject[] { gift.levelBoxChest, gift.starBankChest, gift.luckySpinChest })
        {
            Make("Closed", box);
            Hidden("Opened", box);
            box.SetActive(false);
        }
        Label(Make("Image", Panel(canvas, "LevelBoxPopup")), "Text");

        LevelChestManager levelChest = Make("LevelChest", canvas, typeof(LevelChestManager)).GetComponent<LevelChestManager>();
        // The last entry lies past the map's last level: after the level-40 chest, the next waits.
        levelChest.levelNumbers = new int[] { 5, 10, 20, 30, 40, 50 };
        levelChest.tutorial = Hidden("Tutorial", levelChest.gameObject);
        levelChest.tutorial2 = Hidden("Tutorial2", levelChest.gameObject);
        levelChest.openButton = Button(levelChest.gameObject, "Open", levelChest.openChest).gameObject;
        levelChest.closeButton = Make("Closed", levelChest.gameObject);
        // Four parts and a WhiteText label sit under the chest's closed state, next to the Open
        // button and the level labels on LevelChest.
        for (int i = 0; i < 4; i++)
        {
            Make("Part" + i, levelChest.closeButton);
        }
        Label(levelChest.closeButton, "WhiteText");
        levelChest.levelNumber = Label(levelChest.gameObject, "LevelNumber");
        levelChest.localizedPopupText = Label(levelChest.gameObject, "PopupText");
        levelChest.localizedButtonText = Label(levelChest.gameObject, "ButtonText");
        levelChest.localizedTutoText = Label(levelChest.gameObject, "TutoText");
        Make("ChestMap", null, typeof(ChestMap));

        StarBoxManager starBox = Make("StarBox", canvas, typeof(StarBoxManager)).GetComponent<StarBoxManager>();
        starBox.tutorial = Hidden("Tutorial", starBox.gameObject);
        starBox.tutorial2 = Hidden("Tutorial2", starBox.gameObject);
        starBox.openButton = Button(starBox.gameObject, "Open", starBox.openBox).gameObject;
        starBox.closeButton = Make("Closed", starBox.gameObject);
        starBox.starCount = Label(starBox.gameObject, "Count");

        // The lucky wheel is the hidden "LuckyWheelPopUp" panel that Common made.
        // DailyRewardsInterface is added onto that existing panel, not onto a new one.
        GameObject wheel = canvas.transform.Find("LuckyWheelPopUp").gameObject;
        DailyRewardsInterface wheelUI = wheel.AddComponent<DailyRewardsInterface>();
        wheelUI.wheel = Make("Wheel", wheel).transform;
        Button(wheel, "Spin", wheelUI.SpinWithAd);
        DailyRewards rewards = Make("DailyRewards", canvas, typeof(DailyRewards)).GetComponent<DailyRewards>();
        // The same five-element array goes to DailyRewards and to BigGiftBar, so both scripts read
        // and toggle the same hidden bar objects.
        rewards.barCount = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            rewards.barCount[i] = Make("Bar" + i, wheel);
            rewards.barCount[i].SetActive(false);
        }
        wheel.AddComponent<BigGiftBar>().barCount = rewards.barCount;
        rewards.BigReward = Hidden("BigReward", wheel);
        // The first-time text on the map leads to the wheel's tutorial, which opens the wheel.
        rewards.LuckyWheelTutorial = canvas.transform.Find("LuckyWheelTutorial").gameObject;
        Button firstTime = Button(canvas, "FirstTimeText", rewards.CloseTutorial);
        // The second listener runs after CloseTutorial, because listeners run in the order they
        // were added, and it hides the first-time button itself.
        firstTime.onClick.AddListener(() => firstTime.gameObject.SetActive(false));
        rewards.FirsTimeText = firstTime.gameObject;
        rewards.FirsTimeText.SetActive(false);
        rewards.DailyRewardMap = Make("DailyRewardMap", canvas);
    }

    /// <summary>
    /// The daily reward: three cards to pick one from, each showing its prize.
    /// </summary>
    static void DailyReward(GameObject canvas)
    {
        GameObject panel = Panel(canvas, "DailyReward", typeof(DailyRewardManager));
        DailyRewardManager manager = panel.GetComponent<DailyRewardManager>();
        // Four prize objects, each with an Icon and a Count label under a "Label" child, go into
        // the manager's named fields by index: coin, fireball, colorball, life.
        GameObject[] prizes = new GameObject[4];
        string[] names = { "CoinImage", "FireballImage", "ColorballImage", "LifeImage" };
        for (int i = 0; i < 4; i++)
        {
            prizes[i] = Make(names[i], panel);
            Make("Icon", prizes[i], typeof(Image));
            Label(Make("Label", prizes[i]), "Count");
            prizes[i].SetActive(false);
        }
        manager.coinImage = prizes[0];
        manager.fireballImage = prizes[1];
        manager.colorballImage = prizes[2];
        manager.lifeImage = prizes[3];
        GameObject cards = Make("Cards", panel, typeof(Animation));
        manager.buttons = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // Each card carries its own Image, Button and DailyRewardButton, and its click calls
            // that card's own rewardChosen.
            GameObject card = Make("Card" + (i + 1), cards, typeof(Image), typeof(Button), typeof(DailyRewardButton));
            DailyRewardButton button = card.GetComponent<DailyRewardButton>();
            card.GetComponent<Button>().onClick.AddListener(button.rewardChosen);
            Make("Highlight", card);
            button.lockImage = Make("Lock", card, typeof(Animation));
            button.rewardImage = Make("RewardImage", card, typeof(Image));
            // The card's reward face is hidden. It holds a hidden "Selected" mark and an animated
            // Icon with Back and Front images.
            Hidden("Selected", button.rewardImage);
            GameObject icon = Make("Icon", button.rewardImage, typeof(Animation));
            Make("Back", icon, typeof(Image));
            Make("Front", icon, typeof(Image));
            button.rewardImage.SetActive(false);
            // A second object named "Back" is made directly under the card and stored in back. The
            // one under Icon stays unreferenced.
            button.back = Make("Back", card);
            button.back.SetActive(false);
            Hidden("Done", card);
            manager.buttons[i] = card;
        }
        // The claim and continue buttons start hidden. The manager's claimReward and openMenuPlay
        // run only once scripts show them.
        manager.claimButton = Button(panel, "ClaimButton", manager.claimReward).gameObject;
        manager.claimButton.SetActive(false);
        Hidden("ComeAgain", panel);
        Make("Claim", panel);
        Button(panel, "Continue", manager.openMenuPlay).gameObject.SetActive(false);
    }

    /// <summary>
    /// The map's settings menu: version and player id, music and sound, languages, Facebook login
    /// and logout.
    /// </summary>
    static void Settings(GameObject canvas)
    {
        // One panel carries the Animator, MenuSettings and AudioSettingsUI. AudioSettings looks up
        // that AudioSettingsUI, so it has to be added here.
        GameObject settings = Panel(canvas, "MenuSettings", typeof(Animator), typeof(MenuSettings), typeof(AudioSettingsUI));
        GameObject content = Make("SettingsContent", Make("Image", settings));
        GameObject support = Make("Support", content);
        Label(support, "Version");
        Label(support, "PlayfabId");
        MenuSettings menu = settings.GetComponent<MenuSettings>();
        AudioSettings(settings, content);
        foreach (string language in new string[] { "English", "Turkish" })
        {
            // The lambda captures each pass's language and sets it as the current language of the
            // LeanLocalization instance when clicked.
            Button(content, language, () => Lean.LeanLocalization.GetInstance().CurrentLanguage = language);
        }
        // Login and logout each have their own GUIEvents object. MenuSettings holds both buttons,
        // so it can show only the one that fits.
        GUIEvents login = Make("FaceBook", content, typeof(GUIEvents)).GetComponent<GUIEvents>();
        menu.LoginButton = Button(login.gameObject, "Login", login.FaceBookLogin).gameObject;
        GUIEvents logout = Make("FaceBookLogout", content, typeof(GUIEvents)).GetComponent<GUIEvents>();
        Button logoutButton = Button(logout.gameObject, "Logout", logout.FaceBookLogout);
        // Logout runs FaceBookLogout first and then MenuSettings.LogOut, in the order the
        // listeners were added.
        logoutButton.onClick.AddListener(menu.LogOut);
        menu.LogOutButton = logoutButton.gameObject;
        Button(canvas, "SettingsButton", menu.Settings);
    }

    /// <summary>
    /// The music and sound switches of a settings panel, with the marks that show them off, and its
    /// close.
    /// </summary>
    static void AudioSettings(GameObject settings, GameObject content)
    {
        // The caller's panel must already carry AudioSettingsUI. Otherwise GetComponent returns
        // null and the button bindings throw.
        AudioSettingsUI audio = settings.GetComponent<AudioSettingsUI>();
        // Each switch gets a hidden mark object, "Offs" for music and "Off" for sound, that
        // scripts show while that sound is off.
        Hidden("Offs", Button(content, "MusicOff", audio.MusicOnOff).gameObject);
        Hidden("Off", Button(content, "SoundOff", audio.SoundOnOff).gameObject);
        Button(content, "Close", () => settings.SetActive(false));
    }

    /// <summary>
    /// The settings of a level and of the reward map: music and sound, and the button that opens
    /// them.
    /// </summary>
    static void LevelSettings(GameObject canvas)
    {
        // The panel is named MenuSettings like the map's, but carries only AudioSettingsUI. Its
        // switches sit under an Image child, and a Canvas "Settings" button opens it.
        GameObject settings = Panel(canvas, "MenuSettings", typeof(AudioSettingsUI));
        AudioSettings(settings, Make("Image", settings));
        Button(canvas, "Settings", () => settings.SetActive(true));
    }

    /// <summary>
    /// The gem shop: one shop a buyer tier with the packs its price script lists and remove ads,
    /// one banner pack a tier, the restore button, a gem for a rewarded video and the close. Each
    /// buy button asks the store for its product.
    /// </summary>
    static void Shop(GameObject canvas, Purchaser purchaser)
    {
        GameObject gemsShop = Panel(canvas, "GemsShop");
        ShopConditions conditions = gemsShop.AddComponent<ShopConditions>();
        string[] packs = { "Small", "Medium", "Large", "XL", "XXL", "Extra", "Super" };
        // Each tier lists five packs out of the seven in packs. A pack's product number comes from
        // its position in packs, not from its place in the tier.
        string[][] tiers =
        {
            new string[] { "Small", "Medium", "Large", "XL", "XXL" },
            new string[] { "Small", "Medium", "Large", "XL", "XXL" },
            new string[] { "Small", "Large", "XL", "XXL", "Extra" },
            new string[] { "Small", "Large", "XXL", "Extra", "Super" },
            new string[] { "Small", "Medium", "Large", "XXL", "Super" },
        };
        Type[] prices = { typeof(ShopPrices1), typeof(ShopPrices2), typeof(ShopPrices3), typeof(ShopPrices4), typeof(ShopPrices5) };
        string[] banners = { "friends_201_tiny", "friends_202_standard", "friends_203_big", "friends_204_huge", "friends_205_mega" };
        ShopPricesBanners bannerPrices = Make("Banners", gemsShop, typeof(ShopPricesBanners)).GetComponent<ShopPricesBanners>();
        bannerPrices.PriceText = new Text[5];
        bannerPrices.DiscountPriceText = new Text[5];
        bannerPrices.Boosters = new GameObject[5];
        conditions.Shops = new GameObject[5];
        conditions.Banners = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject shop = conditions.Shops[i] = Make("Shop" + (i + 1), gemsShop, prices[i]);
            Text[] labels = new Text[6];
            for (int j = 0; j < 5; j++)
            {
                // For tier index 2 and j = 1, the pack is "Large", IndexOf gives 2, and the
                // product is "friends_103_large". product is declared inside the loop, so each
                // button keeps its own string.
                string product = "friends_10" + (Array.IndexOf(packs, tiers[i][j]) + 1) + "_" + tiers[i][j].ToLower();
                labels[j] = Label(Button(shop, tiers[i][j], () => purchaser.BuyConsumable(product)).gameObject, "Price");
            }
            // The sixth price label belongs to the remove-ads button. PriceText therefore gets six
            // labels: five packs, then remove ads at index 5.
            GameObject removeAds = Button(shop, "RemoveAds", () => purchaser.BuyConsumable("friends_501_removeads")).gameObject;
            labels[5] = Label(removeAds, "Price");
            // Link looks up the price script through its runtime type in prices[i], so that each
            // of the five classes must declare PriceText and removeAdsButton itself.
            Link(shop.GetComponent(prices[i]), "PriceText", labels);
            Link(shop.GetComponent(prices[i]), "removeAdsButton", removeAds);
            // All five tier shops start hidden. ShopConditions holds them in Shops, by index, to
            // choose which one to show.
            shop.SetActive(false);

            // banners[i] is copied into a local first, because the for variable i is shared by
            // every pass. A lambda reading banners[i] at click time would see i at 5 and throw.
            string banner = banners[i];
            conditions.Banners[i] = Hidden("Banner" + (i + 1), bannerPrices.gameObject);
            // The banner's price label sits on its Buy button, and its old-price label sits beside
            // it. Both go to ShopPricesBanners at the same index as the banner.
            bannerPrices.PriceText[i] = Label(Button(conditions.Banners[i], "Buy", () => purchaser.BuyConsumable(banner)).gameObject, "Price");
            bannerPrices.DiscountPriceText[i] = Label(conditions.Banners[i], "OldPrice");
            bannerPrices.Boosters[i] = Make("Boosters", conditions.Banners[i]);
        }
        conditions.LifesUnlimited = Make("LifesUnlimited", gemsShop);
        conditions.LifesGemsShop = Make("LifesGemsShop", gemsShop);
        conditions.LifesGemsShopUnlimited = Make("LifesGemsShopUnlimited", gemsShop);
        conditions.LifesTimer = Make("LifesTimer", gemsShop);
        conditions.RestoreButton = Button(gemsShop, "RestoreButton", purchaser.RestorePurchases).gameObject;
        Button(Make("Image", gemsShop), "RewardedAds", conditions.ShowRewarded);
        // An AnimationManager is added to the gem shop just so its CloseMenu can serve as the
        // Close button's handler.
        Button(gemsShop, "Close", gemsShop.AddComponent<AnimationManager>().CloseMenu);
    }

    /// <summary>
    /// The offers the map's buttons open, each with its price script and buy button, and the
    /// remove-ads shop.
    /// </summary>
    static void Offers(GameObject canvas, Purchaser purchaser)
    {
        string[] names = { "StarterPack", "SpecialOffer", "BestDeal", "ExclusiveOffer" };
        Type[] prices = { typeof(StarterPrice), typeof(SpecialPrice), typeof(BestPrice), typeof(ExclusivePrice) };
        string[] products = { "friends_301_starter", "friends_302_special", "friends_303_best", "friends_304_exclusive" };
        // names, prices and products are parallel arrays indexed by i. product and offer are
        // declared inside the loop, so each offer's buttons keep their own product and panel.
        for (int i = 0; i < 4; i++)
        {
            GameObject offer = Panel(canvas, names[i], prices[i]);
            string product = products[i];
            // PriceText gets two labels, Price at index 0 and OldPrice at index 1. Boosters gets a
            // one-element array. Both are set by field name on the offer's price script.
            Link(offer.GetComponent(prices[i]), "PriceText", new Text[] { Label(offer, "Price"), Label(offer, "OldPrice") });
            Link(offer.GetComponent(prices[i]), "Boosters", new GameObject[] { Make("Boosters", offer) });
            Button(offer, "Buy", () => purchaser.BuyConsumable(product));
            Button(offer, "Close", () => offer.SetActive(false));
            Button(canvas, names[i] + "Button", () => offer.SetActive(true));
        }
        GameObject removeAds = Panel(canvas, "RemoveAdsShop", typeof(RemovePrice));
        removeAds.GetComponent<RemovePrice>().PriceText = Label(removeAds, "Price");
        Button(removeAds, "Buy", () => purchaser.BuyConsumable("friends_501_removeads"));
        Button(removeAds, "Close", () => removeAds.SetActive(false));
        // The Canvas button that opens the remove-ads shop also carries removeBtn.
        Button(canvas, "RemoveAdsButton", () => removeAds.SetActive(true)).gameObject.AddComponent<removeBtn>();
    }

    /// <summary>
    /// The life shop: two lives or all five for gems, a life for a rewarded video, the heart that
    /// video brings, and the close.
    /// </summary>
    static void LiveShop(GameObject canvas, InOutManager inOut)
    {
        GameObject liveShop = Panel(canvas, "LiveShop");
        AnimationManager lives = liveShop.AddComponent<AnimationManager>();
        // The two buy buttons call BuyLives with 2 and 5 on an AnimationManager added to the shop
        // panel. The same component closes the shop.
        Button(liveShop, "BuyTwo", () => lives.BuyLives(2));
        Button(liveShop, "BuyFive", () => lives.BuyLives(5));
        Button(liveShop, "RewardedVideo", () => lives.ShowRewardedVideo(6));
        // The ask-for-lives dialog is built under the Canvas here, and the AskFriends button is
        // bound to that dialog's OpenDialog.
        Button(liveShop, "AskFriends", LifeRequestDialog<AskForLivesDialog>(canvas, "AskForLivesDialog", "Ask", dialog => dialog.OnAskClicked).OpenDialog);
        Button(liveShop, "Close", lives.CloseMenu);
        // twolife and fivelife are children of the life shop. These assignments replace any
        // placeholder set earlier.
        inOut.twolife = Make("TwoLives", liveShop);
        inOut.fivelife = Make("FiveLives", liveShop);
        Hidden("HeartIcon1", canvas);
    }

    /// <summary>
    /// A dialog of life requests: its rows, each from the row template (the friend, the message, the
    /// toggle that chooses it, the picture), the button that acts on those chosen, and the close.
    /// </summary>
    static T LifeRequestDialog<T>(GameObject canvas, string name, string act, Func<T, UnityAction> action) where T : MonoBehaviour
    {
        // The action delegate picks the act handler from the dialog instance, because a method
        // group on T can only be formed once the component exists.
        T dialog = Panel(canvas, name, typeof(T)).GetComponent<T>();
        GameObject rows = Make("Rows", dialog.gameObject);
        // The row template is hidden under Rows, with its two labels, toggle and picture set on
        // LifeRequestData. Rows holds the template and nothing else at start.
        LifeRequestData row = Hidden("Row", rows, typeof(LifeRequestData)).GetComponent<LifeRequestData>();
        row.Text0 = Label(row.gameObject, "Name");
        row.Text1 = Label(row.gameObject, "Message");
        row.Toggle = Make("Toggle", row.gameObject, typeof(Toggle)).GetComponent<Toggle>();
        row.ProfileImage = Make("Picture", row.gameObject, typeof(RawImage)).GetComponent<RawImage>();
        // _rowTemplate and _rows are set through Link, so T itself must declare fields with those
        // exact names.
        Link(dialog, "_rowTemplate", row);
        Link(dialog, "_rows", rows.transform);
        Button(dialog.gameObject, act, action(dialog));
        Button(dialog.gameObject, "Close", () => dialog.gameObject.SetActive(false));
        return dialog;
    }

    /// <summary>
    /// The game-over booster picker, where the retry of a lost level begins: its rocket, ivy and
    /// lava, the boost balls it shows, the lives, and the retry with the boosters chosen.
    /// </summary>
    static GameObject GameOverPicker(GameObject canvas)
    {
        // The picker panel carries both AnimationManager and the picker script. Play retries the
        // level and Close closes the menu, both through that AnimationManager.
        GameObject panel = Panel(canvas, "MenuGameoverSelectBooster", typeof(AnimationManager), typeof(menugameoverselectbooster));
        menugameoverselectbooster picker = panel.GetComponent<menugameoverselectbooster>();
        Make("Lifes", panel);
        picker.UnlimitedTimer = Label(Hidden("LifesUnlimited", panel), "Timer");
        GameObject boosts = Make("Boosters", Make("Image", panel));
        // The colour-ball and fire-ball icons each have a hidden Count and an Image, under
        // Boosters in the panel's Image.
        foreach (string boost in new string[] { "ColorBallBoost", "FireBallBoost" })
        {
            GameObject icon = Make(boost, boosts);
            Hidden("Count", icon);
            Make("Image", icon);
        }
        // free is null, so these popups get no Free button.
        BoosterSlots(picker, new UnityAction[] { picker.openRocket, picker.openIvy, picker.openLava }, picker.BuyBoost, picker.ClosePop, null);
        AnimationManager menu = panel.GetComponent<AnimationManager>();
        Button(panel, "Play", menu.RetryLevel);
        Button(panel, "Close", menu.CloseMenu);
        // The panel is returned so that Game can store it in picker, which the Retry lambdas read.
        return panel;
    }

    /// <summary>
    /// Quitting a level: the panel that warns of the life and crowns lost, and its buttons.
    /// </summary>
    static void QuitMenu(GameObject canvas)
    {
        GameObject panel = Panel(canvas, "Quit", typeof(AnimationManager), typeof(Spine.Unity.SkeletonAnimation), typeof(HearQuit));
        quit warning = panel.AddComponent<quit>();
        // heart and text are ordered arrays, Heart, HeartUnlimited, HeartBroken and Text,
        // TextUnlimited, which quit reads by index.
        warning.heart = new GameObject[] { Make("Heart", panel), Make("HeartUnlimited", panel), Make("HeartBroken", panel) };
        warning.text = new GameObject[] { Make("Text", panel), Make("TextUnlimited", panel) };
        warning.limitedDestroy = Make("LimitedDestroy", panel);
        warning.CrownQuit = Make("CrownQuit", panel);
        AnimationManager menu = panel.GetComponent<AnimationManager>();
        Button(panel, "Yes", menu.QuitLevel);
        Button(panel, "No", menu.CloseMenu);
        // The QuitButton both shows the warning and sets the game status to Pause in one click.
        // GamePlay.Instance must exist when it is clicked.
        Button(canvas, "QuitButton", () => { panel.SetActive(true); GamePlay.Instance.GameStatus = GameState.Pause; });
    }

    /// <summary>
    /// The level tutorials: popups, target hints, animations and masks, each a numbered set.
    /// </summary>
    static void Tutorial(GameObject canvas)
    {
        GameTutorial tutorial = Panel(canvas, "GameTutorial", typeof(GameTutorial)).GetComponent<GameTutorial>();
        // Each popup, animation and mask closes by its control; a target hint closes on its timer.
        GameObject[] Set(string name, int count, out GameObject container, Action<GameObject> close)
        {
            // The container is written to the out parameter before the loop. The callers pass
            // GameTutorial's fields, so each field holds its container directly.
            container = Make(name, tutorial.gameObject);
            GameObject[] items = new GameObject[count];
            for (int i = 0; i < count; i++)
            {
                // Each item gets seven Part children and, when close is given, a Close button that
                // passes that item. item is declared inside the loop, so each button keeps its
                // own.
                GameObject item = items[i] = Make(name + i, container);
                for (int j = 0; j < 7; j++)
                {
                    Make("Part" + j, item);
                }
                if (close != null)
                {
                    Button(item, "Close", () => close(item));
                }
                item.SetActive(false);
            }
            // Items and container all start hidden. GameTutorial must activate both the container
            // and an item to show anything.
            container.SetActive(false);
            return items;
        }
        // Ten popups, ten target hints, ten animations and twenty-eight masks. The animation's
        // close ignores its item and calls PlayingTutorial.
        tutorial.PopupTutorial = Set("Popup", 10, out tutorial.Popup, tutorial.PopupClose);
        tutorial.TargetTutorial = Set("Target", 10, out tutorial.Target, null);
        tutorial.AnimTutorial = Set("Anim", 10, out tutorial.Anim, item => tutorial.PlayingTutorial());
        tutorial.MaskTutorial = Set("Mask", 28, out tutorial.Mask, tutorial.MaskClose);
    }

    /// <summary>
    /// The four lamps, each filled by popped balls of its colour, and the shop that sells a lamp's power.
    /// </summary>
    static void Lamps(GameObject canvas)
    {
        PowerupsShop shop = Panel(canvas, "PowerupsShop", typeof(PowerupsShop)).GetComponent<PowerupsShop>();
        GameObject image = Make("Image", shop.gameObject);
        shop.BuyButton = Button(image, "BuyBoost", shop.BuyBoost).gameObject;
        Label(shop.BuyButton, "Price");
        shop.FreeButton = Button(image, "FreeBoost", shop.FreeBuyBoost).gameObject;
        shop.CloseButton = Button(image, "Close", shop.gameObject.AddComponent<AnimationManager>().CloseMenu).gameObject;
        shop.icon = Make("Icon", image, typeof(Image)).GetComponent<Image>();
        shop.header = Label(image, "Header");
        shop.description = Label(image, "Description");
        // Four blank icons, each priced 20, for the four lamps in the order red, blue, green,
        // yellow.
        shop.boostIcons = new Sprite[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        shop.boostPrices = new int[] { 20, 20, 20, 20 };
        string[] names = { "RedLamp", "BlueLamp", "GreenLamp", "YellowLamp" };
        BallColor[] colors = { BallColor.red, BallColor.blue, BallColor.green, BallColor.yellow };
        Image[] fills = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            // Each lamp gets its colour, a Fill image, a Light, its own Animator, and Plus and Use
            // buttons that both call OnClick.
            Lamp lamp = Make(names[i], canvas, typeof(Lamp), typeof(Animator)).GetComponent<Lamp>();
            lamp.colorLamp = colors[i];
            lamp.fillRect = fills[i] = Make("Fill", lamp.gameObject, typeof(Image)).GetComponent<Image>();
            lamp.light = Make("Light", lamp.gameObject);
            lamp.anim = lamp.GetComponent<Animator>();
            lamp.plusButton = Button(lamp.gameObject, "Plus", lamp.OnClick).gameObject;
            lamp.useButton = Button(lamp.gameObject, "Use", lamp.OnClick).gameObject;
            lamp.buttonText = Label(lamp.useButton, "Text");
        }
        // The fill images are handed to the shop by index, so fills[0] to fills[3] must stay in
        // the order of names and colors.
        shop.RedFillRect = fills[0];
        shop.BlueFillRect = fills[1];
        shop.GreenFillRect = fills[2];
        shop.YellowFillRect = fills[3];
    }

    /// <summary>
    /// The boost icons of a level, the shop that sells the aim and switch boosts for gems, and the
    /// animations of what was bought.
    /// </summary>
    static void Boosts(GameObject canvas, InOutManager inOut)
    {
        foreach (BoostType type in new BoostType[] { BoostType.ColorBallBoost, BoostType.FireBallBoost, BoostType.RainbowBallBoost, BoostType.AimBoost, BoostType.ExtraSwitchBallsBoost })
        {
            // The icon is named after the enum value, and its count label inside Count carries the
            // same name.
            BoostIcon icon = Make(type.ToString(), canvas, typeof(BoostIcon)).GetComponent<BoostIcon>();
            icon.type = type;
            GameObject count = Make("Count", icon.gameObject);
            icon.boostCount = Label(count, type.ToString());
            Make("Image", icon.gameObject);
            // The tutorials' highlight of the icon.
            Hidden("Mask", icon.gameObject);
            Button(icon.gameObject, "Button", icon.BuyBoost);
            // checkaim and checkswitch point to one shared Check object, and selectedAim and
            // selectedSwap to one shared Selected object.
            icon.checkaim = icon.checkswitch = Hidden("Check", icon.gameObject);
            icon.selectedAim = icon.selectedSwap = Hidden("Selected", icon.gameObject);
        }
        GameObject single = Panel(canvas, "BoostShopSingle", typeof(BoostShopMap), typeof(AnimationManager));
        BoostShopMap shop = single.GetComponent<BoostShopMap>();
        GameObject image = Make("Image", single);
        shop.icon = Make("Icon", image, typeof(Image)).GetComponent<Image>();
        shop.header = Label(image, "Header");
        shop.description = Label(image, "Description");
        // Two icons with two prices each: 10 and 15 on the map, 15 and 20 in a game.
        shop.icons = new Sprite[] { new Sprite(), new Sprite() };
        shop.pricesmap = new int[] { 10, 15 };
        shop.pricesgame = new int[] { 15, 20 };
        Label(Button(image, "BuyBoost", shop.BuyBoost).gameObject, "Price");
        Button(image, "Close", single.GetComponent<AnimationManager>().CloseMenu);
        // These four hidden animation objects are set on InOutManager before Game runs
        // Placeholders, so they are not replaced.
        inOut.plusFive = Hidden("PlusFive", canvas);
        inOut.colorballGame = Hidden("ColorballGame", canvas);
        inOut.fireballGame = Hidden("FireballGame", canvas);
        inOut.rainbowballGame = Hidden("RainbowballGame", canvas);
    }

    /// <summary>
    /// The reward game's button on a map, with its countdown, and the popup that enters the event.
    /// </summary>
    static void RewardEvent(GameObject canvas)
    {
        GameObject rewardGame = Make("RewardGame", canvas);
        Make("Timer", Make("time", rewardGame), typeof(Text), typeof(RewardTimer));
        GameObject popup = Panel(canvas, "RewardPopup", typeof(RewardPopup), typeof(RewardManager));
        RewardPopup content = popup.GetComponent<RewardPopup>();
        content.gameImage = new GameObject[2];
        content.headText = new GameObject[2];
        content.descText = new GameObject[2];
        content.button = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            content.gameImage[i] = Make("Image" + i, popup);
            content.headText[i] = Make("Head" + i, popup);
            content.descText[i] = Make("Desc" + i, popup);
            // Both Play buttons call the same PlayRewardGame of the RewardManager on this popup.
            content.button[i] = Button(popup, "Play" + i, popup.GetComponent<RewardManager>().PlayRewardGame).gameObject;
            foreach (GameObject go in new GameObject[] { content.gameImage[i], content.headText[i], content.descText[i], content.button[i] })
            {
                // All eight display objects start hidden. RewardPopup shows the set it needs by
                // index, 0 or 1.
                go.SetActive(false);
            }
        }
        Button(rewardGame, "Open", () => popup.SetActive(true));
        // The reward button starts hidden. RewardMap shows it at once after calling RewardEvent.
        rewardGame.SetActive(false);
    }

    /// <summary>
    /// The reward game's map: its ten levels, the play menu showing where the player is, and the
    /// gift menu.
    /// </summary>
    static void RewardMap()
    {
        GameObject canvas;
        Common(out canvas);
        MainCamera();
        RewardEvent(canvas);
        // RewardEvent hid "RewardGame", and it is found by name and shown here, so the reward map
        // always starts with its button visible.
        canvas.transform.Find("RewardGame").gameObject.SetActive(true);
        GameObject menuPlay = Panel(canvas, "MenuPlay", typeof(AnimationManager), typeof(ModeInfo));
        AnimationManager menu = menuPlay.GetComponent<AnimationManager>();
        Button(menuPlay, "Play", menu.PlayLevel);
        Button(menuPlay, "Close", menu.CloseMenu);
        Make("Lifes", menuPlay);
        ModeInfo mode = menuPlay.GetComponent<ModeInfo>();
        // Three mode objects go to ModeInfo by index, beside the InfoLevel that sits under the
        // MenuPlay Image.
        mode.rewardInfoLevel = new GameObject[] { Make("Mode1", menuPlay), Make("Mode2", menuPlay), Make("Mode3", menuPlay) };
        InfoLevel info = Make("InfoLevel", Make("Image", menuPlay), typeof(InfoLevel)).GetComponent<InfoLevel>();
        info.levels = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            // InfoLevel gets ten hidden objects, level1 to level10, each with a "tick" child.
            info.levels[i] = Make("level" + (i + 1), info.gameObject);
            Make("tick", info.levels[i]);
            info.levels[i].SetActive(false);
        }
        GameObject gift = Panel(canvas, "RewardMenuGift", typeof(RewardManager), typeof(RewardGifts));
        RewardGifts gifts = gift.GetComponent<RewardGifts>();
        gifts.rewardgift1 = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            // Seven hidden gift slots, each with a RectTransform and a "Text" label under its
            // Image, go to RewardGifts by index.
            gifts.rewardgift1[i] = Make("Gift" + i, gift, typeof(RectTransform));
            Label(Make("Image", gifts.rewardgift1[i]), "Text");
            gifts.rewardgift1[i].SetActive(false);
        }
        Button(gift, "Claim", gift.GetComponent<RewardManager>().ClaimGift);
        InOutManager inOut = Make("InOutManager", null, typeof(InOutManager)).GetComponent<InOutManager>();
        LevelSettings(canvas);
        LiveShop(canvas, inOut);
        Shop(canvas, Make("Purchaser", null, typeof(Purchaser)).GetComponent<Purchaser>());
        Placeholders(inOut);
        Make("TestPanel", null, typeof(Assets.Plugins.SmartLevelsMap.Scripts.TestLevelGUIReward));
        Make("RewardIcon", null, typeof(RewardIconMove));
        LevelMarkers(10);
    }

    /// <summary>
    /// The level map, its markers under Levels.
    /// </summary>
    static LevelsMap LevelMarkers(int count)
    {
        GameObject map = Make("LevelsMap", null, typeof(LevelsMap));
        GameObject levels = Make("Levels", map);
        // Markers run from 1 to count inclusive, so 40 gives Level1 to Level40. A count of 0
        // leaves Levels empty.
        for (int i = 1; i <= count; i++)
        {
            Make("Level" + i, levels, typeof(MapLevel)).GetComponent<MapLevel>().Number = i;
        }
        return map.GetComponent<LevelsMap>();
    }

    static Grid Slot(string name, Vector3 position)
    {
        GameObject slot = Make(name, null, typeof(Grid));
        slot.transform.position = position;
        return slot.GetComponent<Grid>();
    }

    static GameObject Border(string name, Vector3 position, Vector2 size)
    {
        // Every border is a trigger BoxCollider2D at the given world position, with no other
        // component.
        GameObject border = Make(name, null, typeof(BoxCollider2D));
        border.transform.position = position;
        BoxCollider2D box = border.GetComponent<BoxCollider2D>();
        box.size = size;
        box.isTrigger = true;
        return border;
    }

    /// <summary>
    /// The ball: a sprite for every BallColor, named "ball_" and the colour, in the enum's order.
    /// </summary>
    static GameObject BallPrefab()
    {
        // The ball is a trigger with a kinematic, gravity-free body, so moving it stays with the
        // scripts and not with physics.
        GameObject prefab = Make("ball", null, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(ball), typeof(ColorBallScript), typeof(bouncer), typeof(Animation));
        BoxCollider2D box = prefab.GetComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(0.5f, 0.5f);
        Rigidbody2D body = prefab.GetComponent<Rigidbody2D>();
        body.isKinematic = true;
        body.gravityScale = 0f;
        Make("Halo", prefab);
        // Enum.GetNames returns the names sorted by value. When BallColor's values run 0, 1, 2 and
        // so on, sprite i matches the colour whose value is i.
        string[] colors = Enum.GetNames(typeof(BallColor));
        Sprite[] sprites = new Sprite[colors.Length];
        for (int i = 0; i < colors.Length; i++)
        {
            sprites[i] = new Sprite { name = "ball_" + colors[i] };
        }
        prefab.GetComponent<ColorBallScript>().sprites = sprites;
        // Four boost sprites in the order bomb, colorball, fireball, rainbowball, which ball reads
        // by index.
        prefab.GetComponent<ball>().boosts = new Sprite[] { new Sprite { name = "bomb" }, new Sprite { name = "colorball" }, new Sprite { name = "fireball" }, new Sprite { name = "rainbowball" } };
        return prefab;
    }
}
