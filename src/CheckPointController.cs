using UnityEngine;

/// <summary>
/// A level's checkpoint trigger: the bike entering it makes it the checkpoint the run restarts
/// from.
/// </summary>
public class CheckPointController : MonoBehaviour {

	public static CheckPointController lastCheckPoint;

	void OnTriggerEnter(Collider other){
		lastCheckPoint = this;
	}

	/// <summary>
	/// Clears the record, so the next run starts from the level start.
	/// </summary>
	public static void Reset(){
		lastCheckPoint = null;
	}
}
