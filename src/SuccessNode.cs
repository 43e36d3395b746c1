using UnityEngine;
using DG.Tweening;
/// <summary>
/// Final mission step: starting it posts the same "MissionComplete" notification that EndTriger
/// sends, instead of completing this node directly.
/// </summary>
public class SuccessNode : MissionNode{
    public override void MissionInit()
    {
        base.MissionInit();
    }
    public override void MissionStart()
    {
        base.MissionStart();
        NotificationCenter.DefaultCenter.PostNotification(this, "MissionComplete");
    }

    public override void MissionComplete()
    {
        base.MissionComplete();
    }
}
