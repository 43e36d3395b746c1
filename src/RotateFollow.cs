using UnityEngine;

public class RotateFollow : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Copies only the target's world X angle into local rotation, zeroing Y and Z.
        transform.localEulerAngles = new Vector3(target.eulerAngles.x, 0, 0);
	}
}
