/*
 * Runs one modal dialog at a time, built from the Resources prefab "Dialog" and parented under the
 * scene object named "FWindow". The static factories AddInfo, AddWatchADInfo and AddOil each
 * destroy the previous dialog, instantiate a new one, pick which buttons are visible and store a
 * target object plus method names. The button handlers later deliver those names to the target
 * with SendMessage and destroy the dialog. Update polls the ad SDK every frame to swap the action
 * button sprite, and in single-button mode to choose between the buy and watch-ad buttons.
 * OnWatchAd and the OnUnityVideoAdCompleted override form the rewarded-ad path.
 */
using UnityEngine;
using UnityEngine.UI;

public class InfoWindowsCtrl : ZallalinComponent
{
    /// <summary>
    /// Shared handle to the latest dialog; each factory destroys the object it points to before
    /// replacing it, so a new dialog replaces any earlier one.
    /// </summary>
    static InfoWindowsCtrl sington;
    public Text info;
    public Text moneyInfo;

    public Transform body;
    public UITween bgImage;

    /// <summary>
    /// Receiver of every SendMessage call. messFunction, noFunction, watchadFunction and backcall
    /// are method names looked up on it, and an empty noFunction or backcall is skipped.
    /// </summary>
    public GameObject messTarget;
    public string messFunction;
    public string noFunction;

    public GameObject ok;
    public GameObject yes;
    public GameObject no;
    public GameObject closeButton;
    public GameObject buyOBJ;
    public GameObject watchOBJ;
    /// <summary>
    /// Set by AddInfo; PlayButton2 shows only the ok button when true, and otherwise shows buy,
    /// watch, yes and no.
    /// </summary>
    public bool istip = false;
    public Text itembuyText;
    public Image buttonimage;
    /// <summary>
    /// Sprites for buttonimage picked in Update: noad when no rewarded ad is ready, havead when one
    /// is ready in two-button mode, haveoil when one is ready in single-button mode.
    /// </summary>
    public Sprite noad;
    public Sprite havead;
    public Sprite haveoil;

    public string watchadFunction;
    public string backcall;

    /// <summary>
    /// Set only by AddOil; it makes Update show exactly one of buyOBJ and watchOBJ in ok's place.
    /// </summary>
    public bool isSingleButton = false;

    public void OnYes()
    {
        messTarget.SendMessage(messFunction);
        Destroy(this.gameObject);
    }
    public void OnNo()
    {
        // noFunction defaults to empty in AddInfo, so a plain No just closes the dialog.
        if (noFunction != string.Empty) messTarget.SendMessage(noFunction);
        Destroy(this.gameObject);
    }

    public void PlayButton()
    {
        info.GetComponent<UITween>().Show();
    }

    public void PlayButton2()
    {
        if (istip)
        {
            ok.GetComponent<UITween>().Show();
        }
        else {
            buyOBJ.GetComponent<UITween>().Show();
            watchOBJ.GetComponent<UITween>().Show();
            yes.GetComponent<UITween>().Show();
            no.GetComponent<UITween>().Show();
        }
    }

	void Update () {

        // Polled every frame so the buttons follow ad availability while the dialog is open.
        // Example in single-button mode: while no ad is ready, buy shows with the noad sprite; on
        // the first frame the SDK reports ready, buy is hidden and watch appears in the same spot.
        if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
        {
            if (isSingleButton)
            {
                watchOBJ.SetActive(true);
                buttonimage.sprite = haveoil;
                buyOBJ.SetActive(false);
                watchOBJ.GetComponent<RectTransform>().anchoredPosition = ok.GetComponent<RectTransform>().anchoredPosition;
            }
            else {
                buttonimage.sprite = havead;
            }
        }
        else {
            if (isSingleButton)
            {
                buttonimage.sprite = noad;
                buyOBJ.SetActive(true);
                watchOBJ.SetActive(false);
                buyOBJ.GetComponent<RectTransform>().anchoredPosition = ok.GetComponent<RectTransform>().anchoredPosition;
            }
            else {
                buttonimage.sprite = noad;
            }
        }
    }

    public void OnWatchAd() {
       

        // An empty watchadFunction makes the watch button do nothing.
        if (watchadFunction != string.Empty)
        {

            if (ZallalinSDK.Instance().IsRewardUnityVideoAdReady())
            {
                ZallalinSDK.Instance().WatchRewardUnityVideoAd(this);
            }
            else
            {
                // AddInfo destroys this dialog as the previous instance and opens a tip in its
                // place. Unity destroys objects at the end of the frame, so the following Close
                // still runs here and fires this dialog's backcall.
                AddInfo(gameObject, "No Ad Available PLEASE CHECK YOUR INTERNET CONNECTION.", "", true);
                Close();
            }
        }
        
    }

