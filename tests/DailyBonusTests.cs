/*
 * Builds a daily bonus panel with seven day buttons and drives it through the "HasLogin",
 * "CurrentGiftCollected" and "LoginDayTime" keys. Each button has an inactive "Collected" mark at
 * child 0 and an "Amount" text at child 1. Day n pays n*100, and a camera is tagged "MainCamera".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyBonusTests : SceneTest
{
    readonly DailyBonusUiController panel;
    readonly List<Button> days = new List<Button>();

    public DailyBonusTests()
    {
        panel = Add<DailyBonusUiController>("DailyBonus");
        panel.gameObject.SetActive(false);
        for (int day = 1; day <= 7; day++)
        {
            Button button = Add<Button>("Day" + day);
            button.transform.position = new Vector3(day, 2, 0);
            GameObject mark = new GameObject("Collected");
            mark.SetActive(false);
            mark.transform.SetParent(button.transform, false);
            Add<Text>("Amount").transform.SetParent(button.transform, false);
            days.Add(button);
        }
        panel.RewardImages = days;
        panel.RewardAmount = Enumerable.Range(1, 7).Select(day => day * 100).ToList();
        panel.CoinsEffect = new GameObject("Coins");
        panel.CoinSound = new AudioClip { name = "Coin" };
        Add<CheckDailyBonuns>().DailyBonus = panel.gameObject;
        Add<Camera>().gameObject.tag = "MainCamera";
    }

    /// <summary>
    /// A day counts as collected when its first child, the mark, is active.
    /// </summary>
    static bool Collected(Button day) => day.transform.GetChild(0).gameObject.activeSelf;

    [Fact]
    public void FirstLaunchOpensThePanelOnTheCurrentDay()
    {
        Send("Awake", "Start");
        Assert.True(panel.gameObject.activeSelf);
        // On a first launch only day 1 can be claimed.
        Assert.Equal(new[] { true, false, false, false, false, false, false }, days.Select(d => d.interactable));
    }

    [Theory]
    [InlineData(23, false)]
    [InlineData(25, true)]
    public void LaterLaunchOpensThePanelOnlyAfter24Hours(int hoursAway, bool opens)
    {
        // With two gifts collected, day 3 (index 2) is next. It opens after 25 hours but not after
        // 23.
        PlayerPrefs.SetInt("HasLogin", 0);
        PlayerPrefs.SetInt("CurrentGiftCollected", 2);
        PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddHours(-hoursAway).ToString());
        Send("Awake", "Start");
        Assert.Equal(opens, panel.gameObject.activeSelf);
        Assert.Equal(opens, days[2].interactable);
    }

    [Fact]
    public void ClaimCreditsTheDayAndRestartsTheClock()
    {
        PlayerPrefs.SetInt(GameConfiguration.gameCashKey, 1000);
        Send("Awake", "Start");
        PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddDays(-3).ToString());
        // Day 3's amount reads "X" plus 3*100.
        Assert.Equal("X300", days[2].transform.GetChild(1).GetComponent<Text>().text);

        panel.gameObject.SendMessage("RewardCollected_Day1");
        // 1000 + 100 = 1100 cash, and the same 100 is stored as "gold".
        Assert.Equal(1100, PlayerPrefs.GetInt(GameConfiguration.gameCashKey));
        Assert.Equal(100, PlayerPrefs.GetInt("gold"));
        Assert.True(Collected(days[0]));
        Assert.False(days[0].interactable);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentGiftCollected"));
        Assert.InRange(DateTime.Now - Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime")), TimeSpan.Zero, TimeSpan.FromMinutes(1));
        // The coins effect is cloned under the button as its third child, at the button's position
        // (1,2).
        Transform effect = days[0].transform.GetChild(2);
        Assert.Equal("Coins(Clone)", effect.name);
        Assert.Equal((1f, 2f), (effect.position.x, effect.position.y));
        // PlayClipAtPoint plays through a new AudioSource, so the test searches every source for
        // the coin clip.
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<AudioSource>(), s => s.clip == panel.CoinSound && s.isPlaying);

        panel.ClosePress();
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void CollectedDaysShowTheirMarkAndDaySevenWrapsToDayZero()
    {
        PlayerPrefs.SetInt("HasLogin", 0);
        // Six gifts collected: the first six marks show.
        PlayerPrefs.SetInt("CurrentGiftCollected", 6);
        PlayerPrefs.SetString("LoginDayTime", DateTime.Now.ToString());
        Send("Awake");
        Assert.Equal(new[] { true, true, true, true, true, true, false }, days.Select(Collected));

        // Claiming day 7 wraps the collected count back to 0.
        panel.gameObject.SendMessage("RewardCollected_Day7");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentGiftCollected"));
        Assert.True(Collected(days[6]));
    }
}
