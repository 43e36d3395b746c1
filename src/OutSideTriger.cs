/*
 * Fail zone. A Player-tagged collider entering it posts "OutSide" in normal mode, or otherwise
 * ends the run through NoOil with a crash message. It can spawn a water splash, and one second
 * later it sets TimeManager.scale to 0.
 */
using UnityEngine;
using DG.Tweening;
public class OutSideTriger : MonoBehaviour {
	public GameObject waterSplash;
	public bool isWather;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
            Debug.Log(other.gameObject.name + "游戏失败？！" + this.gameObject.name);
            if (GameConfiguration.isNormalMode())
            {
            NotificationCenter.DefaultCenter.PostNotification(this, "OutSide");
            }
            else
            {
                CarParkGameRule.single.NoOil("Your vehicle crashed!");
            }
            if(isWather)
                CreateWaterSplash(new Vector3(other.transform.position.x,0,other.transform.position.z));
            // Invoke counts scaled time, so this delay follows the current time scale.
            Invoke("StopTime",1);
		}
	}
	void StopTime(){
		TimeManager.scale = 0;
	}
	void CreateWaterSplash(Vector3 pos){
		Instantiate (waterSplash,pos,Quaternion.identity);
	}
}
