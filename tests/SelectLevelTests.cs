/*
 * Opens the menu straight onto level selection and checks how the page is built from the saved
 * lock flags and coins, how video watches count down and unlock a level, the coin reward,
 * unlocking everything, choosing a level and the back and coin buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SelectLevelTests : Play
{
    static void OpenLevels()
    {
        Open("Menu", UIManager.DefaultPage.showLevels);
    }

    [Fact]
    public void TheLevelsComeFromTheSave()
    {
        PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "1110000000000000000000000");
        GameManager.SavedCoins = 1234;
        OpenLevels();
        Assert.Contains("coins \"1234\"", Page);
        // Three '1' flags give three open levels, the fourth is disabled with its video badge, and
        // the content sits at x -800.
        Assert.Contains("content at (-800, 0, 0) { LRoot { Level1 Level2 Level3 Level4 (disabled) { lock videos { badge { count \"4\" } } }", Page);
    }

    [Fact]
    public void VideosUnlockALevelWhenItsCountReachesZero()
    {
        OpenLevels();
        // Each success applies to the level picked by the click before it, and two successes open
        // level 2 and set its flag in the save.
        Tap("SelectLevel.OnVidClick 2", "SelectLevel.WatchUnlockVidSuccess");
        Assert.Contains("Level2 (disabled) { lock videos { badge { count \"1\" } } }", Page);
        Tap("SelectLevel.OnVidClick 2", "SelectLevel.WatchUnlockVidSuccess");
        Assert.Contains("Level1 Level2 Level3 (disabled)", Page);
        Assert.Equal("1100000000000000000000000", PlayerPrefs.GetString("BMXRACERLEVELLOCKS"));
    }

    [Fact]
    public void AVideoSuccessWithNoLevelChosenChangesNothing()
    {
        OpenLevels();
        Tap("SelectLevel.WatchUnlockVidSuccess");
        Assert.False(PlayerPrefs.HasKey("VideosUnlocks"));
        // A success with nothing picked writes no key, and after one picked success the second
        // character goes from c to b while the repeated success adds nothing.
        Tap("SelectLevel.OnVidClick 2", "SelectLevel.WatchUnlockVidSuccess", "SelectLevel.WatchUnlockVidSuccess");
        Assert.Equal("bbdefghijklmnopqrstuvvvvv", PlayerPrefs.GetString("VideosUnlocks"));
    }

    [Fact]
    public void AWatchedVideoAdds1000Coins()
    {
        OpenLevels();
        // Starting from zero, the reward checked is 1000 coins, and the label updates at once.
        Tap("SelectLevel.OnVideo_200_Coins");
        Assert.Equal(1000, GameManager.SavedCoins);
        Assert.Contains("coins \"1000\"", Page);
    }

    [Fact]
    public void UnlockAllLevelsUnlocksThemAndItsButtonIsDisabledNextTime()
    {
        OpenLevels();
        Tap("SelectLevel.UnlockAllLevels");
        Assert.Contains("LRoot { " + string.Join(" ", Enumerable.Range(1, 25).Select(n => "Level" + n)) + " }", Page);
        Assert.Contains("unlockall icons", Page);
        // Going back through the menu rebuilds the page, where the unlock-all button now shows as
        // disabled.
        Tap("SelectLevel.OnBackClick", "Menu.OnPlayClick", "wait 0.5");
        Assert.Contains("unlockall (disabled)", Page);
    }

    [Fact]
    public void ChoosingALevelResetsTheCheckpointAndOpensTheUpgradePage()
    {
        PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "1110000000000000000000000");
        OpenLevels();
        CheckPointController.lastCheckPoint = new GameObject("checkpoint").AddComponent<CheckPointController>();
        Tap("SelectLevel.OnIconClick 3");
        Assert.Null(CheckPointController.lastCheckPoint);
        Assert.Equal(3, GameManager.selectedlevel);
        Assert.StartsWith("  page: Upgrade", Page);
    }

    [Fact]
    public void BackGoesToTheMenuAndCoinsToTheShopWhoseBackReturnsHere()
    {
        OpenLevels();
        Tap("SelectLevel.OnCoinsClick");
        Assert.StartsWith("  page: Shop", Page);
        Tap("Shop.OnBackClick");
        Assert.StartsWith("  page: LevelSelection", Page);
        Tap("SelectLevel.OnBackClick");
        Assert.StartsWith("  page: Menu", Page);
    }
}
