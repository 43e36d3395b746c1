/*
 * Counts cargo inside this trigger: objects named "good" raise totleGoods on entry and lower it on
 * exit, and a "GoodChange" notification is posted each time.
 */
using UnityEngine;
using DG.Tweening;
public class GoodTriger : MonoBehaviour {
	public int totleGoods;
	public Transform[] goods;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < goods.Length; i++) {
			// transform.root has no parent, so this detaches each good to the scene root and out
			// of this vehicle's hierarchy.
			goods[i].parent = transform.root.parent;
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.gameObject.name == "good") {
			totleGoods--;
			NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
		}
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "good") {
			totleGoods++;
			NotificationCenter.DefaultCenter.PostNotification(this, "GoodChange");
		}
	}
}
