/*
 * Mission step that shows or hides the door UI according to isOpen, plays the open sound only when
 * opening, and completes within MissionStart itself.
 */
using UnityEngine;
using DG.Tweening;
public class DoorNode : MissionNode{
    public bool isOpen = true;
    public override void MissionInit(){
        base.MissionInit();
    }
	public override void MissionStart(){
		base.MissionStart();
        if (isOpen)
        {
            UITween.ShowTween("Door");
            MasterAudio.PlaySound("Door_Open");
        }
        else
            UITween.HideTween("Door");
		MissionComplete();
	}

	public override void MissionComplete(){
		base.MissionComplete();
	}
}
