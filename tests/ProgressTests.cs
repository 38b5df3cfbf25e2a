using UnityEngine;
using Xunit;

public class ProgressTests
{
    static void Boot()
    {
        var root = new GameObject("_GameManager");
        root.AddComponent<_GameManager>();
        root.AddComponent<GameCenterPlugin>();
        Engine.Frame();
    }

    [Fact]
    public void Progress_saved_is_loaded_at_the_next_start()
    {
        string prefs = Fresh.Prefs();
        Fresh.Start(prefs);
        Boot();
        _GameManager.gameMONEY = 1234;
        _GameManager.NITRO_TIMES = 3;
        _GameManager.CAR2_AVAILABLE = 1;
        _GameManager.CAR_COLOR = "red";
        _GameManager.gameHighScore = 777;
        _GameManager.TUTORIAL = false;
        _GameManager.GIFT_TwitterFollow = true;
        _GameManager.SaveGame();

        Fresh.Start(prefs);
        Boot();
        Assert.Equal(1234, _GameManager.gameMONEY);
        Assert.Equal(3, _GameManager.NITRO_TIMES);
        Assert.Equal(1, _GameManager.CAR2_AVAILABLE);
        Assert.Equal("red", _GameManager.CAR_COLOR);
        Assert.Equal(777, _GameManager.gameHighScore);
        Assert.False(_GameManager.TUTORIAL);
        Assert.True(_GameManager.GIFT_TwitterFollow);
    }
}
