using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the on image while the Toggle is on, else the off image; needs a Toggle on the same
/// object.
/// </summary>
public class ONOFF : MonoBehaviour {

    public Image on;
    public Image off;
    Toggle toggle;
	// Use this for initialization
	void Start () {
        toggle = GetComponent<Toggle>();
	}
	
	// Update is called once per frame
	void Update () {
	if(toggle.isOn){
            on.enabled = true;
            off.enabled = false;
	}
        else
        {
            on.enabled = false;
            off.enabled = true;
        }
     }
}
