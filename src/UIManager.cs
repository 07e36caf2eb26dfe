/*
 * Switches between a scene's pages, each a GameObject that is shown on its own. Every Show method
 * first calls HideAll, which deactivates all pages and stops music, then activates one page. The
 * menu, shop, level selection and upgrade pages also restart music. Awake opens the starting page,
 * taken from the static Externalload when it is set, and otherwise from the inspector value
 * showingpage.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
	 public enum DefaultPage{showMenu,showSetting,showShop,showLevels,showUpgrade,showFail,showComplete,None}
	 /// <summary>
	 /// Static, so it can be set before a scene loads to choose that scene's first page. HideAll
	 /// resets it to None, so it applies to only one load.
	 /// </summary>
	 public static UIManager.DefaultPage Externalload = UIManager.DefaultPage.None;
    public GameObject Menu;
    public GameObject Setting;
    public GameObject Shop;
    public GameObject LevelSelection;
    public GameObject Upgrade;
    public GameObject Pause;
    public GameObject Fail;
    public GameObject Complete;
    public GameObject Loading;
	[Header ("Default Show Page")]
    public DefaultPage showingpage;
    
    GameObject prev_page;
    public static string clickvidbtn = string.Empty;

    // Use this for initialization
    void Awake()
    {
        // Cleared for each new scene. ShowFail does nothing while this flag is true.
        LCCheck.completed = false;
        if (Externalload != DefaultPage.None)
        {
            showingpage = Externalload;
        }

        if (showingpage == DefaultPage.showMenu)
        {
            ShowMenu();
        }
        if (showingpage == DefaultPage.showSetting)
        {
            ShowSettings();
        }
        if (showingpage == DefaultPage.showShop)
        {
            ShowShop();
        }
        if (showingpage == DefaultPage.showLevels)
        {
            ShowLevelSelection();
        }
        if (showingpage == DefaultPage.showUpgrade)
        {
            ShowUpgrade();
        }
        if (showingpage == DefaultPage.showFail)
        {
            ShowFail();
        }
		if (showingpage == DefaultPage.None)
        {
            HideAll();
        }
		if (showingpage == DefaultPage.showComplete)
        {
            ShowComplete();
        }
        // Assigned after the starting page is shown, so code run by those page activations sees
        // the earlier value of Instance.
        Instance = this;

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.InGame, GameManager.selectedlevel-1, 0);
        }

        if(Application.loadedLevelName != "Menu")
        {

        }
        
    }

    public void HideAll()
    {
        Menu.SetActive(false);
        Setting.SetActive(false);
        Shop.SetActive(false);
        Upgrade.SetActive(false);
        LevelSelection.SetActive(false);
        Pause.SetActive(false);
        Fail.SetActive(false);
        Loading.SetActive(false);
        Complete.SetActive(false);
		 Externalload = DefaultPage.None;
        // Since music stops here, ShowSettings, ShowFail, ShowComplete and ShowPause leave it
        // stopped.
        if (RPlayer.Instance)
            RPlayer.Instance.StopMusic();
    }

    public void ShowMenu()
    {
        HideAll();
        Menu.SetActive(true);
        if (RPlayer.Instance)
            RPlayer.Instance.PlayMusic();
    }

    public void ShowSettings()
    {
        HideAll();
        Setting.SetActive(true);
    }

    public void ShowShop()
    {
        HideAll();
        Shop.SetActive(true);
        if (RPlayer.Instance)
            RPlayer.Instance.PlayMusic();
    }

    public void ShowLevelSelection()
    {
        HideAll();
        LevelSelection.SetActive(true);
        if (RPlayer.Instance)
            RPlayer.Instance.PlayMusic();
    }

    public void ShowUpgrade()
    {
        HideAll();
        Upgrade.SetActive(true);
        if (RPlayer.Instance)
            RPlayer.Instance.PlayMusic();
    }

    public void ShowFail()
    {
        if (LCCheck.completed)return;

		HideAll();
		
		if(!Complete.activeInHierarchy)
        Fail.SetActive(true);
    }
    public void ShowComplete()
    {
        HideAll();
        Complete.SetActive(true);
    }
    public void ShowPause()
    {
        HideAll();        
        Pause.SetActive(true);
    }

    public void ShowLoading()
    {
        HideAll();
        Loading.SetActive(true);
        if (RPlayer.Instance)
            RPlayer.Instance.StopMusic();
    }

    /// <summary>
    /// HideAll does not clear it, so it keeps the last stored page until it is replaced.
    /// </summary>
    public GameObject PrevPage
    {
        get { return prev_page; }
        set { prev_page = value; }
    }

    public void OnPauseBtnClick()
    {
        // Ignored while the fail page is shown. Time stays frozen at scale 0 until a Pause button
        // handler sets it back to 1.
        if (Fail.activeInHierarchy)return;

        Time.timeScale = 0;
        HideAll();
        ShowPause();
    }
}
