/*
 * Runs the level selection page from two PlayerPrefs strings. The lock string holds one flag per
 * level, '1' meaning unlocked, with level n at index n-1. The video string holds one letter per
 * level, and the letter's position in vidnos is the number of reward videos still needed. A count
 * of zero or less unlocks the level. Start gathers the icons, applies both strings and scrolls to
 * the unlocked levels. A watched video lowers a level's count through OnVidClick,
 * WatchUnlockVidSuccess and DecVidIndx.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectLevel : MonoBehaviour {

    public GameObject LRoot;
    public GameObject[] LIcon;
    public GameObject[] vids;
    int totallevels;
    string LOCKKEY = "BMXRACERLEVELLOCKS";
    public Text _displaycoins;
    public Button unlockbtn;
	[Header("Anim Props")]
	public GameObject title;
	public GameObject backbtn;
	public GameObject coins;
	public GameObject watchvid;
	public GameObject icns;
	public GameObject content;
	
	/// <summary>
	/// The letter's position is the count: 'a' is 0, 'c' is 2 and 'y' is 24.
	/// </summary>
	char[] vidnos = {'a','b','c','d','e','f','g','h','i','j','k','l','m','n','o','p','q','r','s','t','u','v','w','x','y'};
	int vidclicklevel = -1;

	public static SelectLevel obj=null;
	// Use this for initialization
	void Start () {
	
        totallevels = LRoot.transform.childCount;
        LIcon = new GameObject[totallevels];
        InitLevels();
        InitLocks();

		obj = this;
		InitVids();
		int count = 0;
		for(int i=0;i< LIcon.Length;i++)
		{
			if (LIcon[i].GetComponent<Button>().interactable)
				count++;

		}
		Debug.Log("unlocked " + count);
		
		// Shifts the content left by 400 local units for each unlocked level after the first. With
		// 3 unlocked levels, x becomes -800.
		content.transform.localPosition = Vector3.right * ((count - 1) * -400);
		
	}

    public void UnlockAllLevels(){
        for (int i = 1; i <= 25; i++) {
            SetUnlockLevel(i);
    }
        InitLocks();
    }

	void InitVids()
	{
		 string s = PlayerPrefs.GetString("VideosUnlocks","bcdefghijklmnopqrstuvvvvv");
		 for(int i = 0; i < vids.Length; i++)
		 {
			 // Index 0 (level 1) is skipped and gets no video count. With the default string,
			 // index 1 holds 'c', so level 2 shows 2.
			 if(i > 0)
			 {
				 int count = getindxonchar(s[i]);
				 vids[i].transform.GetChild(0).GetChild(0).GetComponent<Text>().text = count.ToString() ;
				 if(count <= 0)
				 {
					 SetUnlockLevel(i+1);
				 }
			 }
		 }
		
	}
	
	 public void DecVidIndx(int lno)
	 {
		// lno is 1-based. The count at index lno-1 drops by one but never goes below zero; for
		// example, 'd' (3) becomes 'c' (2). All other characters are kept.
		string s = PlayerPrefs.GetString("VideosUnlocks","bcdefghijklmnopqrstuvvvvv");
		char ch = s[lno-1];
		int indx = getindxonchar(ch);
		if(indx > 0)
			indx--;
		string s1 = string.Empty;
		print("Getting Saved string:"+s);
		for(int i = 0; i < s.Length; i++)
		{
			if(i == lno-1)
				s1 = s1 + vidnos[indx];
			else
				s1 = s1 + s[i];
		}
		
		PlayerPrefs.SetString("VideosUnlocks",s1);
		
		// InitVids runs first so that a level it unlocks on reaching zero is picked up by the
		// InitLocks call that follows.
		InitVids();
		InitLocks();
	 }
	
	int getindxonchar(char st)
	{
		// Linear search. A character not found in vidnos returns -1, which InitVids treats like
		// zero, so that level is unlocked.
		int ret = -1;
		for(int i = 0; i < vidnos.Length; i++)
		{
			if(st == vidnos[i])
			{
				ret = i; break;
			}
		}
		return ret;
	}
	
	public void UpdateCoins()
	{
        Debug.Log("UpdateCoins" + GameManager.SavedCoins);
	    _displaycoins.text = GameManager.SavedCoins.ToString();
	}
	void OnEnable(){
        _displaycoins.text = GameManager.SavedCoins.ToString();

		iTween.MoveFrom (icns, iTween.Hash ("x", 2000, "time", 1, "delay", 0.7f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
		iTween.MoveFrom (title, iTween.Hash ("y", 500, "time", 1, "delay", 0, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
		iTween.MoveFrom (backbtn, iTween.Hash ("x", -700, "time", 1, "delay", 0.3f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
		iTween.MoveFrom (coins, iTween.Hash ("x", 1500, "time", 1, "delay", 0.3f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
        if (PlayerPrefs.GetString("BMXRACERLEVELLOCKS") == "1111111111111111111111111")
            unlockbtn.interactable = false;

        if (AdManager.instance)
        {
            AdManager.instance.RunActions(AdManager.PageType.LvlSelection, GameManager.selectedlevel-1, 0);
        }
	}

    public void OnIconClick(int levelno){
		CheckPointController.Reset();
        GameManager.selectedlevel = levelno;
        UIManager.Instance.ShowUpgrade();
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
    }
	
	public void OnVidClick(int no)
	{
		// Stores the level whose video was chosen. WatchUnlockVidSuccess uses it once and resets
		// it to -1, so further success calls do nothing.
		vidclicklevel = no;
	}
	
	public void WatchUnlockVidSuccess()
	{
		if(vidclicklevel == -1) return;
		DecVidIndx(vidclicklevel);
		vidclicklevel = -1;
	}

    void InitLevels()
    {
        for (int i = 0; i < LRoot.transform.childCount; i++)
        {
            LIcon[i] = LRoot.transform.GetChild(i).gameObject;
        }
    }

    void InitLocks()
    {
		
        string s = PlayerPrefs.GetString(LOCKKEY, "1000000000000000000000000");
		print("locks.len.."+LIcon.Length+" string len: "+s.Length);
        // Reads s[i] and vids[i] for every icon, so both the lock string and vids need at least as
        // many entries as LRoot has children.
        for (int i = 0; i < LIcon.Length ;i++)
        {
            if (s[i] == '1')
            {
                LIcon[i].transform.GetChild(0).gameObject.SetActive(false);

                LIcon[i].GetComponent<Button>().interactable = true;
				
				if(i > 0)
				   vids[i].SetActive(false);
				
            }
            else
            {
                LIcon[i].transform.GetChild(0).gameObject.SetActive(true);

                LIcon[i].GetComponent<Button>().interactable = false;
				vids[i].SetActive(true);
            }
        }
    }
    
    void UnlockAll() {
        // Changes only the icons, not PlayerPrefs, and needs at least 25 icons.
        for (int i = 0; i < 25; i++) {

            LIcon[i].transform.GetChild(0).gameObject.SetActive(false);
            LIcon[i].GetComponent<Button>().interactable = true;
        }
    }
    public void SetLevelLock(int lno)
    {
        

        string s = PlayerPrefs.GetString(LOCKKEY, "1000000000000000000000000");
        string s1 = string.Empty;
        // Rebuilds the string with position lno-1 set to '0'. An lno outside 1 to the string
        // length leaves it unchanged. A missing key is saved as the default string with the change
        // applied.
        for (int i = 0; i < s.Length;i++)
        {            
            if(lno == i+1){
                s1 = s1 + "0";
            }else
                s1 = s1 + s[i];
            
        }
        PlayerPrefs.SetString(LOCKKEY, s1);
    }
	
	public void SetUnlockLevel(int lno)
    {
        string s = PlayerPrefs.GetString(LOCKKEY, "1000000000000000000000000");
        string s1 = string.Empty;
        for (int i = 0; i < s.Length;i++)
        {            
            // Same as SetLevelLock but writes '1'. For example, SetUnlockLevel(2) on the default
            // string gives '11' followed by 23 zeros.
            if(lno == i+1){
                s1 = s1 + "1";
            }else
                s1 = s1 + s[i];
            
        }
        PlayerPrefs.SetString(LOCKKEY, s1);
    }

	public void OnBackClick () {
		gameObject.SetActive (false);
		UIManager.Instance.ShowMenu ();
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
	}
	
	public void OnVideo_200_Coins()
	{
        AdManager.instance.ShowRewardVideoWithCallback(result=>
        {
            if (result)
            {
                // Coins are added only when the callback reports success. The click sound below
                // plays without waiting for the callback.
                GameManager.SavedCoins += 1000;
                UpdateCoins();
            }
        });
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
	}

    public void UnlockALlLevels() {
    }

    public void OnCoinsClick() {
        gameObject.SetActive(false);
        UIManager.Instance.ShowShop();
        UIManager.Instance.PrevPage = gameObject;
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
    }
}
