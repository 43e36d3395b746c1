using UnityEngine;
/// <summary>
/// The truck; nowConnetBody is the body hitched to it.
/// </summary>
public class PartyBus : MonoBehaviour {
	public GameObject nowConnetBody;
}
