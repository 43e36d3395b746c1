using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// A button whose image shows either its normal or its selected look.
/// </summary>
public class TwoStateButton : MonoBehaviour {
	public Sprite normal;
	public Sprite select;
	public void ChangeToNormal(){
		GetComponent<Image>().sprite = normal;
	}
	public void ChangeToSelect(){
		GetComponent<Image>().sprite = select;
	}
}
