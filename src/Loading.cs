using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
/// <summary>
/// Shows the loading scene for loadTime seconds, then loads the scene.
/// </summary>
public class Loading : MonoBehaviour {
	public static float loadTime = 1;
	public static void LoadScene(string scene, string loadingScene){
		ChangeScene.lastSceneName = SceneManager.GetActiveScene().name;
		SceneManager.LoadScene(loadingScene);
		DOVirtual.DelayedCall(loadTime, () =>
		{
			SceneManager.LoadScene(scene);
		});
	}
}
