using UnityEngine;

public class LevelController : MonoBehaviour {
	// The level being played: GamePlay reads it, LevelComplete moves it on.
	public static int LevelLoaded;
}
