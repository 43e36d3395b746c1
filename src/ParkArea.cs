using UnityEngine;
/// <summary>
/// Succeeds once the car's "ParkCube" has stood in its center for parkTime seconds, and hands
/// ParkOK(target) on to the ConnectBodyToTruck it belongs to, if any.
/// </summary>
public class ParkArea : MonoBehaviour {
	public bool succeed;
	public ParkAreaCenter center;
	public float parkTime = 1;
	float stayTime;
	void Update () {
		if (succeed) return;
		if (center.target) {
			stayTime += Time.deltaTime;
			if (stayTime >= parkTime) {
				succeed = true;
				gameObject.SendMessageUpwards("ParkOK", center.target, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
			stayTime = 0;
	}
}
