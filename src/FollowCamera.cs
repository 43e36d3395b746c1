using UnityEngine;
/// <summary>
/// The camera rig: one of its cameras is active at a time.
/// </summary>
public class FollowCamera : MonoBehaviour {
	public GameObject[] cameras;
	public void ChangeCameraByName(string cameraName, bool immediately){
		for (int i = 0; i < cameras.Length; i++) {
			cameras[i].SetActive(cameras[i].name == cameraName);
		}
	}
}
