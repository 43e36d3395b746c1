using UnityEngine;
/// <summary>
/// index is the skin chosen in the garage.
/// </summary>
public class SceneChanger : MonoBehaviour {
	public static int index;
}
