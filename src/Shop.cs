/*
 * Editor setup for the coin shop. GetCashButtons collects the child BuyCashButton components.
 * FillInfos copies keys, prices, coin amounts and icons from parallel lists into them and marks
 * the last hotCount buttons as hot. Back returns to the previous scene.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Shop : MonoBehaviour {
	public List<BuyCashButton> cashButtons = new List<BuyCashButton>();
	public List<Sprite> cashButtonsIcons = new List<Sprite>();

	public List<string> itemsPurchaseKey = new List<string>();
	public List<float> itemsPurchasePrice = new List<float>();
	public List<int> itemsAddCoinCount = new List<int>();
	public int hotCount = 3;//the last 3 item is hot item
	// Use this for initialization
	void Start () {
	
	}
	
	[ContextMenu("GetCashButtons")]
	public void GetCashButtons(){
		cashButtons.Clear();
		cashButtons.AddRange(gameObject.GetComponentsInChildren<BuyCashButton>());
		// Sorting by sibling index matches hierarchy order when all buttons share one parent.
		cashButtons.Sort(delegate(BuyCashButton a, BuyCashButton b) {
			return a.transform.GetSiblingIndex() - b.transform.GetSiblingIndex();});
	}
	[ContextMenu("FillInfos")]
	public void FillInfos(){
		// Every list is read at index i, so each must hold at least as many entries as
		// cashButtons.
		for (int i = 0; i < cashButtons.Count; i++) {
			cashButtons[i].key = itemsPurchaseKey[i];
			cashButtons[i].price = itemsPurchasePrice[i];
			cashButtons[i].AddCoin = itemsAddCoinCount[i];
			
			cashButtons[i].FillInfo();
			cashButtons[i].icon.sprite = cashButtonsIcons[i];
			cashButtons[i].icon.SetNativeSize();
			// With 6 buttons and hotCount 3, indices 0–2 hide hotImage and indices 3–5 show it.
			if(i < cashButtons.Count - hotCount){
				if(cashButtons[i].hotImage)
					cashButtons[i].hotImage.gameObject.SetActive(false);
			}else{
				if(cashButtons[i].hotImage)
					cashButtons[i].hotImage.gameObject.SetActive(true);
			}
		}
	}
	public void Back(){
		// The Garage is reached through the "Loading" scene; other scenes go through
		// ChangeScene.StartChange with 2f.
		if(ChangeScene.lastSceneName == "Garage")
			Loading.LoadScene(ChangeScene.lastSceneName,"Loading");
		else
			ChangeScene.StartChange(ChangeScene.lastSceneName,2f);
	}


	void OnBuy1 () {

	}

	void OnBuy2 () {

	}

	void OnBuy3 () {

	}
	
	void OnBuy4 () {

	}

	void OnBuy5 () {

	}

	void OnBuy6 () {

	}
}
