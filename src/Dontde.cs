/*
 * Keeps its GameObject alive across scene loads and adds a context-menu command that deletes every
 * object named "Tree".
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
public class Dontde : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		DontDestroyOnLoad (gameObject);
	}

	[ContextMenu("fgfgd")]
	void DestroyTrees(){
		while(GameObject.Find("Tree")!=null)
			DestroyImmediate(GameObject.Find("Tree"));
	}
}
