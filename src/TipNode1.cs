/*
 * Tutorial tip step. After delayTime it detaches tip, shows it and sets TimeManager.scale to 0.
 * Clicks are accepted one second later, and a click completes the step, hides and re-parents the
 * tip and sets scale back to 1.
 */
using UnityEngine;
using DG.Tweening;
public class TipNode1 : MissionNode{
	public bool readOver=false;
	public GameObject tip;
	public float delayTime = 1;
	public override void MissionInit(){
		base.MissionInit();
		tip.SetActive(false);
	}
	public override void MissionStart(){
		// Sets isActive and the running name itself rather than calling base.MissionStart.
		isActive = true;
		name = nodeName+"--Running...";
		Invoke("ShowTip",delayTime);
	}
	
	void ShowTip () {
		// Because transform.root has no parent, tip ends up at the scene root until completion
		// re-parents it here.
		tip.transform.parent = transform.root.parent;
		tip.SetActive(true);
		TimeManager.scale=0f;
		// true keeps this wait on unscaled time.
		DOVirtual.DelayedCall(1,ReadOver,true);
	}
	void ReadOver(){
		readOver=true;
	}
	// Update is called once per frame
	void Update () {
		if(readOver)
			if (Input.GetMouseButtonDown (0)) {
                
                MissionComplete();
			}
	}
	public override void MissionComplete(){
		base.MissionComplete();
		tip.SetActive(false);
		tip.transform.parent = transform;
		TimeManager.scale=1;
		// Resetting readOver means later clicks do nothing until the tip is shown again.
		readOver=false;
	}
}
