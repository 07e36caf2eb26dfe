/*
 * Handles the pause page's buttons. Each handler sets Time.timeScale back to 1, which
 * UIManager.OnPauseBtnClick set to 0, before hiding pages. Home and Replay also reset checkpoints
 * and reload a scene by name.
 */
using UnityEngine;

public class Pause : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	

    public void OnContinueClick(){
        Time.timeScale = 1;
        UIManager.Instance.HideAll();
		if(RPlayer.Instance){
			RPlayer.Instance.StopMusic();
			RPlayer.Instance.PlayMusic();
		}
    }

    public void OnHomeClick(){
		CheckPointController.Reset();
        Time.timeScale = 1;
        UIManager.Instance.HideAll();
        Application.LoadLevel("Menu");
    }

    public void OnReplayClick(){
		CheckPointController.Reset();
        Time.timeScale = 1;
        UIManager.Instance.HideAll();
        Application.LoadLevel("Level " + GameManager.selectedlevel);
    }
}
