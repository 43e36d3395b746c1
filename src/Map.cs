/*
 * Road tile. Awake caches child renderers and static-batches the tile 0.1 s later.
 * ChooseRotateRandom turns the tile toward one of the exits listed for an entry direction in the
 * 0Road or 90Road map data.
 */
using UnityEngine;

public class Map : MonoBehaviour {
	public bool easy;
	public bool medium;
	public bool hard;
	
	
	
	Renderer[] list;
	public MapData[] mapDatas;
	public bool is90;
	public Vector2 outMapVec;
	// Use this for initialization
	void Awake () {
		list = transform.GetComponentsInChildren<Renderer>();
		Invoke("BatchObj",0.1f);
	}
	void Start () {
	
	
	}
	
	void BatchObj () {
		
		StaticBatchingUtility.Combine (gameObject);		
	}
	
	void SetDisVisibal(){
		for (int i = 0; i < list.Length; i++) {
			list[i].enabled = false;
		}
	}

	public void ChooseRotateRandom(Vector2 mapVec){
		if(!is90)
			mapDatas = ((GameObject)Resources.Load ("RoadMapData/0Road")).GetComponent<Map>().mapDatas;
		else
			mapDatas = ((GameObject)Resources.Load ("RoadMapData/90Road")).GetComponent<Map>().mapDatas;
		for (int i = 0; i < mapDatas.Length; i++) {
			// The first entry whose inMap equals mapVec wins; if none matches, the rotation and
			// outMapVec stay unchanged.
			if(mapDatas[i].inMap==mapVec){
				// outRotate and outMap are read at the same index, so they must be parallel; for
				// example, three exits give index 0, 1 or 2.
				int index=Random.Range(0,mapDatas[i].outMap.Length);
				transform.eulerAngles=new Vector3(0,mapDatas[i].outRotate[index],0);
				outMapVec=mapDatas[i].outMap[index];
				break;
			}
		}
	}
	void SetVisibal(){
		for (int i = 0; i < list.Length; i++) {
			list[i].enabled = true;
		}
	}
}
/// <summary>
/// One entry direction and its possible exits, each exit being a Y rotation paired with the
/// direction it leads to.
/// </summary>
[System.Serializable]
public class MapData{
	public Vector2 inMap;
	public float[] outRotate;
	public Vector2[] outMap;
}
