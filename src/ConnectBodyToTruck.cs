/*
 * ParkOK attaches body to a parked vehicle. It snaps body to the root's "Connect" child, joins it
 * to the root Rigidbody, records it on PartyBus, and then lets physics move it.
 */
using UnityEngine;

public class ConnectBodyToTruck : MonoBehaviour {
	public GameObject body;

	// Use this for initialization
	void Start () {
	
	}

	void ParkOK(GameObject target){
		Transform connect=target.transform.root.FindChild("Connect");
        body.transform.position = connect.position;
        body.GetComponent<CharacterJoint>().connectedBody = target.transform.root.GetComponent<Rigidbody>();
        // UnlockBodyNode later reads nowConnetBody to release this body.
        target.transform.root.GetComponent<PartyBus>().nowConnetBody = body;
        body.GetComponent<Rigidbody> ().isKinematic = false;
	}

}
