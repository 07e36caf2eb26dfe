/*
 * Drives a bike selection screen: the player steps through bikes one at a time with next and
 * previous buttons, sees each bike's lock state and three stat bars, buys bikes with saved coins,
 * unlocks some by sharing, and starts the selected level with the chosen bike. Unlock state lives
 * in PlayerPrefs as a string of '0' and '1' characters, one per bike, read by IsBikeLocked and
 * rewritten by UnlockBikeNo. ConditionalBike redraws the visible bike from that string, and the
 * navigation, purchase and unlock paths call it afterward so the screen matches the stored state.
 * OnEnable replays the entry animations and refreshes the coin label each time the screen is
 * shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Start and OnEnable follow Unity's order, so on the first activation OnEnable runs before Start,
/// and on later activations only OnEnable runs.
/// </summary>
public class Upgrade : MonoBehaviour
{

    /// <summary>
    /// Lock overlays, one per bike, indexed by bike number minus one; child 0 is shown when that
    /// bike is locked and child 1 when it is unlocked. ConditionalBike indexes this array with the
    /// bikes loop counter, so it needs at least as many entries as bikes.
    /// </summary>
    public GameObject[] lockrs;

    /// <summary>
    /// Bike display objects, indexed by bike number minus one; after ConditionalBike at most one of
    /// them is active.
    /// </summary>
    public GameObject[] bikes;

    /// <summary>
    /// nxt and prev are enabled and disabled by Start and the navigation handlers to show whether
    /// selectedbike sits at an end of its range.
    /// </summary>
    public Button nxt;

    public Button prev;

    /// <summary>
    /// Shows GameManager.SavedCoins; refreshed on enable, by UpdateCoins and at the end of every
    /// OnBuyClick.
    /// </summary>
    public Text _displaycoins;

    /// <summary>
    /// Made non-interactable in OnEnable once the stored unlock string equals the exact value
    /// compared there.
    /// </summary>
    public Button unlockall;

    #region Private Props
    /// <summary>
    /// One-based number of the bike on screen; the navigation handlers keep it within 1..maxBikes,
    /// and it is used directly as the index into the stat arrays.
    /// </summary>
    private int selectedbike = 1;

    /// <summary>
    /// PlayerPrefs key for the unlock string, where character no - 1 is '1' when bike no is
    /// unlocked.
    /// </summary>
    private string UNLOCKBIKEKEY = "BMXBIKEUNLOCKERSKEY";

    /// <summary>
    /// Upper clamp for OnNextBikeClick, matching the 19 numbered branches in ConditionalBike.
    /// </summary>
    private int maxBikes = 19;

    /// <summary>
    /// Shown while the selected bike is locked and hidden when it is unlocked, through
    /// HiddenUnlockInapp.
    /// </summary>
    [SerializeField] GameObject hiddenInapp;

    /// <summary>
    /// Three fill bars; entries 0, 1 and 2 take their fillAmount from statVals1, statVals2 and
    /// statVals3.
    /// </summary>
    [SerializeField] Image[] statBars;

    #endregion
    #region Shared props
    #endregion
    #region Bike Stats props
    /// <summary>
    /// Fill values in 0..1 indexed by the one-based bike number, so bike 1 reads 0.4 here, not the
    /// first entry 0.35.
    /// </summary>
    private float[] statVals1 = {
        0.35f, 0.4f, 0.4f, 0.45f, 0.5f, 0.55f, 0.6f, 0.65f, 0.7f, 0.75f, 0.8f, 0.85f, 0.9f, 0.95f ,1f ,1f ,1f ,1f ,1f ,1f ,1f
    };
    /// <summary>
    /// Same indexing as statVals1; bike 5 reads 0.35, below the 0.7 to 0.85 of bikes 1 to 4.
    /// </summary>
    private float[] statVals2 = {
        0.65f, 0.7f, 0.75f, 0.8f, 0.85f, 0.35f, 0.4f, 0.4f, 0.45f, 0.5f, 0.55f, 0.6f, 0.9f, 0.95f ,1f ,1f ,1f ,1f ,1f ,1f ,1f
    };
    private float[] statVals3 = {
        0.5f, 0.55f, 0.35f, 0.4f, 0.4f, 0.45f, 0.6f, 0.65f, 0.7f, 0.75f, 0.8f, 0.85f, 0.9f, 0.95f ,1f ,1f ,1f ,1f ,1f ,1f ,1f
    };
    /// <summary>
    /// Coin price per bike, indexed by bike number so costs[2] is 5000 and costs[3] is 10000; the
    /// two leading zeros keep that one-based alignment.
    /// </summary>
    private int[] costs = {
        0,
        0, 5000, 10000, 15000, 20000, 25000, 30000, 40000, 50000, 55000, 60000, 70000, 75000, 80000, 85000, 90000, 95000, 100000, 105000, 110000, 115000, 120000, 125000, 130000, 135000, 140000, 150000
    };
    #endregion

    #region Animations Props
    /// <summary>
    /// title, watchvid, back and coins slide in from local y 700 each time OnEnable runs.
    /// </summary>
    [Header("Anim Prop")]
    public GameObject title;
    public GameObject watchvid;
    public GameObject back;
    public GameObject coins;
    public GameObject cycle1;
    public GameObject cycle2;
    public GameObject cycle3;
    public GameObject cycle4;
    public GameObject cycle5;
    public GameObject cycle6;
    public GameObject cycle7;
    public GameObject cycle8;

    public GameObject cst1;
    public GameObject cst2;
    public GameObject cst3;
    public GameObject cst4;
    public GameObject cst5;

    public Text[] vtext;
    #endregion

    /// <summary>
    /// Static handle set in Start so other scripts can reach this screen; an instance that starts
    /// later replaces it.
    /// </summary>
    public static Upgrade mee;

    /// <summary>
    /// Runs once, after the first OnEnable: draws the current bike, sets the in-app panel and the
    /// nav buttons, and fills the stat bars.
    /// </summary>
    private void Start()
    {
        mee = this;
        ConditionalBike(selectedbike);
        HiddenUnlockInapp();
        if (selectedbike == 1)
        {
            prev.interactable = false;
            nxt.interactable = true;
        }
        else if (selectedbike == 5)
        {
            prev.interactable = true;
            nxt.interactable = false;
        }
        else
        {
            prev.interactable = true;
            nxt.interactable = true;
        }
        // The index is the one-based bike number, so bike 1 reads entry 1 of each array.
        statBars[0].fillAmount = statVals1[selectedbike];
        statBars[1].fillAmount = statVals2[selectedbike];
        statBars[2].fillAmount = statVals3[selectedbike];
    }


    /// <summary>
    /// Runs every time the screen object is activated, including returns from other pages, so the
    /// coin label and animations refresh each time.
    /// </summary>
    private void OnEnable()
    {
        _displaycoins.text = GameManager.SavedCoins.ToString();
        ///for animation
        iTween.MoveFrom(back, iTween.Hash("y", 700, "time", 1, "delay", 0.0f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        // Each element starts 0.2 s after the one before: back at 0, watchvid at 0.2, title at
        // 0.4, coins at 0.6, each sliding over 1 s.
        iTween.MoveFrom(watchvid, iTween.Hash("y", 700, "time", 1, "delay", 0.2f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(title, iTween.Hash("y", 700, "time", 1, "delay", 0.4f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        iTween.MoveFrom(coins, iTween.Hash("y", 700, "time", 1, "delay", 0.6f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));

        // Any stored string other than this exact value leaves the button's interactable state as
        // it was.
        if (PlayerPrefs.GetString(UNLOCKBIKEKEY) != null && PlayerPrefs.GetString(UNLOCKBIKEKEY) == "11111111111111111111")
            unlockall.interactable = false;
        for (int i = 0; i < vtext.Length; i++)
        {
        }
        // Hidden on every enable; on the first activation Start runs after this and calls
        // HiddenUnlockInapp, which shows it again if the bike is locked, while on later
        // activations it stays hidden until a navigation click.
        hiddenInapp.SetActive(false);
        // Skipped when no AdManager instance exists; the level passed is zero-based,
        // GameManager.selectedlevel minus one.
        if (AdManager.instance)
            AdManager.instance.RunActions(AdManager.PageType.Upgrade, GameManager.selectedlevel - 1, 0);
    }

    /// <summary>
    /// Refresh of the coin label for callers outside this class after SavedCoins changes.
    /// </summary>
    public void UpdateCoins()
    {
        _displaycoins.text = GameManager.SavedCoins.ToString();
    }

    public void UnlockAllBikes()
    {

    }
    /// <summary>
    /// Shows only bike no and its lock overlay: every bike and overlay is hidden first, then the
    /// branch for no activates index no - 1 and picks overlay child 0 when IsBikeLocked says locked
    /// or child 1 otherwise. A value outside 1..19 matches no branch and leaves every bike hidden.
    /// Example: no = 3 with bike 3 locked activates bikes[2], lockrs[2] and lockrs[2]'s child 0.
    /// </summary>
    private void ConditionalBike(int no)
    {
        // The loop runs to bikes.Length and also indexes lockrs, so lockrs must be at least that
        // long.
        for (int i = 0; i < bikes.Length; i++)
        {
            lockrs[i].SetActive(false);
            bikes[i].SetActive(false);
        }
        // Each branch below repeats the same steps for its own index.
        if (no == 1)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }



        }
        else if (no == 2)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 3)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 4)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 5)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 6)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);

            }
        }
        else if (no == 7)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 8)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 9)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 10)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 11)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 12)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 13)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 14)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 15)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 16)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 17)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 18)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }
        else if (no == 19)
        {
            lockrs[no - 1].SetActive(true);
            bikes[no - 1].SetActive(true);
            if (IsBikeLocked(no))
            {

                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(true);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(false);
            }
            else
            {
                lockrs[no - 1].transform.GetChild(0).gameObject.SetActive(false);
                lockrs[no - 1].transform.GetChild(1).gameObject.SetActive(true);
            }
        }

        // Plays a 0.2 s linear move from local (0, 0) back to the active bike's placed position.
        for (int i = 0; i < bikes.Length; i++)
        {
            if (bikes[i].activeInHierarchy)
            {
                iTween.MoveFrom(bikes[i],
                        iTween.Hash("y", 0, "x", 0, "time", 0.2f, "easeType", iTween.EaseType.linear, "islocal", true));
            }
        }

    }

    //BACK BUTTON(LEVEL SELECT)
    public void OnBackClick()
    {
        // The click sound plays only when an RPlayer instance exists; this screen is hidden before
        // UIManager shows level selection.
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
        gameObject.SetActive(false);
        UIManager.Instance.ShowLevelSelection();


    }
    //COIN BUTTON(OPENS SHOP)
    public void OnCoinsClick()
    {
        // PrevPage is assigned only after ShowShop returns, and records this screen on UIManager.
        gameObject.SetActive(false);
        UIManager.Instance.ShowShop();
        UIManager.Instance.PrevPage = this.gameObject;
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
    }

    public void OnVideo_200_Coins()
    {
        // Plays the click sound and does nothing else.
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
    }

    #region Swipe next and back
    /// <summary>
    /// Clamps at bike 1, so pressing again at 1 redraws the same bike.
    /// </summary>
    public void OnPrevBikeClick()
    {
        if (selectedbike <= 1)
            selectedbike = 1;
        else
            selectedbike -= 1;
        ConditionalBike(selectedbike);
        print("selected bikd prev:" + selectedbike);

        // Above bike 1 only nxt is touched; prev was enabled by the earlier next click that moved
        // past bike 1.
        if (selectedbike == 1)
        {
            prev.interactable = false;
            nxt.interactable = true;
        }
        else
        {
            nxt.interactable = true;
        }
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
        // Runs after selectedbike is updated so the in-app panel follows the newly selected bike's
        // lock state.
        HiddenUnlockInapp();

        // Example: stepping from bike 3 to bike 2 sets the bars to 0.4, 0.75 and 0.35.
        statBars[0].fillAmount = statVals1[selectedbike];
        statBars[1].fillAmount = statVals2[selectedbike];
        statBars[2].fillAmount = statVals3[selectedbike];
    }


    /// <summary>
    /// Reads the unlock string through IsBikeLocked for selectedbike, so callers must update
    /// selectedbike first.
    /// </summary>
    private void HiddenUnlockInapp()
    {
        if (IsBikeLocked(selectedbike))
        {
            hiddenInapp.SetActive(true);
        }
        else
        {
            hiddenInapp.SetActive(false);
        }
    }

    /// <summary>
    /// Steps one bike forward, clamped at maxBikes so a press at 19 redraws bike 19, and disables
    /// nxt on reaching the end.
    /// </summary>
    public void OnNextBikeClick()
    {

        if (selectedbike >= maxBikes)
            selectedbike = maxBikes;
        else
            selectedbike += 1;

        ConditionalBike(selectedbike);
        print("selected bikd nxt:" + selectedbike);
        if (selectedbike >= maxBikes)
        {
            nxt.interactable = false;
            prev.interactable = true;
        }
        else
        {
            prev.interactable = true;
        }
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
        HiddenUnlockInapp();

        // Example: stepping from bike 4 to bike 5 sets the bars to 0.55, 0.35 and 0.45.
        statBars[0].fillAmount = statVals1[selectedbike];
        statBars[1].fillAmount = statVals2[selectedbike];
        statBars[2].fillAmount = statVals3[selectedbike];

    }
    #endregion

    #region Unlock bike 2 and fourth
    /// <summary>
    /// Starts a 3 second wait before unlocking bike 2; the target is found by its method name
    /// string, so renaming sharedSecondBike stops the unlock without any compile-time error.
    /// </summary>
    public void ShareSecondBike()
    {
        print("share second Bike");
        Invoke("sharedSecondBike", 3);
    }

    /// <summary>
    /// Same 3 second delay as ShareSecondBike, calling sharedFourthBike by name.
    /// </summary>
    public void ShareFourthBike()
    {
        print("share fourth Bike");
        Invoke("sharedFourthBike", 3);
    }
    /// <summary>
    /// Writes bike 2's unlock flag to PlayerPrefs.
    /// </summary>
    private void sharedSecondBike()
    {
        UnlockBikeNo(2);
        // Redraws the bike on screen, which may have changed during the 3 seconds.
        ConditionalBike(selectedbike);
    }
    /// <summary>
    /// Unlocks bike 4, then redraws whichever bike is selected at that moment, which need not be
    /// bike 4.
    /// </summary>
    private void sharedFourthBike()
    {
        UnlockBikeNo(4);
        ConditionalBike(selectedbike);
    }
    #endregion

    //BUY BUTTON -BIKE COSTS
    public void OnBuyClick(int bikeno)
    {

        // Each branch for bike numbers 2 through 20 repeats the same steps: if SavedCoins covers
        // costs[bikeno], deduct it, set the bike's flag and show that bike; otherwise hand off to
        // AdManager.BuyItem. Example: 12000 coins buying bike 3 at 10000 leaves 2000 and unlocks
        // bike 3. ConditionalBike is passed bikeno, not selectedbike, so the shown bike changes
        // while selectedbike keeps its value.
        if (bikeno == 2)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 3)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 4)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 5)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 6)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 7)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 8)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 9)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 10)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 11)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {
                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 12)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 13)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 14)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 15)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 16)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 17)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 18)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        if (bikeno == 19)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {

                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        // costs[20] is 110000, the highest price this method reads.
        if (bikeno == 20)
        {
            if (GameManager.SavedCoins >= costs[bikeno])
            {
                GameManager.SavedCoins -= costs[bikeno];
                UnlockBikeNo(bikeno);
                ConditionalBike(bikeno);
            }
            else
            {
                AdManager.instance.BuyItem(1, true, this.gameObject);
            }
        }
        // Runs for every bikeno, including numbers no branch matches, so the label and sound
        // update even when nothing was bought.
        print("req unlock bikeno:" + bikeno);
        _displaycoins.text = GameManager.SavedCoins.ToString();
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
    }




    #region Bike Unlock All Method

    /// <summary>
    /// Plays the click sound, then records the zero-based index bno - 1 in currentWatchIndex.
    /// </summary>
    public void WatchVideoUnlock(int bno)
    {
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
        currentWatchIndex = bno - 1;

    }
    public void checkVideoUnlockButtons()
    {

    }

    /// <summary>
    /// Zero-based bike index written by WatchVideoUnlock.
    /// </summary>
    int currentWatchIndex = 0;

    /// <summary>
    /// Returns true unless character no - 1 of the stored unlock string is '1'. With nothing
    /// stored, the default string has '1' only in its first position, so IsBikeLocked(1) is false
    /// and IsBikeLocked(2) is true. no must lie between 1 and the string's length, or the indexer
    /// throws IndexOutOfRangeException.
    /// </summary>
    public bool IsBikeLocked(int no)
    {
        bool b_islock = false;

        string bikeunlockstr = PlayerPrefs.GetString(UNLOCKBIKEKEY, "100000000000000000000");

        if (bikeunlockstr[no - 1] == '1')
        {
            b_islock = false;
        }
        else
        {
            b_islock = true;
        }
        print("Bikelock:" + no + "is:" + b_islock + "str:" + bikeunlockstr);
        return b_islock;
    }

    /// <summary>
    /// Rebuilds the unlock string character by character, forcing position no - 1 to '1' and
    /// copying the rest, then stores it. Example: the default string with no = 2 becomes '11'
    /// followed by nineteen '0's. A no past the end of the string matches no position, so the same
    /// value is written back.
    /// </summary>
    private void UnlockBikeNo(int no)
    {
        string bikeunlockstr = PlayerPrefs.GetString(UNLOCKBIKEKEY, "100000000000000000000");
        string temp = string.Empty;
        for (int i = 0; i < bikeunlockstr.Length; i++)
        {
            if ((no - 1) == i)
            {
                temp += '1';
            }
            else
            {
                temp += bikeunlockstr[i];
            }
        }
        PlayerPrefs.SetString(UNLOCKBIKEKEY, temp);
        print("lockeed string.. got:" + temp + " bike index " + no);
    }
    /// <summary>
    /// Sets the flags for bikes 1 through 5 only, then redraws the selected bike so its overlay
    /// reflects the change.
    /// </summary>
    public void UnlockAllBikes_int()
    {

        for (int i = 1; i <= 5; i++)
        {
            UnlockBikeNo(i);
        }
        ConditionalBike(selectedbike);
    }

    #endregion

    /// <summary>
    /// Stores the chosen bike in GameManager, then shows the loading screen and starts the level.
    /// For level 1 the Help scene loads instead while the PlayerPrefs key bmxracerhelpkey is
    /// absent; once it exists, the level loads after a 1 second Invoke. Other levels load at once.
    /// </summary>
    public void UsingBike(int no)
    {
        GameManager.selectedbike = no;

        if (GameManager.selectedlevel == 1)
        {
            if (!PlayerPrefs.HasKey("bmxracerhelpkey"))
            {
                UIManager.Instance.ShowLoading();
                SceneManager.LoadScene("Help");

            }
            else
            {
                UIManager.Instance.ShowLoading();
                // Invoke finds LoadLevel by its name string, so that method name must stay as it
                // is.
                Invoke("LoadLevel", 1f);
            }
        }
        else
        {
            UIManager.Instance.ShowLoading();
            LoadLevel();
        }
    }

    /// <summary>
    /// Scene names are 'Level ' plus the number, so selectedlevel 3 loads the scene named Level 3,
    /// which must be listed in the build settings.
    /// </summary>
    private void LoadLevel()
    {
        SceneManager.LoadScene("Level " + GameManager.selectedlevel);
    }

}
