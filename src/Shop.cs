/*
 * Runs the shop page. Each time the page is enabled, its title, back button and four item icons
 * slide in with staggered delays. Items already bought, judged by exact PlayerPrefs strings, are
 * made non-interactable and have a child object hidden. The purchase handlers here only play the
 * click sound. Back reactivates UIManager.PrevPage, which Menu.OnShopClick and
 * SelectLevel.OnCoinsClick set before opening the shop.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shop : MonoBehaviour {

	[Header("Anim Prop")]
	public GameObject title;
	public GameObject backbtn;
	public GameObject icn1;
	public GameObject icn2;
	public GameObject icn3;
	public GameObject icn4;

	public Text txt1;
	public Text txt2;
	public Text txt3;
	public Text txt4;
	
	bool bothunlockd = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable(){
		iTween.MoveFrom (title, iTween.Hash ("y", 800, "time", 1, "delay", 0, "islocal", true));
		iTween.MoveFrom (backbtn, iTween.Hash ("x", -800, "time", 1, "delay", 0, "islocal", true));
		iTween.MoveFrom (icn1, iTween.Hash ("y", -800, "time", 1, "delay", 0, "islocal", true));
		iTween.MoveFrom (icn2, iTween.Hash ("y", -800, "time", 1, "delay", 0.2, "islocal", true));
		iTween.MoveFrom (icn3, iTween.Hash ("y", -800, "time", 1, "delay", 0.4, "islocal", true));
		iTween.MoveFrom (icn4, iTween.Hash ("y", -800, "time", 1, "delay", 0.6, "islocal", true));
		
		//remove unlocked
		if(PlayerPrefs.GetString("noadsdata")=="true"){
			icn1.GetComponent<Button>().interactable = false;
			// The first two icons hide child 1 and the last two hide child 2, so these indices
			// depend on each icon's hierarchy order.
			icn1.transform.GetChild(1).gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY")=="11111"){
			icn2.GetComponent<Button>().interactable = false;
			icn2.transform.GetChild(1).gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetString("BMXRACERLEVELLOCKS")=="1111111111111111111111111"){
			icn3.GetComponent<Button>().interactable = false;
			icn3.transform.GetChild(2).gameObject.SetActive(false);
		}
		// The combined item counts as owned only when both the all-levels string and the five-bike
		// string are complete.
		if(PlayerPrefs.GetString("BMXRACERLEVELLOCKS")=="1111111111111111111111111" && PlayerPrefs.GetString("BMXBIKEUNLOCKERSKEY")=="11111"){
			icn4.transform.GetChild(2).gameObject.SetActive(false);
			icn4.GetComponent<Button>().interactable = false;
		}
		
	}
	
	public void OnNoAdsClick(){
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
	}
	
	public void OnUnlockBikesClick(){
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
	}
	
	public void OnUnlockLevelsClick(){
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
	}
	
	public void OnUnlockBikesnLevelsClick(){
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
	}
	
	public void OnBackClick(){
        if (RPlayer.Instance)
            RPlayer.Instance.PlayClip1();
		gameObject.SetActive (false);
		// PrevPage must have been set by the page that opened the shop.
		UIManager.Instance.PrevPage.SetActive(true);
	}
}
