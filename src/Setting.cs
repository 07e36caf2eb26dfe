using UnityEngine;

/// <summary>
/// Settings page: the same sound toggle as the main menu, which also reads and writes
/// AudioListener.volume.
/// </summary>
public class Setting : MonoBehaviour {

    public GameObject OnBtn;
    public GameObject OffBtn;
    

	// Runs each time the page is shown, so a volume change made elsewhere shows when it reopens.
	void OnEnable () {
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
	}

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
	public void OnBackClick () {
		gameObject.SetActive (false);
		UIManager.Instance.ShowMenu ();
    }
}
