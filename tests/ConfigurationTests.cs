/*
 * Exercises GameConfiguration's static key helpers over PlayerPrefs, which SceneTest empties
 * before each test. The tests cover the cash text, first-run defaults and the single surviving
 * configuration, clamped increments, the mission clock and states, and the click sound.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConfigurationTests : SceneTest
{
    [Fact]
    public void CashCounterShowsStoredCashOnEachUpdate()
    {
        Add<GameConfiguration>();
        Text cash = Add<Text>("Cash");
        cash.gameObject.AddComponent<CashUpdate>();
        // Awake writes the first-run cash of 88888888, and a later Update copies it into the text.
        Send("Awake", "Start", "Update");
        Assert.Equal("88888888", cash.text);

        // The text shows 120 after the next Update, so the counter rereads the stored value every
        // frame.
        GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameCashKey, 120);
        Send("Update");
        Assert.Equal("120", cash.text);
    }

    [Fact]
    public void FirstRunWritesDefaultsOnceAndALaterConfigurationDestroysItself()
    {
        GameConfiguration first = Add<GameConfiguration>();
        Send("Awake");
        Assert.Equal(88888888, GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey));
        Assert.Equal("SideArms", GameConfiguration.GetStringGameKeyValue(GameConfiguration.selectedLastWeaponTypeKey));
        Assert.True(PlayerPrefs.HasKey(GameConfiguration.gameSoundKey) && PlayerPrefs.HasKey(GameConfiguration.gameMusicKey));
        // Both keys exist and their sum is 0, so first run leaves sound and music at 0.
        Assert.Equal(0, GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameSoundKey) + GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameMusicKey));

        GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameCashKey, 5);
        GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.selectedLevelKey, 3);
        // The second configuration is destroyed, so it tests false, and the first stays as
        // instance. Cash keeps 5, but the selected level goes from 3 back to 1: the second Awake
        // still resets the level while skipping the first-run defaults.
        GameConfiguration second = Add<GameConfiguration>();
        second.gameObject.SendMessage("Awake");
        Assert.False(second);
        Assert.Same(first, GameConfiguration.instance);
        Assert.Equal(5, GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.gameCashKey));
        Assert.Equal(1, GameConfiguration.GetIntegerGameKeyValue(GameConfiguration.selectedLevelKey));
    }

    [Fact]
    public void VariableChangeAddsAndClampsAtZero()
    {
        // 30 then -10 gives 20. A further -50 would give -30, which is clamped to 0.
        GameConfiguration.SetVariableIntegerGameKeyValue("Wood", 30);
        GameConfiguration.SetVariableIntegerGameKeyValue("Wood", -10);
        Assert.Equal(20, GameConfiguration.GetIntegerGameKeyValue("Wood"));
        GameConfiguration.SetVariableIntegerGameKeyValue("Wood", -50);
        Assert.Equal(0, GameConfiguration.GetIntegerGameKeyValue("Wood"));
    }

    [Fact]
    public void PlayingMissionStartsTheClockCountedInWholeSeconds()
    {
        Assert.False(GameConfiguration.timeAlreadySet());
        GameConfiguration.PlayingMission(4);
        Assert.True(GameConfiguration.isPlayingMision(out int playing));
        Assert.Equal(4, playing);
        Assert.Equal(4, GameConfiguration.currentMission());
        Assert.True(GameConfiguration.timeAlreadySet());
        Assert.NotEqual("null", GameConfiguration.GetStringGameKeyValue(GameConfiguration.missionStartKey));

        // The start is stored in round-trip "O" format 90.5 seconds back. Whole seconds are
        // counted, so 90.5 plus a few elapsed milliseconds still reads 90.
        GameConfiguration.SetStringGameKeyValue(GameConfiguration.missionStartKey, DateTime.Now.AddSeconds(-90.5).ToString("O"));
        Assert.Equal(90, GameConfiguration.CalculateTimeDifference());
        Assert.True(GameConfiguration.timeAlreadySet());
    }

    [Fact]
    public void WaitingKeepsTheFirstMissionAndResetClearsAll()
    {
        GameConfiguration.PlayingMission(4);
        GameConfiguration.StartWaitingForNewMission(5);
        // The second call does not replace the mission already waiting, 5. Waiting also ends the
        // playing state.
        GameConfiguration.StartWaitingForNewMission(6);
        Assert.True(GameConfiguration.isWaitingforMission(out int waiting));
        Assert.Equal(5, waiting);
        Assert.False(GameConfiguration.isPlayingMision(out _));

        // After reset, the start key holds the literal string "null", and the time difference
        // comes out as 0 or 1 seconds.
        GameConfiguration.resetGame();
        Assert.False(GameConfiguration.isWaitingforMission());
        Assert.False(GameConfiguration.timeAlreadySet());
        Assert.Equal(0, GameConfiguration.currentMission());
        Assert.Equal("null", GameConfiguration.GetStringGameKeyValue(GameConfiguration.missionStartKey));
        Assert.InRange(GameConfiguration.CalculateTimeDifference(), 0, 1);
    }

    [Fact]
    public void ButtonClickSoundPlaysOnlyWhenSoundIsOn()
    {
        AudioSource click = Add<AudioSource>();
        click.gameObject.tag = "ButtonClick";
        // A sound value of 1 leaves the click silent; 0 plays it. The source is tagged
        // "ButtonClick" before either call.
        GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameSoundKey, 1);
        GameConfiguration.PlayButtonSound();
        Assert.False(click.isPlaying);

        GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameSoundKey, 0);
        GameConfiguration.PlayButtonSound();
        Assert.True(click.isPlaying);
    }
}
