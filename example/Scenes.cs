// The example's scenes: in place of the game's built scenes, each builder makes only what the
// scripts read, with plain values. Textures and clips are blank placeholders.
using System;
using System.Collections.Generic;
using System.Linq;
using Exploder;
using Exploder.Demo;
using UnityEngine;

/// <summary>
/// Holds one builder per scene name in PlayerLoop.Scenes. Each builder makes its objects through
/// Make, which records their names in named, so Commands can reach them through Get, inactive ones
/// included.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Holds the first object made under each name during the current build. TryAdd in Make never
    /// replaces an entry, so where several objects share a name, such as each car's fire and smoke,
    /// the earliest one wins.
    /// </summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

    public static void Register()
    {
        Scene("ads", Ads);
        Scene("mainMenu", MainMenu);
        Scene("garage", Garage);
        Scene("loading", Loading);
        Scene("nextcar", NextCar);
        Scene("arena", Arena);
    }

    /// <summary>
    /// The Clear before each build matters because TryAdd keeps old entries. Without it, a reloaded
    /// scene's objects would stay hidden behind the previous scene's, and Get would fall back to
    /// Find once those were destroyed.
    /// </summary>
    static void Scene(string name, Action build) => PlayerLoop.Scenes[name] = () =>
    {
        named.Clear();
        build();
    };

    /// <summary>The first object of that name the scene made, active or not; else an active one made since.</summary>
    public static GameObject Get(string name) => named.TryGetValue(name, out var g) && g ? g : GameObject.Find(name);

    /// <summary>
    /// The position is set once, at creation, to the parent's position plus offset. With no parent
    /// the offset is the world position, so Make("pin3", new Vector3(3, 0, 120)) sits at (3, 0,
    /// 120). SetActive comes after registration in named, so inactive objects stay reachable
    /// through Get even though GameObject.Find skips them.
    /// </summary>
    static GameObject Make(string name, Vector3 offset = default, Transform parent = null, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject { name = name, tag = tag };
        named.TryAdd(name, g);
        g.transform.parent = parent;
        g.transform.position = (parent == null ? Vector3.zero : parent.position) + offset;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The plain Collider is added before T, so it already exists when T's Awake runs inside
    /// AddComponent. Fields the caller sets after this returns are not yet set in that Awake.
    /// Commands.Touch reaches T only through this enabled Collider.
    /// </summary>
    static T Trigger<T>(string name, Vector3 at = default, string tag = "Untagged") where T : Component, new()
    {
        var g = Make(name, at, tag: tag);
        g.AddComponent<Collider>();
        return g.AddComponent<T>();
    }

    /// <summary>
    /// The prefab is an ordinary active scene object, also registered with Resources under its
    /// name. Object.Instantiate copies it with its children and components.
    /// </summary>
    static GameObject Prefab(string name)
    {
        var prefab = Make(name);
        Resources.Add(name, prefab);
        return prefab;
    }

    /// <summary>
    /// The name is what the sound lines print, since Object.ToString returns it.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    static Texture2D Picture(string name) => new Texture2D { name = name };

    static void Ads()
    {
        var ads = Make("ads").AddComponent<adsScript>();
        ads.nextScene = "mainMenu";
        // Two, matching the two textures and the two urls entries.
        ads.adsCount = 2;
        ads.textures = new[] { Picture("ad1"), Picture("ad2") };
        ads.urls = new[] { "https://example.com/game1", "https://example.com/game2" };
        ads.closeTexture = Picture("close");
        ads.buttonStyle = new GUIStyle();
        ads.closeStyle = new GUIStyle();
    }

    static void MainMenu()
    {
        var menu = Make("mainMenu").AddComponent<mainMenuScript>();
        menu.mainTexture = Make("background").AddComponent<GUITexture>();
        // Made inactive, so only Scenes.Get can find it.
        menu.loadingEffect = Make("loadingEffect", active: false);
        var moreGames = Make("moreGames").AddComponent<buttonBonusScript>();
        moreGames.buttonPositionDimension = new Rect(10, 250, 60, 60);
        moreGames.gameName = "moreGames";
        moreGames.gameURL = "https://example.com/more-games";
    }

    /// <summary>
    /// Rigidbody, Collider, MobileCarController and CarDynamics are added before UCCarControl, so
    /// they exist when its Awake runs at AddComponent. carIndex, hitPoints, fire and smoke are set
    /// only after that Awake. Fire and smoke are inactive children placed at the car's position.
    /// </summary>
    static UCCarControl Car(string name, int carIndex, float mass, float hitPoints, Vector3 at = default, string tag = "Untagged")
    {
        var car = Make(name, at, tag: tag);
        car.AddComponent<Rigidbody>().mass = mass;
        car.AddComponent<Collider>();
        car.AddComponent<MobileCarController>();
        car.AddComponent<CarDynamics>();
        var control = car.AddComponent<UCCarControl>();
        control.carIndex = carIndex;
        control.hitPoints = hitPoints;
        control.fire = Make("fire", parent: car.transform, active: false);
        control.smoke = Make("smoke", parent: car.transform, active: false);
        return control;
    }

    static void Garage()
    {
        var garage = Make("garage");
        garage.AddComponent<AudioSource>();
        var cars = garage.AddComponent<changeCarScript>();
        // carLocked and carPrices hold one entry per car, three each, matching carCount.
        cars.carCount = 3;
        cars.carLocked = new[] { 1, 1, 1 };
        cars.carPrices = new[] { 500, 2000, 4000 };
        cars.lockedText = Make("lockedText").AddComponent<GUIText>();
        cars.carPrice = Make("carPrice").AddComponent<GUIText>();
        cars.buyItTexture = Make("buyIt", active: false).AddComponent<GUITexture>();
        cars.notEnoughTexture = Make("notEnough", active: false).AddComponent<GUITexture>();
        cars.circle = Make("circle");
        cars.click = Clip("click");
        for (int i = 0; i < 3; i++)
        {
            // For i = 0, 1, 2 this makes car1UCPrefab, car2UCPrefab and car3UCPrefab. Their masses
            // are 1200, 1400 and 1600, and their hit points 1000, 1250 and 1500. Steer 30, 35, 40
            // and torque 200, 300, 400 follow below. Each car stays in the scene and is registered
            // with Resources as "Cars/" plus its name.
            var car = Car("car" + (i + 1) + "UCPrefab", i, 1200 + 200 * i, 1000 + 250 * i);
            car.maxSteer = 30 + 5 * i;
            car.maxEngineTorque = 200 + 100 * i;
            car.gameObject.AddComponent<carSpec>();
            Resources.Add("Cars/" + car.name, car.gameObject);
        }
    }

    static void Loading() => Make("loading").AddComponent<loadingScene>().derbyTexture = Make("derbyTexture").AddComponent<GUITexture>();

    static void NextCar()
    {
        var maps = Make("maps").AddComponent<choseMapScript>();
        maps.mainTexture = Make("background").AddComponent<GUITexture>();
        maps.footerUp = Make("footerUp").AddComponent<GUITexture>();
        maps.footerBottom = Make("footerBottom").AddComponent<GUITexture>();
        maps.money = Make("money").AddComponent<GUITexture>();
        maps.playerMoneyGUIText = Make("playerMoney").AddComponent<GUIText>();
        maps.boxstyle = new GUIStyle();
        maps.style = new GUISkin();
    }

    static wayPointScript Checkpoint(string name, int number, Vector3 at)
    {
        // Tagged checkpoint. A speed of 50 is a squared speed, so the braking threshold is about
        // 7.07 units per second.
        var checkpoint = Trigger<wayPointScript>(name, at, "checkpoint");
        checkpoint.waypointNumber = number;
        checkpoint.speed = 50;
        return checkpoint;
    }

    static void Arena()
    {
        // The camera comes first: the cars look for it when they wake.
        var camera = Make("mainCamera", new Vector3(0, 3, -6)).AddComponent<followTargetCar>();
        var player = Car("player", 0, 1000, 1000, tag: "Player");
        player.human = true;
        // The body child carries a second enabled collider. Commands.Touch gathers colliders from
        // children too, so whatever touches the player gets each trigger message twice, once per
        // collider.
        Make("body", parent: player.transform, tag: "Car").AddComponent<Collider>();
        Make("shadow", parent: player.transform).AddComponent<BlobShadowController>();
        player.carHealth = Make("health", parent: player.transform);
        player.carHealth.AddComponent<Renderer>();
        player.sparks = Prefab("sparks");
        player.crashSmoke = Prefab("crashSmoke");
        player.crashParts = Prefab("crashParts");
        // This isGameStart belongs to the car's MobileCarController. The bots below set
        // UCCarControl's own isGameStart instead.
        player.GetComponent<MobileCarController>().isGameStart = true;
        player.gameObject.AddComponent<AerodynamicResistance>();
        player.gameObject.AddComponent<crashSounds>().sounds = new[] { Clip("crash1"), Clip("crash2") };
        camera.target = player.transform;

        var fps = Make("fps");
        fps.AddComponent<GUIText>();
        fps.AddComponent<fpsCounter>();
        // currentVhicle is the same player object that camera.target follows.
        var mainScene = Make("mainScene").AddComponent<mainSceneScript>();
        mainScene.currentVhicle = player.gameObject;
        Make("wrongWayText").AddComponent<GUIText>();
        Make("compas");

        var first = Checkpoint("00", 0, new Vector3(15, 0, 20));
        var second = Checkpoint("01", 1, new Vector3(-30, 0, 80));
        // The two checkpoints point to each other, so the lap runs 00, 01, 00 and so on.
        first.nextTargets = new[] { second.gameObject };
        second.nextTargets = new[] { first.gameObject };
        var derbyBot = Car("derbyBot", 1, 1000, 1000, new Vector3(-10, 0, -20));
        derbyBot.randomTargets = false;
        derbyBot.target.Add(player.gameObject);
        derbyBot.isGameStart = true;
        var raceBot = Car("raceBot", 2, 1000, 1000, new Vector3(10, 0, 0));
        raceBot.isGameStart = true;
        // raceBot starts at 10 units per second along z; the other cars start at rest.
        raceBot.rigidbody.velocity = new Vector3(0, 0, 10);
        // As the game's spawner would, after Awake: each car's first checkpoint.
        foreach (var car in new[] { player, derbyBot, raceBot })
            car.currentWaypointObject = first.gameObject;

        // Placed 10 units below the origin and tagged failCollider.
        Make("fail", new Vector3(0, -10, 0), tag: "failCollider").AddComponent<Collider>();
        var bonus = Make("bonus", new Vector3(5, 0, 5));
        // SphereCollider derives from Collider, so Touch finds it just like the plain colliders on
        // Trigger objects.
        bonus.AddComponent<SphereCollider>();
        var pickup = bonus.AddComponent<bonusScript>();
        pickup.bonusMesh = Make("bonusMesh", parent: bonus.transform);
        pickup.bonusSound = Clip("bonus");
        var gun = Trigger<gunScript>("gun");
        gun.gameObject.AddComponent<AudioSource>();
        gun.animateObject = Make("pusher", parent: gun.transform);
        gun.animateObject.AddComponent<Animation>();
        gun.pushVector = new Vector3(0, 0, 1000000);
        gun.sound = Clip("push");

        // Each Instantiate clone gets copies of this AudioSource, CapsuleCollider and
        // explodeScript. Its explosionSound still refers to this same clip, since only objects
        // inside the copied hierarchy are remapped.
        var explosion = Prefab("explosion");
        explosion.AddComponent<AudioSource>();
        explosion.AddComponent<CapsuleCollider>();
        explosion.AddComponent<explodeScript>().explosionSound = Clip("explosion");
        var barrel = Trigger<explosionScript>("barrel", new Vector3(5, 0, 30));
        barrel.gameObject.AddComponent<AudioSource>();
        barrel.explosionPrefab = explosion;
        barrel.explosionSound = Clip("barrel");
        Make("Exploder").AddComponent<ExploderObject>();
        Trigger<billboardDestroyScript>("billboard", new Vector3(-20, 0, 40));
        Trigger<catapultScript>("catapult").gameObject.AddComponent<Rigidbody>().mass = 1000;
        Make("zatvorEnd", tag: "zatvorEnd").AddComponent<Collider>();

        var bowling = Trigger<bowlingDisableControlsScript>("bowling");
        bowling.mainSceneObject = mainScene.gameObject;
        // Ten pins, pin0 to pin9, stand one unit apart at x 0 to 9 and z 120, and skittles lists
        // them in that order. They have no collider, so Touch cannot reach them.
        bowling.skittles = Enumerable.Range(0, 10).Select(i => Make("pin" + i, new Vector3(i, 0, 120)).AddComponent<skittleScript>().gameObject).ToArray();
        // The disable-controls and lose triggers are given the same mainScene object as the
        // bowling trigger.
        Trigger<disableControlsTriggerScript>("disableControls").mainSceneObject = mainScene.gameObject;
        Trigger<looseTriggerScript>("lose").mainSceneObject = mainScene.gameObject;
        Make("waterTile").AddComponent<Collider>();
        Make("skidmark").AddComponent<destroySkidmark>();
    }
}
