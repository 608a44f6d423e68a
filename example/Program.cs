/*
 * Builds one "GamePlay" scene by hand, wires each component's fields, delivers Awake and then
 * Start, and plays a short scripted session. Each step runs one player action, then one Update
 * pass, then prints the state the scripts left behind. The static fields keep the objects that the
 * printout reads. The order matters: the first LoadScene clears whatever is left over, every
 * object exists before Awake, and Awake reaches all of them before any Start runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part for the game's scripts: builds one "GamePlay" scene with its fields wired
/// as the editor would wire them, delivers Awake, Start and Update, then a short session of a
/// player's steps, printing after each what the scripts made of it. Art and sounds are blank.
/// </summary>
public static class Program
{
    /// <summary>
    /// Kept as static references so that Step can read their state after every action, even once a
    /// scene load has destroyed their objects.
    /// </summary>
    static Text cash;
    static CheckDailyBonuns checkDailyBonus;
    static DailyBonusUiController dailyBonus;
    static UiController ui;
    static Quadrantsmanager quadrantsManager;
    static DailyLevel dailyLevel;
    static CustomSoundManager music;
    static NetworkManager network;
    static AudioSource clickSound;
    static PlayerSelection selection;

    /// <summary>
    /// The tag lets objects be found by tag, as Camera.main finds the one tagged "MainCamera".
    /// </summary>
    static T Add<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The object has only its Transform. SetParent only appends it to the parent's children, so
    /// GetChild indexes follow creation order.
    /// </summary>
    static GameObject Blank(string name, bool active = true, Transform parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(active);
        if (parent != null)
            gameObject.transform.SetParent(parent, false);
        return gameObject;
    }

    // Awake reaches every object, as each one wakes when it is first activated; Start and Update
    // reach the active ones.
    static void Deliver(string message)
    {
        // Each GameObject has exactly one Transform, so iterating Transforms sends the message to
        // each object once.
        foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>(message == "Awake"))
            t.gameObject.SendMessage(message);
    }

    /// <summary>
    /// The Update pass after the action lets per-frame scripts, such as the cash text and the
    /// music, catch up before the state is printed.
    /// </summary>
    static void Step(string what, Action action)
    {
        action();
        Deliver("Update");
        Console.WriteLine("== " + what);
        Console.WriteLine("   cash shown: " + cash.text + ", gift day: " + checkDailyBonus.CurrentGiftStatus()
            + ", interactable days: " + string.Join(" ", dailyBonus.RewardImages.Where(b => b.interactable).Select(b => b.name))
            + ", bonus panel open: " + dailyBonus.gameObject.activeSelf);
        // The implicit bool is false for a destroyed object as well as for null, so either case
        // prints "none".
        Console.WriteLine("   pickup button: " + ui.pickupBtn.activeSelf + ", to pick up: " + (ui.tempObject ? ui.tempObject.name : "none"));
        Console.WriteLine("   active quadrants: " + string.Join(" ", quadrantsManager.quadrants.Where(q => q.activeSelf).Select(q => q.name))
            + ", items at: " + string.Join(" ", dailyLevel.itemForEachLevel.Select(i => i.name + "(" + i.transform.position.x + "," + i.transform.position.z + ")")));
        Console.WriteLine("   music: " + music.auidoSource.clip.name + ", scene: " + SceneManager.GetActiveScene().name
            + ", click sound playing: " + clickSound.isPlaying + ", character: " + selection.index);
        Console.WriteLine("   loading screen: " + ui.loadingScreen.activeSelf + ", hosting: " + network.isNetworkActive);
    }

    public static void Main()
    {
        // Loading first destroys every object not kept by DontDestroyOnLoad and names the active
        // scene, which the music checks every Update.
        SceneManager.LoadScene("GamePlay");
        Add<GameConfiguration>("GameConfiguration");
        cash = Add<Text>("CashText");
        cash.gameObject.AddComponent<CashUpdate>();

        // The panel starts hidden; DailyBonusTests shows that Start opens it on a first launch.
        dailyBonus = Add<DailyBonusUiController>("DailyBonus");
        dailyBonus.gameObject.SetActive(false);
        dailyBonus.RewardImages = new List<Button>();
        dailyBonus.RewardAmount = new List<int>();
        // Each button's children are, in order, the "Collected" mark at index 0 and the "Amount"
        // text at index 1. DailyBonusTests reads them by those indexes and expects the coins
        // effect at index 2. Day 3 sits at x 300 and pays 1500.
        for (int day = 1; day <= 7; day++)
        {
            Button button = Add<Button>("Day" + day);
            button.transform.SetParent(dailyBonus.transform, false);
            button.transform.position = new Vector3(day * 100, 0, 0);
            Blank("Collected", false, button.transform);
            Add<Text>("Amount").transform.SetParent(button.transform, false);
            dailyBonus.RewardImages.Add(button);
            dailyBonus.RewardAmount.Add(day * 500);
        }
        dailyBonus.CoinsEffect = Blank("CoinsEffect", false);
        dailyBonus.CoinSound = new AudioClip { name = "CoinSound" };
        checkDailyBonus = Add<CheckDailyBonuns>("CheckDailyBonus");
        checkDailyBonus.DailyBonus = dailyBonus.gameObject;
        // Tagged so that Camera.main can find it.
        Add<Camera>("Main Camera", "MainCamera");
        clickSound = Add<AudioSource>("ButtonClickSound", "ButtonClick");

        ui = Add<UiController>("UiController");
        ui.pickupBtn = Blank("PickupBtn", false);
        ui.loadingScreen = Blank("LoadingScreen", false);
        CustomPickup pickup = Add<CustomPickup>("Axe");
        // The "Player" tag is what the pickup and quadrant triggers react to; WorldTests shows
        // that an untagged collider is ignored.
        Collider player = Add<Collider>("Player", "Player");

        quadrantsManager = Add<Quadrantsmanager>("Quadrants");
        // Spawn point i of quadrant q sits at x = q*1000, z = i*10. Entering Quadrant3 (q 2)
        // should therefore place WaterBottle at (2000,0) and Firewood at (2000,10).
        quadrantsManager.quadrants = new GameObject[4];
        for (int q = 0; q < 4; q++)
        {
            QuadrantTriggerController quadrant = Add<QuadrantTriggerController>("Quadrant" + (q + 1));
            quadrant.itemsSpawnPos = new Transform[2];
            for (int i = 0; i < 2; i++)
            {
                quadrant.itemsSpawnPos[i] = Blank("SpawnPoint" + i, true, quadrant.transform).transform;
                quadrant.itemsSpawnPos[i].position = new Vector3(q * 1000, 0, i * 10);
            }
            quadrantsManager.quadrants[q] = quadrant.gameObject;
        }
        dailyLevel = Add<DailyLevel>("DailyLevel");
        dailyLevel.itemForEachLevel = new[] { Blank("WaterBottle"), Blank("Firewood") };

        music = Add<CustomSoundManager>("Music");
        // No clip is set here; the first Update is expected to choose one for the "GamePlay"
        // scene.
        music.auidoSource = music.gameObject.AddComponent<AudioSource>();
        music.MainMenuBgSound = new AudioClip { name = "MainMenuMusic" };
        music.GameplayBgSound = new AudioClip { name = "GameplayMusic" };
        network = Add<NetworkManager>("NetworkManager");
        // Hosting starts on, so the Home step can show it turning off.
        network.isNetworkActive = true;
        GameCompletePanel gameComplete = Add<GameCompletePanel>("GameCompletePanel");
        gameComplete.HomeBtn = Add<Button>("HomeBtn");
        Add<GameFailedPanel>("GameFailedPanel").HomeBtn = Add<Button>("HomeBtn");
        Add<EnemyNames>("EnemyNames").enemynames = new[] { "Raider", "Scavenger", "Wolf" };
        GUICharacterPreset character = Add<GUICharacterPreset>("Character");
        // PlayerSelection copies this index in Start.
        character.Index = 2;
        selection = character.gameObject.AddComponent<PlayerSelection>();
        ShowItemTray itemTray = Add<ShowItemTray>("ItemTray");
        itemTray.showBtn = Add<Button>("ShowBtn");

        Deliver("Awake");
        Deliver("Start");
        Step("launch", () => { });
        // The message name is the gift status plus one: a status of 0 gives
        // "RewardCollected_Day1".
        int offered = checkDailyBonus.CurrentGiftStatus() + 1;
        Step("claim day " + offered, () => dailyBonus.gameObject.SendMessage("RewardCollected_Day" + offered));
        // SendMessage hands the player's collider to the trigger method as its one argument.
        Step("walk into the pickup", () => pickup.gameObject.SendMessage("OnTriggerEnter", player));
        Step("walk out of the pickup", () => pickup.gameObject.SendMessage("OnTriggerExit", player));
        Step("walk into Quadrant3", () => quadrantsManager.quadrants[2].SendMessage("OnTriggerEnter", player));
        Step("walk out of Quadrant3", () => quadrantsManager.quadrants[2].SendMessage("OnTriggerExit", player));
        // ConfigurationTests shows that first-run defaults leave the sound key at 0, the value at
        // which the click plays.
        Step("button click sound", () => GameConfiguration.PlayButtonSound());
        // Home loads "mainmenu", which destroys every unkept object. Step still prints their
        // fields through the static references, but the following Update reaches only kept
        // objects.
        Step("Home on the game-complete panel", () => gameComplete.onClickHome());
    }
}
