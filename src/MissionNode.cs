using UnityEngine;
/// <summary>
/// One step of a level. CheckPointManage initialises every node when the level starts and starts
/// them one after another; each node's MissionComplete starts the next.
/// </summary>
public class MissionNode : MonoBehaviour{
    public string nodeName;
    public bool isActive;
    public virtual void MissionInit(){
        isActive = false;
    }
    public virtual void MissionStart(){
        isActive = true;
        name = nodeName+"--Running...";
    }
    public virtual void MissionComplete(){
        isActive = false;
        name = nodeName;
        CheckPointManage.single.NextNode(this);
    }
}
