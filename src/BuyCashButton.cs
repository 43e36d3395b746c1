using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// One of the shop's coin packs; the Shop fills it.
/// </summary>
public class BuyCashButton : MonoBehaviour {
	public string key;
	public float price;
	public int AddCoin;
	public Image icon;
	public Image hotImage;
	public Text priceText;
	public Text coinText;
	public void FillInfo(){
		priceText.text = "$" + price;
		coinText.text = AddCoin.ToString();
	}
}
