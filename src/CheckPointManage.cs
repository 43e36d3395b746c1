using UnityEngine;
/// <summary>
/// Holds the level's nodes in their order and the car's last recorded pose.
/// </summary>
public class CheckPointManage : MonoBehaviour {
	public static CheckPointManage single;
	public MissionNode[] nodes;
	public int nowIndex;
	public Vector3 recordPosition;
	public Quaternion recordRotation;
	// Awake runs before any node's Start, so SetCarPositionNode can start itself afterwards.
	void Awake () {
		single = this;
		for (int i = 0; i < nodes.Length; i++) {
			nodes[i].MissionInit();
		}
	}
	/// <summary>
	/// The node now running; null when every node is done.
	/// </summary>
	public GameObject GetNowNode(){
		if (nowIndex >= nodes.Length) return null;
		return nodes[nowIndex].gameObject;
	}
	public void NextNode(MissionNode node){
		nowIndex = System.Array.IndexOf(nodes, node) + 1;
		if (nowIndex < nodes.Length) nodes[nowIndex].MissionStart();
	}
	public void SetRecordPosition(Transform car){
		recordPosition = car.position;
		recordRotation = car.rotation;
	}
}
