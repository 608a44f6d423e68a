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
        Send("Awake", "Start", "Update");
        Assert.Equal("88888888", cash.text);

        GameConfiguration.SetIntegerGameKeyValue(GameConfiguration.gameCashKey, 120);
        Send("Update");
        Assert.Equal("120", cash.text);
    }
}
