using UnityEngine;

/// <summary>
/// The state of a run, kept across scene loads: the level and mode chosen, the fuel timer and the
/// flags the level's scripts share.
/// </summary>
public class GameManager {

	public static GameManager Instance = new GameManager();

	public int currentLevel, selectedMode, timerTime, currentCamera, numBoxes;
	public bool countingStatus, startTimer, pauseStatus, gameoverStatus, gameoverhitground, taskcomplete, isCargoLoaded;
	// The first level of a run shows its help screen.
	public bool helpEnable = true;

	/// <summary>
	/// Pulses a map pin: its scale goes to (x, y, z) over time and back, again and again.
	/// </summary>
	public void ZoomInOutModifier(GameObject obj, float time, float x, float y, float z){
		iTween.ScaleTo(obj, iTween.Hash("scale", new Vector3(x, y, z), "time", time, "looptype", iTween.LoopType.pingPong));
	}
}
