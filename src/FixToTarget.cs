/*
 * Each LateUpdate, after Update-time movement, copies target's position and facing onto this
 * object.
 */
using UnityEngine;

public class FixToTarget : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
	
	}

	void LateUpdate () {
        transform.position = target.position;
        transform.forward = target.forward;

	}
}
