/*
 * Mission step for picking up a body. The park area is shown only while the step runs, and Update
 * polls it for success. Completion switches the follow camera to "Camera3" and plays the connect
 * sound.
 */
using UnityEngine;
using DG.Tweening;
public class GetBodyNode : MissionNode{
    public ParkArea parkAre;
    public override void MissionInit(){
        base.MissionInit();
        parkAre.gameObject.SetActive(false);
    }
	public override void MissionStart(){
        base.MissionStart();
        parkAre.gameObject.SetActive(true);
	}

	void Update () {
		if(isActive)
		if(parkAre.succeed){
			MissionComplete();
            parkAre.gameObject.SetActive(false);
		}
	}

	public override void MissionComplete(){
        // Slot 0 of cameraList becomes "Camera3" and the index is reset to 0, so camera cycling
        // starts from this view.
        FindObjectOfType<CarParkGameRule>().cameraList[0] = "Camera3";
        FindObjectOfType<CarParkGameRule>().nowCameraIndex = 0;
        FindObjectOfType<CarParkGameRule>(). followCamera.ChangeCameraByName("Camera3",true);
        MasterAudio.PlaySound("BodyConnect");
		base.MissionComplete();
	}
}
