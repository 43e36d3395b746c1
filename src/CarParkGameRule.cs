using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// The rules of a parking run: it is won on "MissionComplete" and lost on "OutSide" or NoOil.
/// </summary>
public class CarParkGameRule : MonoBehaviour {
	public static CarParkGameRule single;
	public UserCar userCar;
	public GameState gameState = GameState.准备;
	public List<string> cameraList = new List<string>();
	public int nowCameraIndex;
	public FollowCamera followCamera;
	void Awake () {
		single = this;
	}
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
		NotificationCenter.DefaultCenter.AddObserver(this, "OutSide");
	}
	void MissionComplete(){
		GameOver(GameState.胜利);
	}
	void OutSide(){
		GameOver(GameState.失败);
	}
	/// <summary>
	/// Ends the run and shows the message in the game's dialog.
	/// </summary>
	public void NoOil(string message){
		GameOver(GameState.失败);
		InfoWindowsCtrl.AddInfo(gameObject, message, "", true);
	}
	void GameOver(GameState state){
		gameState = state;
		userCar.canControl = false;
	}
}
