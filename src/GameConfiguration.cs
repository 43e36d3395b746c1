/// <summary>
/// Holds the chosen game mode.
/// </summary>
public class GameConfiguration {
	public static GameMode gameMode = GameMode.Normal;
	public static GameMode GetGameMode(){
		return gameMode;
	}
	public static bool isNormalMode(){
		return gameMode == GameMode.Normal;
	}
}
