/*
 * Drop-off step that mirrors GetBodyNode. The park area shows while the step runs. On success the
 * node completes, which returns the camera to "Camera1", and then it releases the body that
 * ConnectBodyToTruck attached.
 */
using UnityEngine;
using DG.Tweening;
public class UnlockBodyNode : MissionNode{
    public ParkArea parckAre;
    public override void MissionInit(){
        base.MissionInit();
        parckAre.gameObject.SetActive(false);
    }
	public override void MissionStart(){
        base.MissionStart();
        parckAre.gameObject.SetActive(true);
	}
    void Update()
    {
        if (isActive)
        if (parckAre.succeed)
        {
            // MissionComplete hides the park area first; its fields are still read below.
            MissionComplete();
            // The body is found through the PartyBus on the root of the area's center target,
            // where ParkOK stored it.
            GameObject body = parckAre.center.target.transform.root.gameObject.GetComponent<PartyBus>().nowConnetBody;
            body.GetComponent<CharacterJoint>().connectedBody = null;
            // With connectedBody cleared and the body made kinematic, physics no longer moves it,
            // so it stays where it was dropped.
            body.GetComponent<Rigidbody>().isKinematic = true;
        }
    }
	public override void MissionComplete(){

		MasterAudio.PlaySound("BodyConnect");
        FindObjectOfType<CarParkGameRule>().cameraList[0] = "Camera1";
        FindObjectOfType<CarParkGameRule>().nowCameraIndex = 0;
        FindObjectOfType<CarParkGameRule>().followCamera.ChangeCameraByName("Camera1", true);
        parckAre.gameObject.SetActive(false);
        base.MissionComplete();
	}
}
