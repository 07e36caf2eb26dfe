/*
 * Checks the menu scene and the pages reached from it: the start-up call to the ad manager, the
 * upgrade of older saves, the sound toggles on Menu and Setting, the delayed level selection, the
 * ad-manager buttons and the shop, whose buttons disable for what the save already owns.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartShowsTheMenuPlaysMusicAndTellsTheAdManager()
    {
        Open("Menu");
        Assert.StartsWith("  page: Menu {", Page);
        Assert.True(Playing("music"));
        Assert.Contains("AdManager: RunActions(Menu, 0, 0)", output.ToString());
    }

    [Fact]
    public void AnOlderSaveGetsFiveLockedLevelsAndTheirVideoCounts()
    {
        // A 20-flag lock string counts as an older save: it is padded with five '0' flags to 25,
        // the level-25 key is written, and the video string gets five 'v's appended.
        PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "11000000000000000000");
        PlayerPrefs.SetString("VideosUnlocks", "bcdefghijklmnopqrstu");
        Open("Menu");
        Assert.Equal("1100000000000000000000000", PlayerPrefs.GetString("BMXRACERLEVELLOCKS"));
        Assert.Equal("IncSuc", PlayerPrefs.GetString("bmxracerbikelevel__25"));
        Assert.Equal("bcdefghijklmnopqrstuvvvvv", PlayerPrefs.GetString("VideosUnlocks"));
    }

    [Fact]
    public void A25FlagSaveIsLeftAsItIs()
    {
        // With 25 flags already present, none of the three keys is changed or created.
        PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "1110000000000000000000000");
        Open("Menu");
        Assert.Equal("1110000000000000000000000", PlayerPrefs.GetString("BMXRACERLEVELLOCKS"));
        Assert.False(PlayerPrefs.HasKey("bmxracerbikelevel__25"));
        Assert.False(PlayerPrefs.HasKey("VideosUnlocks"));
    }

    [Fact]
    public void TheMenuMutesUnmutesAndShowsTheCurrentStateEachTimeItIsShown()
    {
        Open("Menu");
        Tap("Menu.On_Click");
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("sound { Off }", Page);
        Tap("Menu.Off_Click");
        Assert.Equal(1, AudioListener.volume);
        Assert.Contains("sound { On }", Page);
        // Setting's On_Click mutes, and the menu shown after Back reflects that state rather than
        // the one it last showed.
        Tap("Menu.OnSettingClick", "Setting.On_Click", "Setting.OnBackClick");
        Assert.Contains("sound { Off }", Page);
    }

    [Fact]
    public void PlayShowsTheLevelSelectionHalfASecondLater()
    {
        Open("Menu");
        // The page switches between 0.4 and 0.5 seconds after the tap, and the menu object is then
        // hidden.
        Tap("Menu.OnPlayClick", "wait 0.4");
        Assert.StartsWith("  page: Menu", Page);
        Tap("wait 0.1");
        Assert.StartsWith("  page: LevelSelection", Page);
        Assert.False(UIManager.Instance.Menu.activeSelf);
        Assert.True(Playing("click"));
    }

    [Fact]
    public void MoreGamesAchievementsAndLeaderboardsGoToTheAdManagerAndRateUsClicks()
    {
        Open("Menu");
        Tap("Menu.MoreGTAGames", "Menu.achivements", "Menu.leaderboards");
        Assert.Contains("AdManager: ShowMoreGames", output.ToString());
        Assert.Contains("AdManager: ShowAchievements", output.ToString());
        Assert.Contains("AdManager: ShowLeaderBoards", output.ToString());
        // The three ad-manager buttons play no click sound, while Rate Us does.
        Assert.False(Playing("click"));
        Tap("Menu.RateUsClick");
        Assert.True(Playing("click"));
    }
}

public class SettingTests : Play
{
    [Fact]
    public void SettingsMutesUnmutesAndShowsTheCurrentStateEachTimeItOpens()
    {
        Open("Menu");
        Tap("Menu.OnSettingClick");
        Assert.Equal("  page: Setting { On }", Page);
        Tap("Setting.On_Click");
        Assert.Equal(0, AudioListener.volume);
        // Reopening Setting after the menu unmuted shows On again, so the page follows the current
        // volume each time it opens.
        Tap("Setting.OnBackClick", "Menu.Off_Click", "Menu.OnSettingClick");
        Assert.Equal("  page: Setting { On }", Page);
        Tap("Setting.On_Click", "Setting.Off_Click");
        Assert.Equal(1, AudioListener.volume);
        Tap("Setting.OnBackClick");
        Assert.StartsWith("  page: Menu", Page);
    }
}

public class ShopTests : Play
{
    [Fact]
    public void TheShopOpensFromTheMenuItsButtonsClickAndBackReturnsThere()
    {
        Open("Menu");
        Tap("Menu.OnShopClick");
        Assert.StartsWith("  page: Shop", Page);
        Assert.DoesNotContain("(disabled)", Page);
        foreach (string purchase in new[] { "OnNoAdsClick", "OnUnlockBikesClick", "OnUnlockLevelsClick", "OnUnlockBikesnLevelsClick" })
        {
            // Waiting a second lets the previous click end, so each purchase button is shown to
            // play its own click.
            Tap("wait 1");
            Assert.False(Playing("click"));
            Tap("Shop." + purchase);
            Assert.True(Playing("click"));
        }
        Tap("Shop.OnBackClick");
        Assert.StartsWith("  page: Menu", Page);
    }

    [Fact]
    public void OwnedContentDisablesItsButtonsAndTheBundleNeedsBoth()
    {
        // Owning no-ads disables its button, and 25 '1' flags own all levels, yet the bundle stays
        // enabled until the bike key is also all '1', so it needs both.
        PlayerPrefs.SetString("noadsdata", "true");
        PlayerPrefs.SetString("BMXRACERLEVELLOCKS", "1111111111111111111111111");
        Open("Menu");
        Tap("Menu.OnShopClick");
        Assert.Contains("noads (disabled) { label \"noads\" badge }", Page);
        Assert.Contains("allbikes { label \"allbikes\" price badge }", Page);
        Assert.Contains("alllevels (disabled) { label \"alllevels\" price }", Page);
        Assert.Contains("bundle { label \"bundle\" price badge }", Page);
        PlayerPrefs.SetString("BMXBIKEUNLOCKERSKEY", "11111");
        // The shop is reopened so that the bike key written just above is read.
        Tap("Shop.OnBackClick", "Menu.OnShopClick");
        Assert.Contains("allbikes (disabled) { label \"allbikes\" badge }", Page);
        Assert.Contains("bundle (disabled) { label \"bundle\" price }", Page);
    }
}
