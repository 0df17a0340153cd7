using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void OnlyTheNewestLevelUnlocksTheNextAndBestStarsStay()
    {
        Assert.Equal(2, DataManager.OnLevelComplete(1, "Level1", 2));
        Assert.Equal(2, DataManager.OnLevelComplete(2, "Level1", 1));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelCompleted"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level1"));
    }
}
