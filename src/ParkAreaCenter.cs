using UnityEngine;
/// <summary>
/// The middle of a ParkArea; target is the car's "ParkCube" while it stands here, and stays set
/// when the area is hidden.
/// </summary>
public class ParkAreaCenter : MonoBehaviour {
	public GameObject target;
	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "ParkCube") {
			target = other.gameObject;
		}
	}
	void OnTriggerExit(Collider other){
		if (other.gameObject == target) {
			target = null;
		}
	}
}
