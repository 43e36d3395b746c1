using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
/// <summary>
/// Loads a scene after a transition; lastSceneName is the scene left last.
/// </summary>
public class ChangeScene : MonoBehaviour {
	public static string lastSceneName = "";
	public static void StartChange(string scene, float seconds){
		DOVirtual.DelayedCall(seconds, () =>
		{
			lastSceneName = SceneManager.GetActiveScene().name;
			SceneManager.LoadScene(scene);
		});
	}
}
