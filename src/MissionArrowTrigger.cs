/*
 * Trigger component with a show flag; entering the trigger changes nothing.
 */
using UnityEngine;
using DG.Tweening;
public class MissionArrowTrigger : MonoBehaviour {
	public bool show=false;
	void OnTriggerEnter (Collider other) {
		
	}
}
