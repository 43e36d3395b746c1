/// <summary>
/// The states a run passes through: ready, running, won, lost.
/// </summary>
public enum GameState {
	准备,
	运行,
	胜利,
	失败
}
