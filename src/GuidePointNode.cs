/*
 * Guide marker step: view is visible from MissionStart until completion, and the step completes
 * when an object named "ParkCube" enters its trigger while isActive is set.
 */
using UnityEngine;
public class GuidePointNode : MissionNode{
    public GameObject view;
    public override void MissionInit(){
        base.MissionInit();
        view.SetActive(false);
    }
    public override void MissionStart(){
        base.MissionStart();
        view.SetActive(true);
    }
    public override void MissionComplete(){
        view.SetActive(false);
        base.MissionComplete();
    }
    void OnTriggerEnter(Collider other){
        if (isActive)
        {
            if (other.gameObject.name == "ParkCube")
            {
                MissionComplete();
            }
        }
    }
}
