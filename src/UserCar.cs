using UnityEngine;
/// <summary>
/// The player's car; it is driven only while canControl is set.
/// </summary>
public class UserCar : MonoBehaviour {
	public bool canControl;
}
