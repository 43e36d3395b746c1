using UnityEngine;
using DG.Tweening;
/// <summary>
/// Shows a UI element by growing it and hides it by shrinking it; when a show is over, messTarget
/// is sent messFunction. The static calls act on the UITween of the object with that name.
/// </summary>
public class UITween : MonoBehaviour {
	public float time = 0.3f;
	public GameObject messTarget;
	public string messFunction;
	public void Show(){
		transform.DOKill();
		transform.DOScale(Vector3.one, time).OnComplete(ShowOver);
	}
	void ShowOver(){
		if (messTarget) messTarget.SendMessage(messFunction);
	}
	public void Hide(){
		transform.DOKill();
		transform.DOScale(Vector3.zero, time);
	}
	/// <summary>
	/// Puts it in the hidden state Show starts from.
	/// </summary>
	public void SetShow(){
		transform.DOKill();
		transform.localScale = Vector3.zero;
	}
	// Hidden objects are found too.
	static UITween Find(string name){
		foreach (UITween tween in Resources.FindObjectsOfTypeAll<UITween>()) {
			if (tween.name == name) return tween;
		}
		return null;
	}
	public static void ShowTween(string name){
		Find(name).Show();
	}
	public static void HideTween(string name){
		Find(name).Hide();
	}
	public static void SetTweenShow(string name){
		Find(name).SetShow();
	}
}
