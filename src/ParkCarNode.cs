/*
 * Mission step that holds a park area and a set of transforms named debuspos.
 */
using UnityEngine;
using DG.Tweening;
public class ParkCarNode : MissionNode{
	public ParkArea parckAre;
	public Transform[] debuspos;
}
