/*
 * In the Garage scene, replaces a placeholder scenery object with a random prefab from the skin
 * set at SceneChanger.index, read from the Resources prefab "Skin/" plus type; the placeholder is
 * destroyed in either case.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class ItemSkin : MonoBehaviour {
	public ItemSkinMember[] skinList;
	public string type="Tree";
	public static ItemSkin loadSkinItem;
	// Use this for initialization
	void Start () {
		if (SceneManager.GetActiveScene().name == "Garage") {
			ChangeSkin(SceneChanger.index);
		}

	}
	public void ChangeSkin(int index){
		loadSkinItem = ((GameObject)Resources.Load ("Skin/"+type)).GetComponent<ItemSkin> ();
		// density is the chance to keep an item: 0.3 drops about 70% of placeholders with no
		// replacement, and 1 keeps every one.
		if (Random.Range (0f,1f) > loadSkinItem.skinList [index].density) {
			Destroy(gameObject);
			return;
		}
	GameObject newItem = (GameObject)Instantiate(loadSkinItem.skinList[index].GetNewItem(),transform.position,transform.rotation);
		// The new item takes this object's parent and local scale so that it fits where the
		// placeholder stood.
		newItem.transform.parent = transform.parent;
		newItem.transform.localScale = transform.localScale;
		Destroy (gameObject);
	}
}
[System.Serializable]
public class ItemSkinMember{
	public string skinName;
	public GameObject[] skinList;
	public float density=1;
	
	/// <summary>
	/// Picks uniformly at random; the int Range excludes skinList.Length.
	/// </summary>
	public GameObject GetNewItem(){
		return skinList[Random.Range(0,skinList.Length)];
	}
}
