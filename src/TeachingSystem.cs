using UnityEngine;
/// <summary>
/// The tutorial; it is started once, then FirstTeach is false for good.
/// </summary>
public class TeachingSystem : MonoBehaviour {
	public static TeachingSystem single;
	public GameObject view;
	void Awake () {
		single = this;
	}
	public static bool FirstTeach(){
		return PlayerPrefs.GetInt("FirstTeach", 1) == 1;
	}
	public void StartTeach(){
		PlayerPrefs.SetInt("FirstTeach", 0);
		view.SetActive(true);
	}
}
