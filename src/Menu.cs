/*
 * Runs the main menu page. On Start, when a marker key is absent, it pads saved progress: a
 * level-lock string of 20 or fewer flags gets five locked entries appended, and the video-unlock
 * string gets five 'v' entries. Each time the page is enabled, it matches the sound toggle to
 * AudioListener.volume, slides its buttons in with iTween and reports the menu page to AdManager.
 * Button handlers change page through UIManager or call AdManager, some of them after a short
 * punch animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

	public GameObject OnBtn;
	public GameObject OffBtn;
	// Anim Prop
	public GameObject title;
	public GameObject mg;
	public GameObject playbtn;
	public GameObject rateit;
	public GameObject aud;
	public GameObject ach;
	public GameObject lb;
	public GameObject vid;
	// Use this for initialization
	void Start () {
		string LOCKKEY = "BMXRACERLEVELLOCKS";		
		if(!PlayerPrefs.HasKey("bmxracerbikelevel__25"))
		{
			// The marker is written only when padding happens, so a string longer than 20 leaves
			// it unset and this check repeats on later Starts without changing anything. For
			// example, a saved 20-flag string becomes 25 flags, with levels 21 to 25 locked.
			string s = PlayerPrefs.GetString(LOCKKEY,"1000000000000000000000000");		
			if(s.Length <= 20){
				string paddedlocks = string.Empty;
				for(int i=0; i < s.Length; i++)
				{
					paddedlocks = paddedlocks + s[i];
				}
				paddedlocks = paddedlocks + "00000";
				PlayerPrefs.SetString(LOCKKEY,paddedlocks);
				
				PlayerPrefs.SetString("bmxracerbikelevel__25","IncSuc");
			}
			
			string s1 = PlayerPrefs.GetString("VideosUnlocks","bcdefghijklmnopqrstuvvvvv");
			if(s1.Length <= 20)
			{
				// Each 'v' is at index 21 in SelectLevel's vidnos table, so each added level
				// starts needing 21 videos.
				s1 = s1 + "vvvvv";
				PlayerPrefs.SetString("VideosUnlocks",s1);
			}
		}
	}
	
	void OnEnable(){
		if(AudioListener.volume==0)
		{
			OffBtn.SetActive(true);
			OnBtn.SetActive(false);
		}
		else
		{
			OffBtn.SetActive(false);
			OnBtn.SetActive(true);
		}

        iTween.ScaleFrom (title, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
		// MoveFrom places each object at the given local offset and eases it back to its placed
		// position once the 0.5 second title scale has run.
		iTween.MoveFrom (playbtn, iTween.Hash ("x", 1300, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom (mg, iTween.Hash ("x", -1300, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutSine, "islocal", true));
		iTween.MoveFrom (aud, iTween.Hash ("x", 1200, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom (lb, iTween.Hash ("x", -1200, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom (ach, iTween.Hash ("x", -1200, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
		iTween.MoveFrom (vid, iTween.Hash ("y", -500, "time", 0.5f, "delay", 0.5f, "easeType", iTween.EaseType.easeOutBack, "islocal", true));
		
		if(AdManager.instance){
			AdManager.instance.RunActions(AdManager.PageType.Menu,GameManager.selectedlevel-1,0);
		}
	}
	
	 public void OnPlayVid(){
		 iTween.PunchScale (vid, iTween.Hash ("x", 0.2f, "y", 0.2f));
		 Invoke ("playclickanim", 0.5f);
	 }
	 void playclickanim(){
	 }
	 
	 public void OnPlayClick(){
        iTween.PunchScale (playbtn, iTween.Hash ("x", 0.2f, "y", 0.2f));
		// Invoke finds the method by its name, so renaming playclick breaks this call. The 0.5
		// second delay lets the punch animation play before the page is hidden.
		Invoke ("playclick", 0.5f);
	}
	 
	 void playclick(){
        UIManager.Instance.ShowLevelSelection();    
		gameObject.SetActive(false);
        RPlayer.Instance.PlayClip1();
    }

    public void OnSettingClick(){
        UIManager.Instance.ShowSettings();  
		gameObject.SetActive(false);
    }

    public void OnShopClick(){
        UIManager.Instance.ShowShop();    
		gameObject.SetActive(false);
		UIManager.Instance.PrevPage = gameObject;
        RPlayer.Instance.PlayClip1();
    }
	
	/// <summary>
	/// Pressing the visible On button mutes the game: it swaps to the Off button and sets the
	/// global listener volume to 0. Off_Click reverses this with volume 1.
	/// </summary>
	public void On_Click()
	{
		OffBtn.SetActive(true);
		OnBtn.SetActive(false);
		AudioListener.volume = 0;
	}
	
	public void Off_Click()
	{
		OffBtn.SetActive(false);
		OnBtn.SetActive(true);
		AudioListener.volume = 1;

	}

	public void MoreGTAGames ()
	{
		iTween.PunchScale (mg, iTween.Hash ("x", 0.5f, "y", 0.5f));
		AdManager.instance.ShowMoreGames();
	}

	public void achivements(){
		AdManager.instance.ShowAchievements();
	}
	
	public void leaderboards(){
		AdManager.instance.ShowLeaderBoards();
	}

	void moreclick(){
		RPlayer.Instance.PlayClip1();
	}
	
	public void RateUsClick(){
		RPlayer.Instance.PlayClip1();
	}
}
