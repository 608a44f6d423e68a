/*
 * Covers the world scripts with a "Player"-tagged collider and an untagged "Rock" made in the
 * constructor. The tests check the pickup prompt, music per scene, the Home buttons, the character
 * index, quadrant switching, and objects that survive a scene load.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests : SceneTest
{
    readonly Collider player;
    readonly Collider other;

    public WorldTests()
    {
        player = Add<Collider>("Player");
        player.gameObject.tag = "Player";
        other = Add<Collider>("Rock");
    }

    [Fact]
    public void PickupPromptFollowsThePlayerOnly()
    {
        UiController ui = Add<UiController>();
        ui.pickupBtn = new GameObject("PickupBtn");
        ui.pickupBtn.SetActive(false);
        CustomPickup pickup = Add<CustomPickup>();
        Send("Awake", "Start");

        // The untagged rock neither shows nor hides the prompt.
        pickup.gameObject.SendMessage("OnTriggerEnter", other);
        Assert.False(ui.pickupBtn.activeSelf);
        pickup.gameObject.SendMessage("OnTriggerEnter", player);
        Assert.True(ui.pickupBtn.activeSelf);
        Assert.Same(pickup.gameObject, ui.tempObject);
        pickup.gameObject.SendMessage("OnTriggerExit", other);
        Assert.True(ui.pickupBtn.activeSelf);
        pickup.gameObject.SendMessage("OnTriggerExit", player);
        Assert.False(ui.pickupBtn.activeSelf);
        // Leaving also clears the object to pick up.
        Assert.Null(ui.tempObject);
    }

    [Theory]
    [InlineData("mainmenu", "Menu")]
    [InlineData("GamePlay", "Gameplay")]
    [InlineData("Shop", "Before")]
    public void MusicFollowsTheScene(string scene, string clip)
    {
        SceneManager.LoadScene(scene);
        CustomSoundManager music = Add<CustomSoundManager>();
        music.auidoSource = music.gameObject.AddComponent<AudioSource>();
        music.auidoSource.clip = new AudioClip { name = "Before" };
        music.auidoSource.Play();
        music.MainMenuBgSound = new AudioClip { name = "Menu" };
        music.GameplayBgSound = new AudioClip { name = "Gameplay" };
        Send("Update");
        Assert.Equal(clip, music.auidoSource.clip.name);
        Assert.True(music.auidoSource.isPlaying);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HomeShowsLoadingLoadsTheMenuAndStopsTheHost(bool failed)
    {
        UiController ui = Add<UiController>();
        ui.loadingScreen = new GameObject("Loading");
        ui.loadingScreen.SetActive(false);
        NetworkManager network = Add<NetworkManager>();
        network.isNetworkActive = true;
        GameObject panel = new GameObject("Panel");
        if (failed)
            panel.AddComponent<GameFailedPanel>();
        else
            panel.AddComponent<GameCompletePanel>();
        // Awake sets NetworkManager.singleton, which the Home click is expected to stop.
        Send("Awake", "Start");

        panel.SendMessage("onClickHome");
        Assert.True(ui.loadingScreen.activeSelf);
        // This load destroys every unkept object; the assertions read them through the references
        // held here.
        Assert.Equal("mainmenu", SceneManager.GetActiveScene().name);
        Assert.False(NetworkManager.singleton.isNetworkActive);
    }

    [Fact]
    public void CharacterChoiceReadsThePreset()
    {
        GUICharacterPreset preset = Add<GUICharacterPreset>();
        preset.Index = 3;
        PlayerSelection selection = preset.gameObject.AddComponent<PlayerSelection>();
        Send("Start");
        Assert.Equal(3, selection.index);
    }

    [Fact]
    public void EnteringAQuadrantLeavesOnlyItActiveAndMovesTheItemsThere()
    {
        Quadrantsmanager manager = Add<Quadrantsmanager>();
        manager.quadrants = new GameObject[3];
        for (int q = 0; q < 3; q++)
        {
            QuadrantTriggerController quadrant = Add<QuadrantTriggerController>("Quadrant" + q);
            // Spawn point i of quadrant q sits at x = q*100 + i.
            quadrant.itemsSpawnPos = new[] { new GameObject("A").transform, new GameObject("B").transform, new GameObject("C").transform };
            for (int i = 0; i < 3; i++)
                quadrant.itemsSpawnPos[i].position = new Vector3(q * 100 + i, 0, 0);
            manager.quadrants[q] = quadrant.gameObject;
        }
        DailyLevel level = Add<DailyLevel>();
        level.itemForEachLevel = new[] { new GameObject("Water"), new GameObject("Missing"), new GameObject("Wood") };
        // The destroyed item stays in the array. Expecting its x to stay 0, not 101, means
        // destroyed items are skipped.
        Object.Destroy(level.itemForEachLevel[1]);
        Send("Awake");
        GameObject entered = manager.quadrants[1];

        entered.SendMessage("OnTriggerEnter", other);
        Assert.All(manager.quadrants, q => Assert.True(q.activeSelf));
        Assert.Equal(0f, level.itemForEachLevel[0].transform.position.x);
        entered.SendMessage("OnTriggerEnter", player);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(manager.quadrants, q => q.activeSelf));
        // Entering quadrant 1 moves Water to spawn point 0 (x 100) and Wood to spawn point 2 (x
        // 102).
        Assert.Equal(new[] { 100f, 0f, 102f }, System.Array.ConvertAll(level.itemForEachLevel, i => i.transform.position.x));
        // A non-player leaving keeps the other quadrants hidden; only the player's exit
        // reactivates all of them.
        entered.SendMessage("OnTriggerExit", other);
        Assert.False(manager.quadrants[0].activeSelf);
        entered.SendMessage("OnTriggerExit", player);
        Assert.All(manager.quadrants, q => Assert.True(q.activeSelf));
    }

    [Fact]
    public void EnemyNamesSurviveASceneLoad()
    {
        Add<EnemyNames>().enemynames = new[] { "Raider" };
        Send("Awake");
        SceneManager.LoadScene("mainmenu");
        // LoadScene destroys every object not kept, so this passes only if Awake marked the names
        // object with DontDestroyOnLoad.
        Assert.True(EnemyNames.instance);
        Assert.Equal(new[] { "Raider" }, EnemyNames.instance.enemynames);
    }

    [Fact]
    public void ItemTraySurvivesASceneLoadAndTogglesBetweenItsHandlers()
    {
        ShowItemTray tray = Add<ShowItemTray>();
        Send("Awake");
        SceneManager.LoadScene("mainmenu");
        Assert.True(tray);
        // The private flag is read by reflection. It starts false, so three presses give true,
        // false, true.
        FieldInfo hidden = typeof(ShowItemTray).GetField("isHidden", BindingFlags.NonPublic | BindingFlags.Instance);
        foreach (bool expected in new[] { true, false, true })
        {
            tray.ShowHideBtn();
            Assert.Equal(expected, hidden.GetValue(tray));
        }
    }
}
