// Stand-in for the Zallalin ad SDK: there is no ad network here. No rewarded video is ready unless
// the host or a test sets rewardVideoReady; a watched video ends at once and rewards its component.
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
    public virtual void OnUnityVideoAdCompleted() { }
}

public class ZallalinSDK
{
    static ZallalinSDK instance;
    public bool rewardVideoReady;

    public static ZallalinSDK Instance()
    {
        if (instance == null) instance = new ZallalinSDK();
        return instance;
    }

    public bool IsRewardUnityVideoAdReady() { return rewardVideoReady; }

    public void WatchRewardUnityVideoAd(ZallalinComponent component)
    {
        rewardVideoReady = false;
        component.OnUnityVideoAdCompleted();
    }
}
