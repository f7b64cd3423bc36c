using UnityEngine;

public class LevelFailedParking : MonoBehaviour {
	// The level timer runs while this is true; GamePlay.Pause stops it and resume starts it again.
	public static bool timeFlag = true;
}