    /// <summary>
    /// Runs the requested reward method on the target; Close then fires backcall and removes the
    /// dialog.
    /// </summary>
    public override void OnUnityVideoAdCompleted()
    {
        Debug.Log("看广告成功执行事件：" + watchadFunction);
        messTarget.SendMessage(watchadFunction);
        Close();
    }

    public void Close()
    {
        if (backcall != string.Empty)
        {
            messTarget.SendMessage(backcall);
        }
        Destroy(this.gameObject);
    }

    public static void AddInfo(GameObject target, string info, string yesFunction = "", bool isTip = false, string nofunction = "", string iteminfo ="")
    {
        if (sington != null) Destroy(sington.gameObject);
        sington = ((GameObject)GameObject.Instantiate(Resources.Load("Dialog"))).GetComponent<InfoWindowsCtrl>();
        // SetShow puts the text and the three buttons in their shown tween state, while the buy
        // and watch slots are hidden for a plain message.
        sington.info.GetComponent<UITween>().SetShow();
        sington.ok.GetComponent<UITween>().SetShow();
        sington.yes.GetComponent<UITween>().SetShow();
        sington.no.GetComponent<UITween>().SetShow();
        sington.watchOBJ.SetActive(false);
        sington.buyOBJ.SetActive(false);
        sington.bgImage.Show();
        // Assigning parent keeps world scale and position, so local scale and anchored position
        // are reset to sit the dialog at FWindow's center at unit scale.
        sington.transform.parent = GameObject.Find("FWindow").transform;
        sington.transform.localScale = Vector3.one;
        sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        sington.info.text = info;
        sington.messTarget = target;
        sington.messFunction = yesFunction;
        sington.noFunction = nofunction;
        sington.istip = isTip;
        sington.closeButton.gameObject.SetActive(false);
        // moneyInfo keeps the prefab's text unless iteminfo is given.
        if (iteminfo != string.Empty)
        {
            sington.moneyInfo.text = iteminfo;
        }
    }
    /// <summary>
    /// Two-choice buy or watch-ad dialog. isSingleButton stays at the prefab's value, and the buy
    /// handler is stored in messFunction, the name OnYes sends.
    /// </summary>
    public static void AddWatchADInfo(GameObject target, string info,string itemtext = "", string buyFunction = "",string watchadFunction = "",string backcall = "")
    {
        if (sington != null) Destroy(sington.gameObject);
        sington = ((GameObject)GameObject.Instantiate(Resources.Load("Dialog"))).GetComponent<InfoWindowsCtrl>();
        sington.info.GetComponent<UITween>().SetShow();
        sington.buyOBJ.GetComponent<UITween>().SetShow();
        sington.watchOBJ.GetComponent<UITween>().SetShow();
        sington.transform.parent = GameObject.Find("FWindow").transform;
        sington.transform.localScale = Vector3.one;
        sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        sington.info.text = info;
        sington.itembuyText.text = itemtext;
        sington.messTarget = target;
        sington.messFunction = buyFunction;
        sington.watchadFunction = watchadFunction;
		sington.backcall = backcall;
        sington.yes.SetActive(false);
        sington.no.SetActive(false);
        sington.ok.SetActive(false);
        sington.bgImage.Show();
    }
    //给加油模板使用
    public static void AddOil(GameObject target, string info, string itemtext = "", string buyFunction = "", string watchadFunction = "", string backcall = "")
    {
        if (sington != null) Destroy(sington.gameObject);
        sington = ((GameObject)GameObject.Instantiate(Resources.Load("Dialog"))).GetComponent<InfoWindowsCtrl>();
        sington.info.GetComponent<UITween>().SetShow();
        sington.buyOBJ.GetComponent<UITween>().SetShow();
        sington.watchOBJ.GetComponent<UITween>().SetShow();
        // Single-button mode: both action buttons are stacked on ok's position, and Update then
        // leaves only one of them active.
        sington.isSingleButton = true;
        sington.transform.parent = GameObject.Find("FWindow").transform;
        sington.transform.localScale = Vector3.one;
        sington.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        sington.yes.SetActive(false);
        sington.no.SetActive(false);
        sington.ok.SetActive(false);
        // ok is inactive, but its RectTransform still gives the slot position.
        Vector2 buttonposition = sington.ok.GetComponent<RectTransform>().anchoredPosition;
        sington.watchOBJ.GetComponent<RectTransform>().anchoredPosition = buttonposition;
        sington.buyOBJ.GetComponent<RectTransform>().anchoredPosition = buttonposition;
        sington.itembuyText.text = itemtext;
        sington.info.text = info;
        sington.messTarget = target;
        sington.messFunction = buyFunction;
        sington.watchadFunction = watchadFunction;
        sington.backcall = backcall;
        sington.bgImage.Show();
    }
}
