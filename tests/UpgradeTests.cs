/*
 * Opens the menu straight onto the upgrade page and checks bike browsing with its limits and
 * stats, buying with coins or through the ad manager, share and unlock-all rewards, how riding
 * loads the chosen level or the Help scene, and the back and coin buttons.
 */
using UnityEngine;
using Xunit;

public class UpgradeTests : Play
{
    static void OpenUpgrade()
    {
        Open("Menu", UIManager.DefaultPage.showUpgrade);
    }

    [Fact]
    public void BrowsingStepsOneBikeWithItsLockInAppPanelAndStats()
    {
        OpenUpgrade();
        // Bike 1 starts unlocked with prev disabled, and a locked bike also shows the in-app
        // panel.
        Assert.Contains("prev (disabled) next unlockall Bike1 overlay1 { unlocked } stat1 0.4 stat2 0.7 stat3 0.55 }", Page);
        Tap("Upgrade.OnNextBikeClick");
        Assert.Contains("prev next unlockall Bike2 overlay2 { locked } stat1 0.4 stat2 0.75 stat3 0.35 inapp }", Page);
        Tap("Upgrade.OnPrevBikeClick");
        Assert.Contains("prev (disabled) next unlockall Bike1 overlay1 { unlocked } stat1 0.4 stat2 0.7 stat3 0.55 }", Page);
    }

    [Fact]
    public void PrevAndNextStopAtBike1AndBike19()
    {
        OpenUpgrade();
        Tap("Upgrade.OnPrevBikeClick");
        Assert.Contains("prev (disabled) next unlockall Bike1 overlay1 { unlocked }", Page);
        // Nineteen next taps from bike 1 end on bike 19 with next disabled, so the last tap is
        // ignored.
        for (int i = 0; i < 19; i++)
            Tap("Upgrade.OnNextBikeClick");
        Assert.Contains("prev next (disabled) unlockall Bike19 overlay19 { locked } stat1 1 stat2 1 stat3 1 inapp }", Page);
    }

    [Fact]
    public void BuyingABikeTakesItsCostAndUnlocksIt()
    {
        GameManager.SavedCoins = 6000;
        OpenUpgrade();
        // Bike 2 costs 5000: from 6000, 1000 is left, and a 21-flag bike key is written with its
        // first two flags set.
        Tap("Upgrade.OnNextBikeClick", "Upgrade.OnBuyClick 2");
        Assert.Equal(1000, GameManager.SavedCoins);
        Assert.Equal("110000000000000000000", PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY"));
        Assert.Contains("coins \"1000\"", Page);
        Assert.Contains("Bike2 overlay2 { unlocked }", Page);
    }

    [Fact]
    public void ShortOfCoinsTheAdManagerIsAskedAndNothingUnlocks()
    {
        GameManager.SavedCoins = 4999;
        OpenUpgrade();
        // With 4999, one coin short, the ad manager is asked to sell item 1 and the save stays as
        // it was.
        Tap("Upgrade.OnNextBikeClick", "Upgrade.OnBuyClick 2");
        Assert.Contains("AdManager: BuyItem(1) unpaid", output.ToString());
        Assert.Equal(4999, GameManager.SavedCoins);
        Assert.Contains("Bike2 overlay2 { locked }", Page);
        Assert.False(PlayerPrefs.HasKey("BMXBIKEUNLOCKERSKEY"));
    }

    [Fact]
    public void SharingUnlocksBike2AndBike4ThreeSecondsLater()
    {
        OpenUpgrade();
        // Both shares land together between 2.9 and 3 seconds later and set flags 2 and 4.
        Tap("Upgrade.ShareSecondBike", "Upgrade.ShareFourthBike", "wait 2.9");
        Assert.False(PlayerPrefs.HasKey("BMXBIKEUNLOCKERSKEY"));
        Tap("wait 0.1");
        Assert.Equal("110100000000000000000", PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY"));
    }

    [Fact]
    public void UnlockAllBikesUnlocksBikes1To5()
    {
        OpenUpgrade();
        // Only the first five bike flags are set.
        Tap("Upgrade.UnlockAllBikes_int");
        Assert.Equal("111110000000000000000", PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY"));
    }

    [Fact]
    public void RidingALevelPastTheFirstLoadsItAtOnce()
    {
        GameManager.selectedlevel = 3;
        OpenUpgrade();
        // A level past the first loads straight away, with the chosen bike stored.
        Tap("Upgrade.UsingBike 2");
        Assert.Equal(2, GameManager.selectedbike);
        Assert.Equal("Level 3", Application.loadedLevelName);
    }

    [Fact]
    public void Level1LoadsHelpUntilTheHelpKeyExistsThenLevel1ASecondLater()
    {
        OpenUpgrade();
        // Without the help key, level 1 goes to Help; with the key, the Loading page shows for a
        // second before Level 1 loads.
        Tap("Upgrade.UsingBike 1");
        Assert.Equal("Help", Application.loadedLevelName);
        PlayerPrefs.SetString("bmxracerhelpkey", "1");
        OpenUpgrade();
        Tap("Upgrade.UsingBike 1", "wait 0.9");
        Assert.Equal("  page: Loading", Page);
        Tap("wait 0.1");
        Assert.Equal("Level 1", Application.loadedLevelName);
    }

    [Fact]
    public void BackGoesToTheLevelSelectionAndCoinsToTheShopWhoseBackReturnsHere()
    {
        OpenUpgrade();
        Tap("Upgrade.OnCoinsClick");
        Assert.StartsWith("  page: Shop", Page);
        Tap("Shop.OnBackClick");
        Assert.StartsWith("  page: Upgrade", Page);
        Tap("Upgrade.OnBackClick");
        Assert.StartsWith("  page: LevelSelection", Page);
    }
}
