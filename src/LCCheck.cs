using UnityEngine;

/// <summary>
/// The finish-line trigger: the bike entering it completes the level and shows the Complete page.
/// </summary>
public class LCCheck : MonoBehaviour {

	public static bool completed;

	void OnTriggerEnter(Collider other){
		completed = true;
		UIManager.Instance.ShowComplete();
	}
}
