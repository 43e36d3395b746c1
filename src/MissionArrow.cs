using UnityEngine;

/// <summary>
/// Points an arrow from target toward the current goal, which is the checkpoint node in normal mode
/// and the static NowTarget otherwise. Each LateUpdate it follows target and yaws toward the goal.
/// It hides when the goal is nearer than 10 or beyond 13000 units, when the game is not running, or
/// when show is off, and it computes a tilt for the next frame.
/// </summary>
public class MissionArrow : MonoBehaviour {
	public Transform target;
	public Vector3 angleOffset;
	Vector3 point;
	Vector3 point2;
    public static Transform NowTarget;
	public float value1 = 15;
	public float value2 = 20;
	public bool show = true;
	public static MissionArrow single=null;
	void Awake(){
		single=this;
	}
	// Use this for initialization
	void Start () {
	
	}
	void LateUpdate () {
		Transform nowTarget = NowTarget;
		if (GameConfiguration.isNormalMode ()) {
			GameObject node = CheckPointManage.single.GetNowNode();
			if(node==null){
				// With no checkpoint left, the arrow is hidden through zero scale rather than
				// disabled.
				transform.localScale=Vector3.zero;
				return;
			}
			
			nowTarget =node.transform;
		}
		if (nowTarget == null)
			return;
		if (!target || !nowTarget) {
			Debug.Log("notargetorlevelsingle");
			Destroy(gameObject);
		}
		if (target) {
			transform.position = target.position;
		}
		transform.LookAt (nowTarget.position);
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		transform.Rotate (angleOffset);
		point =nowTarget.position;
		// The goal is flattened to the arrow's height so that the distance test ignores height.
		point.y=transform.position.y;
		if (Vector3.Distance (point, transform.position) <10 || Vector3.Distance (point, transform.position) >13000 || CarParkGameRule.single.gameState!=GameState.运行) {
			transform.localScale = Vector3.zero;
		}
		else
			transform.localScale = Vector3.one;
		if (!show) {
			transform.localScale = Vector3.zero;
		}
        if (target)
        {
            point = target.forward;
        }
		
		point.y = 0;
		point = point.normalized;
		point2 = transform.forward;
		point2.y = 0;
		point2 = point2.normalized;
		// angle runs from -90 (car aligned with the arrow) through 0 (perpendicular) to 90
		// (opposite).
		float angle = Vector3.Angle (point, point2) - 90;
		
		float angleValue = Mathf.Abs (angle) / 90;
		
		// Aligned gives angleValue 1, so x = value1 (15) and z = 0; perpendicular gives x = 0 and
		// z = value2 (20). Rotate applies angleOffset on the next frame.
		angleOffset.x = angleValue * value1;
		angleOffset.z = (1 - angleValue) * value2;
	}
}
