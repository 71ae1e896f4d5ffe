// The InGame scene: the game manager, the HUD, the ten flights, the 25 levels and the world they
// are flown in. The world's ground is y = 0; every level starts at the origin heading along +z.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// With no parent the new effect goes through Engine.Asset and that result is returned, as
    /// FlightPrefab and SoundsPrefab do for their templates. A parented effect, such as the three
    /// star particles under the particle camera, comes back as the plain child.
    /// </summary>
    static GameObject Effect(string name, Transform parent = null)
    {
        GameObject g = Obj(name, parent);
        Add<AutoDestroy>(g);
        return parent == null ? Engine.Asset(g) : g;
    }

    /// <summary>
    /// Serves both the solid bodies (ground, cliff, flights, boxes) and the trigger zones; the
    /// caller chooses through the trigger flag.
    /// </summary>
    static BoxCollider Box(GameObject g, Vector3 size, bool trigger)
    {
        BoxCollider c = Add<BoxCollider>(g);
        c.size = size;
        c.isTrigger = trigger;
        return c;
    }

    /// <summary>A trigger of the level: a tagged box at z along the way, at height y.</summary>
    static GameObject Zone(string name, string tag, Transform level, float z, float y, float size, float height = 0)
    {
        // The zone sits in the level's local space at x 0, height y and distance z along the way,
        // because each level starts at the origin heading along +z.
        GameObject g = Obj(name, level, 0, y, z);
        g.tag = tag;
        // The box is size wide, height tall (or size tall when height is 0) and always 10 deep
        // along z. Zone("Ring", ..., 80, 160) gives 80 x 160 x 10; with height 0 it gives 80 x 80
        // x 10.
        Box(g, new Vector3(size, height > 0 ? height : size, 10), true);
        return g;
    }

    /// <summary>A level's star and booster pickups, x to the side of its way.</summary>
    static GameObject[] Pickups(Transform level, float x)
    {
        // The star lies at z 200 and the booster at z 300, both at height 100 in 20-unit boxes.
        GameObject star = Zone("Star", "Star", level, 200, 100, 20), booster = Zone("Booster", "Booster", level, 300, 100, 20);
        // Zone always places x at 0, so the sideways offset is added afterwards; Pickups(t, 150)
        // moves both to x 150.
        star.transform.localPosition += new Vector3(x, 0, 0);
        booster.transform.localPosition += new Vector3(x, 0, 0);
        return new[] { star, booster };
    }

    static GameObject FlightPrefab(int n)
    {
        GameObject f = Obj("Flight" + n);
        Rigidbody r = Add<Rigidbody>(f);
        // The flight gets no gravity and its rotation is frozen, so collisions cannot spin the
        // body.
        r.useGravity = false;
        r.drag = 0.4f;
        r.mass = 5 / 3f; // the speeds the levels are laid out for
        r.constraints = RigidbodyConstraints.FreezeRotation;
        // This is the flight's solid hull, 4 wide, 2 tall and 6 long, and not a trigger.
        Box(f, new Vector3(4, 2, 6), false);
        Add<AudioSource>(f);
        FlightProperties p = Add<FlightProperties>(f);
        p._flightProperties = new Flight { turnSpeed = 1, maxTurnLean = 30, maxTilt = 50, sensitivity = 1 };
        // The trail and air effect start inactive under the flight.
        p.trailRenderes = Obj("Trail", f.transform);
        p.trailRenderes.SetActive(false);
        p.particleEffect = Obj("AirEffect", f.transform);
        p.particleEffect.SetActive(false);
        Add<FlightControllWithPhysics>(f);
        Add<ConstrianMotion>(f).zMotion = true;
        Add<TriggerScript>(f);
        FlightsWingsController w = Add<FlightsWingsController>(f);
        // The side wings sit at x -2 and +2, and the three tail parts sit behind at z -3.
        w.sideWings = new[] { Obj("WingLeft", f.transform, -2), Obj("WingRight", f.transform, 2) };
        w.backWings = Obj("Tail", f.transform, 0, 1, -3);
        w.backSideLeft = Obj("TailLeft", f.transform, -1, 0, -3);
        w.backSideRight = Obj("TailRight", f.transform, 1, 0, -3);
        Add<RotateFan>(Obj("Propeller", f.transform, 0, 0, 3));
        // The template is left inactive before Engine.Asset gets it.
        f.SetActive(false);
        return Engine.Asset(f);
    }

    /// <summary>Level n, of the kind LevelInfoOnStartGame names for it, laid out ahead of its start.</summary>
    static GameObject Level(int n, GameManager g)
    {
        GameObject level = Obj("Level" + n);
        Transform t = level.transform;
        // Level 1 gives 100, levels with n % 5 == 2 (2, 7, 12, 17, 22, all of the landing kind)
        // give 40, and the rest give 100. For n = 7 the height is 40.
        float y = n == 1 ? 100 : n % 5 == 2 ? 40 : 100;
        // The kind repeats every five levels. Index 0 is rings (1, 6, 11, 16, 21), 1 is landing, 2
        // is drops, 3 is stars and 4 is rescue; level 25 gives (25 - 1) % 5 = 4.
        switch ((n - 1) % 5)
        {
            case 0:
                Level1 rings = Add<Level1>(level);
                rings.triggers = new GameObject[4];
                for (int i = 0; i < 4; i++)
                    rings.triggers[i] = Zone("Ring", i < 3 ? "Circle" : "Finish", t, 600 + 300 * i, y, 80, n == 1 ? 160 : 0);
                rings._childObjects = Pickups(t, 0);
                break;
            case 1:
                Level2 landing = Add<Level2>(level);
                // The flag is true only for level 2, not for the later landing levels.
                landing.level2 = n == 2;
                landing.targetPoint = Zone("LandArea", "LandIt", t, 500, 10, 200, 20);
                // Zone fixes the depth at 10, so the land area is stretched here to 800 along the
                // way.
                landing.targetPoint.GetComponent<BoxCollider>().size = new Vector3(200, 20, 800);
                landing._childObjects = Pickups(t, 150);
                break;
            case 2:
                Level3 drops = Add<Level3>(level);
                drops.childObjects = new GameObject[2];
                for (int i = 0; i < 2; i++)
                {
                    // Drop points lie at z 400 and 800, 60 wide and 300 tall, each with
                    // TargetsShowOnScreen and a Marker child.
                    drops.childObjects[i] = Zone("DropPoint", "Target", t, 400 + 400 * i, 100, 60, 300);
                    Add<TargetsShowOnScreen>(drops.childObjects[i]);
                    Obj("Marker", drops.childObjects[i].transform);
                }
                break;
            case 3:
                Level4 stars = Add<Level4>(level);
                stars._stars = new GameObject[4];
                // The array has four slots. The loop fills the first three with LevelStar zones at
                // z 300, 500 and 700. The fourth slot holds the larger RocksRing at z 1100.
                for (int i = 0; i < 3; i++) stars._stars[i] = Zone("LevelStar", "LevelStar", t, 300 + 200 * i, 100, 30);
                stars._stars[3] = Zone("RocksRing", "RocksRing", t, 1100, 100, 100);
                stars._childObjects = Pickups(t, 150);
                break;
            case 4:
                Level5 rescue = Add<Level5>(level);
                rescue.targetDrops = 1;
                rescue.effectsCamera = Obj("EffectsCamera", t);
                rescue.effectsCamera.SetActive(false);
                // The title is placed at x -1, left of the 0 to 1 viewport range.
                rescue.title = Text("levelTitle", t, "Level " + n, -1).gameObject;
                // The tag is RescueDrop for level 5, FireRescue for level 25 and Rescue for levels
                // 10, 15 and 20. The zone starts inactive.
                rescue.effectOnPlace = Zone("RescuePlace", n == 5 ? "RescueDrop" : n == 25 ? "FireRescue" : "Rescue", t, 600, 100, 100, 300);
                rescue.effectOnPlace.SetActive(false);
                // The boat stands at z 600, the same distance as the rescue place.
                rescue.childs = new[] { Obj("Boat", t, 0, 0, 600) };
                break;
        }
        // The start marker is not parented to the level, so deactivating the level leaves it
        // active. It stands at height 1 for level 1, just above the ground at y 0, and otherwise
        // at the level's y. g.flightPositions must already be allocated.
        g.flightPositions[n - 1] = Obj("Start" + n, null, 0, n == 1 ? 1 : y);
        level.SetActive(false);
        return level;
    }

    static void InGame()
    {
        GameObject cam = MainCamera();
        Add<CameraFollow>(cam);
        // The box is centred at y -5 and is 10 tall, so its top lies at y 0, the world's ground.
        GameObject ground = Obj("Ground", null, 0, -5);
        Box(ground, new Vector3(20000, 10, 20000), false);
        // The cliff at z 5000 spans heights 0 to 1000, beyond the farthest laid-out zone at z
        // 1500.
        Box(Obj("Cliff", null, 0, 500, 5000), new Vector3(20000, 1000, 100), false);
        Guns gun = Add<Guns>(Obj("Gun", null, 50, 5, -50));
        // The bullet template comes from Effect without a parent, so it goes through Engine.Asset,
        // and then gets a gravity-free rigidbody.
        gun.bullet = Effect("Bullet");
        Add<Rigidbody>(gun.bullet).useGravity = false;
        gun.speed = 50;

        GameObject gm = Obj("GameManager");
        GameManager g = Add<GameManager>(gm);
        TutorialManager tuto = Add<TutorialManager>(gm);
        g._soundManager = SoundsPrefab();
        // The finish camera is a child of the main camera, aims at it from distance 20 and starts
        // inactive.
        g.finishCamera = Obj("FinishCamera", cam.transform);
        Add<Camera>(g.finishCamera);
        FinishCamera finish = Add<FinishCamera>(g.finishCamera);
        finish.target = cam;
        finish.distance = 20;
        g.finishCamera.SetActive(false);
        // These particle positions are children of the camera, so they move with it.
        g.starParticlePos = Obj("StarParticlePos", cam.transform);
        g.ringParticlePos = Obj("RingParticlePos", cam.transform);
        g.boostParticelPos = Obj("BoostParticlePos", cam.transform);
        g.blastParticle = Effect("Blast");
        g.smokeParticle = Effect("Smoke");
        g.waterEffect = Effect("WaterEffect");
        g.ringCollectParticle = Effect("RingParticle");
        g.starCollectParticle = Effect("StarParticle");
        g.boostCollectParticle = Effect("BoostParticle");
        // The box template keeps the rigidbody's default gravity and gets a solid 2-unit cube
        // collider.
        g.boxesPrefab = Effect("Box");
        Add<Rigidbody>(g.boxesPrefab);
        Box(g.boxesPrefab, Vector3.one * 2, false);

        g.flightParent = Obj("FlightParent");
        g.landingGearTrigger = Obj("LandingGear", g.flightParent.transform);
        g.flights = new GameObject[10];
        g.flightsPrefab = new GameObject[10];
        // Index i holds slot and template for flight i + 1, so Flight1 is at 0.
        for (int i = 0; i < 10; i++)
        {
            g.flights[i] = Obj("FlightSlot" + (i + 1), g.flightParent.transform);
            g.flightsPrefab[i] = FlightPrefab(i + 1);
        }
        g._levelsManager = Add<LevelsManager>(Obj("LevelsManager"));
        g._levelsManager.allLevls = new GameObject[25];
        g._levelsManager.levelCompletingTimes = new int[25];
        // flightPositions is sized before the level loop because Level writes each level's start
        // marker into it.
        g.flightPositions = new GameObject[25];
        for (int n = 1; n <= 25; n++)
        {
            g._levelsManager.allLevls[n - 1] = Level(n, g);
            // Every level gets a completing time of 90.
            g._levelsManager.levelCompletingTimes[n - 1] = 90;
        }

        RadarDisplay radar = Add<RadarDisplay>(Obj("RadarDisplay"));
        radar.totalTargets = new List<GameObject>();
        radar.targetNear = new List<GameObject>();
        radar.targetFar = new List<GameObject>();
        radar.centerObject = cam;
        radar.maxDifference = 300;
        radar.mapScaleNear = 0.2f;
        radar.textureNear = Tex("radarNear");
        radar.textureFar = Tex("radarFar");
        radar.starTexture = Tex("radarStar");
        radar.boostTexture = Tex("radarBoost");
        TextureRotation arrows = Add<TextureRotation>(Obj("TextureRotation"));
        // The arrows get their own list copied from the 25 start markers; the radar's lists start
        // empty.
        arrows.totalTargets = new List<GameObject>(g.flightPositions);
        arrows.targetNear = new List<GameObject>();
        arrows.targetFar = new List<GameObject>();
        arrows.centerObject = cam;
        arrows.maxDifference = 150;
        arrows.mapScaleNear = 0.2f;
        arrows.textureNear = radar.textureNear;
        arrows.textureFar = radar.textureFar;
        Radar blips = Add<Radar>(Obj("Radar"));
        blips.centerObject = cam.transform;
        blips.radarBG = Tex("radarBG");
        // Only rings tagged Circle and stars get blips. The Finish ring and the other zone tags
        // have no entry.
        blips.RadaObjects = new[] { new Radar.RComp { TagName = "Circle", OnRadar = Tex("ringBlip") }, new Radar.RComp { TagName = "Star", OnRadar = Tex("starBlip") } };

        UIManager ui = Add<UIManager>(Obj("UIManager"));
        ui.playArea = Obj("PlayArea");
        Transform play = ui.playArea.transform;
        // All three radar texture fields share one Art element, and the arrows reuse that same
        // element.
        radar.radarTexture = radar.radar1Texture = radar.farTextureForWidth = Art("radar", play);
        arrows.radarTexture = arrows.radar1Texture = arrows.farTextureForWidth = radar.radarTexture;
        Button("pause", play);
        ui.brakeGlow = Tex("brakeGlow");
        ui.brakeNormal = Tex("brakeNormal");
        ui.landingGlow = Tex("landingGlow");
        ui.landingNormal = Tex("landingNormal");
        ui.brake = Button("brake", play);
        // The brake starts with its normal texture and the landing gear with its glowing one.
        ui.brake.texture = ui.brakeNormal;
        ui.landing = Button("landing gear", play);
        ui.landing.texture = ui.landingGlow;
        ui.speedButton = Button("speedButton", play);
        ui.dropButton = Button("drop", play);
        ui.rescueDrop = Button("rescueDrop", play);
        ui.fireDrop = Button("fireDrop", play);
        ui.sppedMeter = Art("speedMeter", play);
        ui.speedMeterTex = Tex("speedNeedle");
        ui.flightHeightGlow = Art("heightGlow", play);
        // This overrides the 36 x 28 cell rectangle Art gave, but the cell stays used.
        ui.flightHeightGlow.pixelInset = new Rect(0, 0, 20, 200);
        ui.flightSymbol = Art("flightSymbol", play);
        // The distance text and its shadow sit at the local origin of this holder at viewport
        // (0.05, 0.33).
        ui.distanceText = Obj("DistanceText", play, 0.05f, 0.33f);
        ui._distance = Text("distance", ui.distanceText.transform, "", 0, 0);
        ui._distanceShadow = Text("distanceShadow", ui.distanceText.transform, "", 0, 0);
        ui.speedText = Text("speed", play);
        ui.timeText = Text("time", play);
        ui.scoreVal = Text("score", play);
        // The popup rests hidden at y 1 until its MoveUIBase brings it in.
        ui.sidePopUpTop = Panel("SidePopUpTop", null, 0, 1);
        ui.popUpGuiText = Text("popUp", ui.sidePopUpTop.transform);

        // The throttle parts are added directly rather than through Button. They take no cell, sit
        // at x 0.87 and have their own pixel sizes (232, 40 and 200 tall).
        GUITexture throttle = Add<GUITexture>(Obj("throttle", play, 0.87f));
        throttle.pixelInset = new Rect(0, 0, 60, 232);
        Slider slider = Add<Slider>(throttle.gameObject);
        slider.translationSpeed = 10;
        slider.throttleButton = Add<GUITexture>(Obj("throttleButton", play, 0.87f));
        slider.throttleButton.pixelInset = new Rect(0, 0, 60, 40);
        slider.glow = Add<GUITexture>(Obj("throttleGlow", play, 0.87f));
        slider.glow.pixelInset = new Rect(0, 0, 60, 200);

        // The complete and fail panels rest at y -1, below the screen.
        MoveUIBase complete = Panel("LevelCompletePanel", null, 0, -1);
        Button("next", complete.transform);
        ui.levelScoreVal = Text("levelScore", complete.transform);
        ui.levelComplete = Page("LevelCompletePage", complete);
        LevelComplete done = Add<LevelComplete>(Obj("LevelComplete"));
        done.stars = new[] { Art("star1", complete.transform), Art("star2", complete.transform), Art("star3", complete.transform) };
        done.particleCamera = Obj("ParticleCamera");
        done.particleCamera.SetActive(false);
        done.particles = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            // These are parented, so they do not go through Engine.Asset, and each starts
            // inactive.
            done.particles[i] = Effect("StarsParticle", done.particleCamera.transform);
            done.particles[i].SetActive(false);
        }
        g._levelComplete = done;

        MoveUIBase fail = Panel("LevelFailPanel", null, 0, -1);
        Button("RETRY", fail.transform);
        Button("Menu", fail.transform);
        LevelFail failed = Add<LevelFail>(Obj("LevelFail"));
        failed.timeUp = Art("timeUp", fail.transform);
        failed.crashed = Art("crashed", fail.transform);
        g._levelFail = failed;
        ui.levelFail = Page("LevelFailPage", fail);
        ui.ratePopUp = Add<ButtonAnims>(Obj("RatePopUp", fail.transform));
        // The rate popup animates no parts; only its three buttons hang under it.
        ui.ratePopUp.parts = new MoveUIBase[0];
        foreach (string b in new[] { "Rate", "Later", "CancelRate" }) Button(b, ui.ratePopUp.transform);

        // The pause, store, exit, share and intro screens are plain objects, not panels, each
        // holding its buttons in fresh cells.
        ui.levelPause = Obj("LevelPause");
        foreach (string b in new[] { "PauseClose", "PlayAreaStoreButton", "retry", "home" }) Button(b, ui.levelPause.transform);
        ui.storeParent = Obj("StoreParent");
        Store(ui.storeParent.transform);
        Button("storeBackPlayArea", ui.storeParent.transform);
        ui.exitPopUp = Obj("ExitPopUp");
        Button("ExitYes", ui.exitPopUp.transform);
        Button("ExitCancel", ui.exitPopUp.transform);
        ui.sharePopUp = Obj("SharePopUp");
        Button("ShareNow", ui.sharePopUp.transform);
        Button("CancelShare", ui.sharePopUp.transform);
        ui.introLevelComplete = Obj("IntroLevelComplete");
        Text("introComplete", ui.introLevelComplete.transform, "Intro complete!");
        Button("next", ui.introLevelComplete.transform);
        ui.introLevelFail = Obj("IntroLevelFail");
        Text("introFail", ui.introLevelFail.transform, "Try the intro again");
        Button("RETRY", ui.introLevelFail.transform);

        g.levelInfoOnStart = Obj("LevelInfo");
        Add<LevelInfoOnStartGame>(g.levelInfoOnStart).textField = Text("levelInfoText", g.levelInfoOnStart.transform);
        Button("InfoOk", g.levelInfoOnStart.transform);
        g.VideoCanvas = Obj("VideoCanvas");
        Add<UnityEngine.UI.Text>(Obj("videoOffer", g.VideoCanvas.transform)).text = "Time up! Watch a video for 15 more seconds?";
        // The video offer uses bindings, not GUI textures. WatchVideo always passes 2 to
        // Call_RewardVideo. NoThanks has no fixed number, so Host.Call hands VideoCancel the
        // number typed after the command.
        Bind(Obj("WatchVideo", g.VideoCanvas.transform), BtnAct_AdsRelated.myScript, "Call_RewardVideo", 2);
        Bind(Obj("NoThanks", g.VideoCanvas.transform), g, "VideoCancel");
        // The canvas is hidden only after its buttons are bound.
        g.VideoCanvas.SetActive(false);

        tuto.finger = Art("finger", null).gameObject;
        // The slider hint uses the throttle's x of 0.87.
        tuto.touchPosForSlider = new Vector3(0.87f, 0.05f, 0);
        tuto.mobileModel = Obj("mobileModel");
        tuto.TutoText1 = Text("TutoText1", null, "Tilt The Phone Up To Climb").gameObject;
        tuto.TutoText2 = Text("TutoText2", null, "Tilt The Phone Left Or Right To Turn").gameObject;
        tuto.seconfLevelTutoText = Text("secondLevelTuto", null, "Slide The Throttle Down To Land").gameObject;
        // The three tutorial texts are built with their messages and then hidden.
        tuto.TutoText1.SetActive(false);
        tuto.TutoText2.SetActive(false);
        tuto.seconfLevelTutoText.SetActive(false);
        tuto.speedMeterTuto = Art("speedMeterTuto", null).gameObject;
        tuto.radarTuto = Art("radarTuto", null).gameObject;
        tuto.brakeTuto = Art("brakeTuto", null).gameObject;
        tuto.heightTuto = Art("heightTuto", null).gameObject;
        tuto.objectiveTuto = Art("objectiveTuto", null).gameObject;
        tuto.tutoText = Text("tutoText", null);
        tuto.blackTexture = Art("blackTexture", null);
        tuto.tutoBG = Art("tutoBG", null);
        tuto.okBtn = Button("TutoOk", null);
    }
}
