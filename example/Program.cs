// The example: plays the engine's part for one level, on the stand-in in stubs/.
// dotnet run -- MODE LEVEL VEHICLE [ACTION ...]
using UnityEngine;
using UnityEngine.SceneManagement;

// Missing arguments fall back to mode E, level 0 and vehicle 0. A level or vehicle that is not a
// number makes int.Parse throw. Building the scene also sets PlayerPrefs and the static fields
// before any script runs.
var scene = new LevelScene(args.ElementAtOrDefault(0) ?? "E", int.Parse(args.ElementAtOrDefault(1) ?? "0"), int.Parse(args.ElementAtOrDefault(2) ?? "0"));
var game = scene.game.gameObject;
// What the UI's buttons and the triggers' physics send, and to which object.
var actions = new Dictionary<string, (GameObject target, string message)> {
	// The wait entry has no target, so the ?. below sends nothing and that action only runs a
	// frame. The store action sends the message _3.
	["ok"] = (game, "btnOk"), ["pause"] = (game, "Pause"), ["resume"] = (game, "resume"), ["store"] = (game, "_3"),
	["rate"] = (game, "Review"), ["pickup"] = (scene.pickup, "OnTriggerEnter"), ["water"] = (scene.water, "OnTriggerEnter"),
	["park"] = (scene.parking, "OnTriggerEnter"), ["sign"] = (scene.sign, "OnTriggerEnter"),
	["leave"] = (scene.sign, "OnTriggerExit"), ["wait"] = (null, null),
};
// This first frame runs Awake, Start and Update on the scripts of the active objects, so the start
// line shows the level as set up.
SceneManager.RunFrame(0.25f);
Console.WriteLine("start: " + scene);
foreach (var action in args.Skip(3)) {
	// An unknown action is still followed by a frame and a printed state.
	if (!actions.TryGetValue(action, out var a)) Console.WriteLine("unknown action: " + action);
	else a.target?.SendMessage(a.message, scene.vehicle.GetComponent<BoxCollider>());
	// Each step advances Time.time by a quarter second, so a wait action lets coroutines whose
	// wait has run out go on.
	SceneManager.RunFrame(0.25f);
	Console.WriteLine($"{action}: {scene}");
}

// One level's scene, as a scene file would hold it; the tests load it too.
public class LevelScene {
	public GamePlay game;
	/// <summary>
	/// The panels and the effect start hidden, and vehicle is set in the constructor.
	/// </summary>
	public GameObject vehicle, mission = Hidden("mission"), pause = Hidden("pause"), fail = Hidden("fail"), complete = Hidden("complete");
	public GameObject water = new("Water"), parking = new("Parking"), pickup = new("Pick-up"), effect = Hidden("Effect");
	public GameObject sign = new("Sign"), camera = new("Camera");
	/// <summary>
	/// True while the vehicle's Rigidbody is kinematic; the tests read it after pause, fail and
	/// complete.
	/// </summary>
	public bool Frozen => vehicle.GetComponent<Rigidbody>().isKinematic;

	/// <summary>
	/// Field initializers have already created the panels, water, parking, pick-up, sign and camera
	/// by the time this body runs.
	/// </summary>
	public LevelScene(string mode, int level, int vehicle) {
		// What the menu and the level and vehicle selection set before the level loads.
		PlayerPrefs.SetString("Level", mode);
		LevelController.LevelLoaded = level;
		PradoSelection.PradoSelected = vehicle;
		game = new GameObject("GamePlay").AddComponent<GamePlay>();
		// Each array gets three entries. Level i places the vehicle at (10i, 0, 5), or at (10i, 0,
		// -5) for easy levels, so level 1 gives (10, 0, 5). The rotations set the quaternion's y
		// component directly, not an angle.
		int[] levels = { 0, 1, 2 };
		game.levels = levels.Select(i => Hidden("Level " + i)).ToArray();
		game.playerPosition = levels.Select(i => new Vector3(10 * i, 0, 5)).ToArray();
		game.playerRoatation = levels.Select(i => new Quaternion { y = 90 * i }).ToArray();
		game.level = levels.Select(i => Hidden("Easy level " + i)).ToArray();
		game.EPlayerPoisition = levels.Select(i => new Vector3(10 * i, 0, -5)).ToArray();
		game.EPlayerRotation = levels.Select(i => new Quaternion { y = 45 * i }).ToArray();
		// There are two vehicles, so only 0 and 1 are valid and any other index throws below.
		game.Prados = new[] { Vehicle(), Vehicle() };
		game.PPanel = pause;
		game.MissionPanel = mission;
		this.vehicle = game.Prados[vehicle];
		// Only the chosen vehicle is shown; the other stays hidden.
		this.vehicle.SetActive(true);
		// The death zone gets the chosen vehicle as its player and the fail panel to show.
		var deathZone = water.AddComponent<DeathZone>();
		deathZone.Player = this.vehicle;
		deathZone.FPanel = fail;
		parking.AddComponent<LevelComplete>().ELCPanel = complete;
		pickup.AddComponent<AudioSource>();
		pickup.AddComponent<BoxCollider>();
		// The pick-up script gets the sound, the effect to show and the pick-up itself to switch
		// off.
		var pickUp = pickup.AddComponent<TestScript>();
		pickUp.SoundToPlay = new AudioClip { name = "pick-up sound" };
		pickUp.Activekh = effect;
		pickUp.DeActivekh = pickup;
		sign.AddComponent<Renderer>();
		sign.AddComponent<ToggleObjectTrigger>();
		camera.AddComponent<CameraTransformation>();
	}

	/// <summary>
	/// Every new object joins the stub's scene list, and a hidden one is skipped by GameObject.Find
	/// and by the frame loop.
	/// </summary>
	static GameObject Hidden(string name) {
		var o = new GameObject(name);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// The Rigidbody backs Frozen, and the BoxCollider is what messages carry as the other
	/// collider.
	/// </summary>
	static GameObject Vehicle() {
		var o = Hidden("Player");
		o.AddComponent<Rigidbody>();
		o.AddComponent<BoxCollider>();
		return o;
	}

	/// <summary>
	/// Lists only the active panels; the unlock counts read 0 until they are set.
	/// </summary>
	public override string ToString() => $"panels [{string.Join(", ", new[] { mission, pause, fail, complete }.Where(p => p.activeSelf).Select(p => p.name))}]"
		+ $" | vehicle {vehicle.transform.position} frozen {Frozen} | timeFlag {LevelFailedParking.timeFlag} | camera {camera.transform.position}"
		+ $" | sign visible {sign.GetComponent<Renderer>().enabled} | pick-up active {pickup.activeSelf} | LevelLoaded {LevelController.LevelLoaded}"
		+ $" EUnlockLevel {PlayerPrefs.GetInt("EUnlockLevel")} UnlockLevel {PlayerPrefs.GetInt("UnlockLevel")}";
}
