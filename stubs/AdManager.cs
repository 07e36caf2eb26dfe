// Stand-in for AdManager, the ads, rewarded video, games-services and in-app purchase service: it
// prints what the game asks of it. No video is shown, and billing always answers unpaid.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;

    public enum PageType { Menu, LvlSelection, InGame, Upgrade }

    void Awake()
    {
        instance = this;
    }

    public void RunActions(PageType page, int level, int extra)
    {
        print("AdManager: RunActions(" + page + ", " + level + ", " + extra + ")");
    }

    public void ShowMoreGames()
    {
        print("AdManager: ShowMoreGames");
    }

    public void ShowAchievements()
    {
        print("AdManager: ShowAchievements");
    }

    public void ShowLeaderBoards()
    {
        print("AdManager: ShowLeaderBoards");
    }

    /// <summary>
    /// Shows no video and reports it watched to the end.
    /// </summary>
    public void ShowRewardVideoWithCallback(Action<bool> callback)
    {
        print("AdManager: rewarded video (none shown here) reported watched");
        callback(true);
    }

    /// <summary>
    /// Billing: the purchase is not paid, so nothing is unlocked.
    /// </summary>
    public void BuyItem(int item, bool consumable, GameObject listener)
    {
        print("AdManager: BuyItem(" + item + ") unpaid, nothing unlocked");
    }
}
