/*
 * Shows the entries of strs on a UI Text one after another, starting after a random entry and
 * wrapping at the end, with Change re-invoking itself every changetime seconds.
 */
using UnityEngine;
using DG.Tweening;
public class ChangeText : MonoBehaviour {
	public string[] strs;
	public int nowIndex;
	public float changetime=2;
	// Use this for initialization
	void Start () {
		nowIndex=Random.Range(0,strs.Length);
		Change();
	}
	void Change(){
		nowIndex++;
		if(nowIndex>=strs.Length)nowIndex=0;
		GetComponent<UnityEngine.UI.Text>().text=strs[nowIndex];
		Invoke("Change",changetime);
		// Alpha is zeroed first so that DOFade runs from transparent to opaque over 0.5 s for each
		// new string.
		GetComponent<UnityEngine.UI.Text>().color=new Color(GetComponent<UnityEngine.UI.Text>().color.r,GetComponent<UnityEngine.UI.Text>().color.g,GetComponent<UnityEngine.UI.Text>().color.b,0);
		GetComponent<UnityEngine.UI.Text>().DOFade(1,0.5f);
	}

}
