/*
 * Garage showcase effects. Sprites start fully transparent. Whenever the object is enabled or an
 * "OnCarClick" notification arrives, it blinks the sprites, lifts the car 0.5 units and fires a
 * short boost.
 */
using UnityEngine;
using DG.Tweening;
using UnityStandardAssets.CrossPlatformInput;
public class GarageCarShow : MonoBehaviour {
	public SpriteRenderer[] sprender;
	public float blinkGapTime = 0.5f;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < sprender.Length; i++) {
			if(sprender[i]!=null)
				sprender[i].color=new Color(sprender[i].color.r,sprender[i].color.g,sprender[i].color.b,0);
		}

		NotificationCenter.DefaultCenter.AddObserver (this, "OnCarClick");
	}
	
	void OnEnable(){
		CarBlink ();
		CarJump ();
		CarBoost ();

	}
	
	public void OnCarClick(){
		CarBlink();
		CarJump();
		CarBoost();

	}
	
	[ContextMenu("carBlink")]
	public void CarBlink(){
		for (int i = 0; i < sprender.Length; i++) {
			if (sprender [i] != null)
				sprender [i].DOColor (new Color (sprender [i].color.r, sprender [i].color.g, sprender [i].color.b, 1),blinkGapTime).SetLoops(3);
		}
	}
	
	public void CarJump(){
		transform.position = new Vector3( transform.position.x,transform.position.y+0.5f,transform.position.z);
	}
	
	public void CarBoost(){
		CrossPlatformInputManager.SetButtonDown ("Fire2");
		// Fire2 is held as a virtual button for 0.2 s and then released.
		DOVirtual.DelayedCall (0.2f,()=>{CrossPlatformInputManager.SetButtonUp ("Fire2");});
	}
}
