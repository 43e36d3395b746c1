/// <summary>
/// The modes a run can be played in; GameConfiguration starts at Normal.
/// </summary>
public enum GameMode {
	Normal,
	Treasure_hunt
}
