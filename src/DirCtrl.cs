/*
 * Flips a dpad axis between multiplier 1 and -1 and highlights the matching button; OnUp and
 * OnDown both just flip the current state.
 */
using UnityEngine;
using CnControls;
public class DirCtrl : MonoBehaviour {
	public DpadAxis button;
	public TwoStateButton dButton;
	public TwoStateButton rButton;

	public bool isD=false;
	// Use this for initialization
	void Start () {
		isD=false;
		// isD is cleared and then flipped once, so the control begins with isD true, multiplier 1
		// and dButton selected.
		OnUp();
	}
	public void OnUp () {
		Debug.Log("OnDown");
		OnOther();
	}
	public void OnOther () {
		if(!isD){
			isD=true;
			button.AxisMultiplier= 1;
			rButton.ChangeToNormal();
			dButton.ChangeToSelect();
		}
		else{
			isD=false;
			button.AxisMultiplier= -1;
			dButton.ChangeToNormal();
			rButton.ChangeToSelect();
			
		}
	}

	
	public void OnDown () {
		Debug.Log("OnDown");
		OnOther();
	}
}
