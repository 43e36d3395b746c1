using UnityEngine;
using DG.Tweening;
public class Tip : MonoBehaviour {
	public bool readOver=false;
	// Use this for initialization
	void Start () {
		// The last argument makes the delay ignore time scale, so the one second still passes
		// while play is paused.
		DOVirtual.DelayedCall(1,ReadOver,true);
		TimeManager.scale=0f;
	}
	void ReadOver(){
		readOver=true;
	}
	// Update is called once per frame
	void Update () {
		if(readOver)
		if (Input.GetMouseButtonDown (0)) {
			Destroy(gameObject);
			TimeManager.scale=1;
		}
	}
}
