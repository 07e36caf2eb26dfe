/*
 * When a collider named collider_03 enters this trigger, sets started on the BezierController of
 * the child named Plane.
 */
using UnityEngine;

public class PlaneController : MonoBehaviour {

	GameObject plane;
	// Use this for initialization
	void Start () {
		plane = transform.FindChild("Plane").gameObject;
	}
	
	void OnTriggerEnter(Collider other){
		if(other.name == "collider_03")
		{
			if(plane!=null)
				plane.GetComponent<BezierController>().started = true;
		}
	}
}
