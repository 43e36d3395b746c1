/*
 * Placement step that runs itself from Start. After 0.1 s it activates the player car and copies
 * this transform's position and rotation onto it. After another 0.5 s it records that spot with
 * CheckPointManage, locks control and completes.
 */
using UnityEngine;
using DG.Tweening;
public class SetCarPositionNode : MissionNode{
    public GameObject view;
    void Start() {
        MissionInit();
        MissionStart();
    }
    public override void MissionInit(){
        view.SetActive(false);
        base.MissionInit();
    }
    public override void MissionStart(){
        base.MissionStart();
         Invoke("SetCarPosition",0.1f);
    }
    void SetCarPosition(){
        Transform car = CarParkGameRule.single.userCar.transform;
         car.gameObject.SetActive(true);
        car.eulerAngles = transform.eulerAngles;
        car.position = transform.position;
        // true makes this 0.5 s wait ignore Unity's time scale.
        DOVirtual.DelayedCall(0.5f,()=>
        {
			CheckPointManage.single.SetRecordPosition(car);
            // Control stays off until CountDownNode's SetCarStart turns it back on.
            CarParkGameRule.single.userCar.canControl = false;
            MissionComplete();
            
        },true);
    }
    public override void MissionComplete(){
        base.MissionComplete();
    }
}
