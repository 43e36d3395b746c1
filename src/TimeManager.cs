using UnityEngine;
/// <summary>
/// Play's time scale: 0 pauses, 1 resumes.
/// </summary>
public class TimeManager {
	public static float scale {
		get { return Time.timeScale; }
		set { Time.timeScale = value; }
	}
}
