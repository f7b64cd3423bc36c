/*
 * Plays single levels through LevelScene on the stub engine and checks the game's scripts by the
 * state they leave and the lines they print. Each test starts from an emptied scene with the
 * console captured, builds a level with Play, then sends the messages the UI or the trigger
 * physics would send, directly or through Send. The asserts look at panels, the Frozen flag,
 * static fields, PlayerPrefs and the printed ad, store and sound lines. Time.time and PlayerPrefs
 * are not reset between tests, so the unlock test sets both keys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// One class: the tests share the engine's scene and PlayerPrefs, so they run one at a time.
public class Tests {
	/// <summary>
	/// Collects everything the stubs print, so asserts can check the order of ad, store and sound
	/// requests.
	/// </summary>
	readonly StringWriter output = new();

	public Tests() {
		// Empties the scene and the pending coroutines left by the previous test.
		SceneManager.LoadScene(0);
		Console.SetOut(output);
	}

	/// <summary>
	/// Always uses the second vehicle and runs one quarter-second frame, so Awake, Start and Update
	/// have run.
	/// </summary>
	static LevelScene Play(string mode, int level) {
		var scene = new LevelScene(mode, level, 1);
		SceneManager.RunFrame(0.25f);
		return scene;
	}

	/// <summary>
	/// Gives the other object a BoxCollider if it has none, because the trigger methods receive a
	/// collider.
	/// </summary>
	static void Send(GameObject trigger, string message, GameObject other) =>
		trigger.SendMessage(message, other.GetComponent<BoxCollider>() ?? other.AddComponent<BoxCollider>());

	[Fact]
	public void LevelStartInModeTShowsTheLevelAndPlacesTheVehicle() {
		var scene = Play("T", 1);
		Assert.True(scene.game.levels[1].activeSelf);
		Assert.Equal(scene.game.playerPosition[1], scene.vehicle.transform.position);
		// Expects a 90 degree turn about y, not the raw quaternion stored in playerRoatation,
		// whose y component is 90.
		Assert.Equal(Quaternion.Euler(0, 90, 0), scene.vehicle.transform.rotation);
		Assert.False(scene.mission.activeSelf);
		Assert.Contains("ShowBannerStandard 2", output.ToString());
	}

	[Fact]
	public void LevelStartInAnotherModeUsesTheEasyLevelsAndOpensTheMissionOnLevelZero() {
		var scene = Play("E", 0);
		Assert.True(scene.game.level[0].activeSelf);
		Assert.Equal(scene.game.EPlayerPoisition[0], scene.vehicle.transform.position);
		Assert.True(scene.mission.activeSelf);
	}

	[Fact]
	public void OkClosesTheMission() {
		var scene = Play("E", 0);
		scene.game.gameObject.SendMessage("btnOk");
		Assert.False(scene.mission.activeSelf);
	}

	[Fact]
	public void PauseFreezesAndResumeUndoesIt() {
		var scene = Play("E", 1);
		scene.game.gameObject.SendMessage("Pause");
		Assert.True(scene.pause.activeSelf);
		Assert.True(scene.Frozen);
		Assert.False(LevelFailedParking.timeFlag);
		// The banner request must come directly before the pause request.
		Assert.Contains("ShowBannerStandard 8\nADManager.Paused", output.ToString());
		scene.game.gameObject.SendMessage("resume");
		Assert.False(scene.pause.activeSelf);
		Assert.False(scene.Frozen);
		Assert.True(LevelFailedParking.timeFlag);
	}

	[Fact]
	public void StoreOpensTheStorePageAndReviewAsksForARating() {
		var scene = Play("E", 1);
		scene.game.gameObject.SendMessage("_3");
		scene.game.gameObject.SendMessage("Review");
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.local.bus.game\nADManager.RateUS", output.ToString());
	}

	[Fact]
	public void DeathZoneFailsOnlyThePlayer() {
		var scene = Play("E", 1);
		Send(scene.water, "OnTriggerEnter", new GameObject("Cone"));
		Assert.False(scene.fail.activeSelf);
		Send(scene.water, "OnTriggerEnter", scene.vehicle);
		Assert.True(scene.fail.activeSelf);
		Assert.True(scene.Frozen);
	}

	[Theory]
	[InlineData("E", "EUnlockLevel", "UnlockLevel", 1)]
	[InlineData("T", "UnlockLevel", "EUnlockLevel", 1)]
	[InlineData("E", "EUnlockLevel", "UnlockLevel", 2)]
	public void ParkingCompletesTheLevelOnceAndUnlocksTheNextOnlyFromTheHighest(string mode, string key, string otherKey, int unlocked) {
		PlayerPrefs.SetInt(key, unlocked);
		PlayerPrefs.SetInt(otherKey, unlocked);
		var scene = Play(mode, 1);
		// The cone enters first, so the exact counts below also check that it did not complete the
		// level.
		Send(scene.parking, "OnTriggerEnter", new GameObject("Cone"));
		Send(scene.parking, "OnTriggerEnter", scene.vehicle);
		Assert.True(scene.complete.activeSelf);
		Assert.True(scene.Frozen);
		Assert.Equal(2, PlayerPrefs.GetInt(key));
		Assert.Equal(unlocked, PlayerPrefs.GetInt(otherKey));
		Assert.Equal(2, LevelController.LevelLoaded);
	}

	[Theory]
	[InlineData("E", true)]
	[InlineData("T", false)]
	public void PickUpWorksInModeEOnlyAndSwitchesItselfOff(string mode, bool picked) {
		var scene = Play(mode, 1);
		Send(scene.pickup, "OnTriggerEnter", new GameObject("Cone"));
		Assert.False(scene.effect.activeSelf);
		Send(scene.pickup, "OnTriggerEnter", scene.vehicle);
		Assert.Equal(picked, scene.effect.activeSelf);
		Assert.Equal(picked, output.ToString().Contains("PlayOneShot pick-up sound"));
		// The pick-up must still be active one quarter-second frame later and, in mode E, off
		// after the second.
		SceneManager.RunFrame(0.25f);
		Assert.True(scene.pickup.activeSelf);
		SceneManager.RunFrame(0.25f);
		Assert.Equal(picked, !scene.pickup.GetComponent<BoxCollider>().enabled);
		Assert.Equal(picked, !scene.pickup.activeSelf);
	}

	[Fact]
	public void SignShowsWhileSomethingIsInItsTrigger() {
		var scene = Play("E", 1);
		var renderer = scene.sign.GetComponent<Renderer>();
		// The stub Renderer starts enabled, so this checks that the first frame hid the sign.
		Assert.False(renderer.enabled);
		Send(scene.sign, "OnTriggerEnter", scene.vehicle);
		Assert.True(renderer.enabled);
		Send(scene.sign, "OnTriggerExit", scene.vehicle);
		Assert.False(renderer.enabled);
	}

	[Fact]
	public void CameraTurnsAboutYAndMovesAlongItsOwnX() {
		// Uses vehicle 0 and no Play, so the speed is set before the first frame runs; RunFrame(1)
		// makes deltaTime 1.
		var scene = new LevelScene("E", 1, 0);
		scene.camera.GetComponent<CameraTransformation>().rotationspeed = 90;
		SceneManager.RunFrame(1);
		var position = scene.camera.transform.position;
		// A 90 degree turn about y takes the own x axis (1, 0, 0) to (0, 0, -1), so these values,
		// to 4 places, expect the turn before a one-unit move along it.
		Assert.Equal(0, position.x, 4);
		Assert.Equal(-1, position.z, 4);
	}
}
