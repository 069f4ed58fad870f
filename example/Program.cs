// Does the engine's part for the play scene: builds it from the game's own scripts, as the scene
// file would, and plays one level. The player's taps are mouse presses on the pedals; the car's
// drive between the pads, which no physics moves here, is the car put on each pad in turn.
using System;
using System.Linq;
using UnityEngine;

public static class PlayScene {
	static GameObject Make(string name, Vector3 position, Vector3 scale, bool active = true) {
		var o = new GameObject(name);
		o.transform.position = position;
		o.transform.localScale = scale;
		o.SetActive(active);
		return o;
	}

	static T Sprite<T>(string name, Vector3 position) where T : Component, new() {
		var o = Make(name, position, new Vector3(1.5f, 1.5f, 1));
		o.AddComponent<SpriteRenderer>();
		o.AddComponent<Collider>();
		return o.AddComponent<T>();
	}

	/// <summary>
	/// The play scene, with the names, tags and links the scripts look up. The control sprites lie
	/// far off, in front of hcamera, so no other collider is on their rays. Returns the car.
	/// </summary>
	public static GameObject Build() {
		Engine.Clear();
		var hcamera = Make("hcamera", new Vector3(1000, 0, -10), Vector3.one).AddComponent<Camera>();
		Sprite<Transform>("Gas", new Vector3(1006, -3, 0));
		Sprite<Transform>("Break", new Vector3(1004, -3, 0));
		Sprite<Transform>("gear", new Vector3(1006, 3, 0));
		var cameraButton = Sprite<Transform>("CameraButton", new Vector3(994, 3, 0)).gameObject;

		var parking = Make("PArking", new Vector3(0, 0, 20), new Vector3(4, 0.2f, 4));
		var parking1 = Make("PArking1", new Vector3(30, 0, 40), new Vector3(4, 0.2f, 4), false);
		var parking3 = Make("PArking3", new Vector3(0, 0, 60), new Vector3(4, 0.2f, 4), false);
		foreach (var pad in new[] { parking, parking1, parking3 }) pad.AddComponent<Collider>();

		var car = Make("taxi1", new Vector3(0, 1, 0), new Vector3(2, 1, 4));
		car.tag = "GamePlay";
		car.AddComponent<Rigidbody>().mass = 1000;
		car.AddComponent<Collider>();
		var controller = car.AddComponent<CarController>();
		var strategy = car.AddComponent<Parkingstrategy>();
		car.AddComponent<GamePlayScript>();
		controller.wheels = Enumerable.Range(0, 4).Select(i => Make("wheel" + i, Vector3.zero, Vector3.one)).Select(w => { w.AddComponent<WheelCollider>(); return w.transform; }).ToArray();
		controller.frdisks = new[] { "disk0", "disk1" }.Select(n => Make(n, Vector3.zero, Vector3.one).transform).ToArray();
		controller.tyre = Enumerable.Range(0, 4).Select(i => Make("tyre" + i, Vector3.zero, Vector3.one).transform).ToArray();

		var mainCamera = Make("Main Camera", Vector3.zero, Vector3.one);
		mainCamera.tag = "MainCamera";
		strategy.MainCamera = mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<SmoothFollow>().target = car.transform;
		var cameraSwitch = mainCamera.AddComponent<Camerswitch>();
		cameraSwitch.Hcamera = hcamera;
		cameraSwitch.CameraButton = cameraButton;
		cameraSwitch.InsideCamera = Make("InsideCamera", Vector3.zero, Vector3.one, false).AddComponent<Camera>();
		Make("CameraPivot", Vector3.zero, Vector3.one).tag = "pivot";
		strategy.ControllerCamera = hcamera;

		strategy.target = Make("target", new Vector3(8, 1, 24), Vector3.one);
		strategy.Target2 = Make("Target2", new Vector3(38, 1, 44), Vector3.one);
		strategy.Parkingtarget = Make("Parkingtarget", new Vector3(8, 1, 64), Vector3.one);
		strategy.arrow = Make("arrow", new Vector3(0, 3, 0), Vector3.one).AddComponent<arrow>().transform;

		strategy.Bride = Make("Bride", new Vector3(6, 0, 20), Vector3.one);
		strategy.bride2 = Make("bride1", new Vector3(36, 0, 40), Vector3.one, false);
		foreach (var bride in new[] { strategy.Bride, strategy.bride2 }) {
			bride.AddComponent<Animation>();
			var walk = bride.AddComponent<Bridecontroller>();
			walk.ControllerCAmera = hcamera;
			walk.parking = bride == strategy.Bride ? parking : parking1;
			walk.brideEnding = parking1;
			walk.LastPArking = parking3;
		}

		var photographer = Make("Photographer", new Vector3(40, 0, 40), Vector3.one).AddComponent<Mediaperson>();
		photographer.CameraFlash = Make("CameraFlash", new Vector3(40, 2, 40), Vector3.one, false);
		photographer.Bride2 = strategy.bride2;
		photographer.LightDelay = 0.5f;

		var timer = Make("LevelTimer", Vector3.zero, Vector3.one);
		timer.AddComponent<TextMesh>();
		var countdown = timer.AddComponent<mytimer>();
		countdown.levelTime = 120;
		countdown.TimerObject = timer;
		return car;
	}

	/// <summary>
	/// Where an object seen by hcamera lies on the screen.
	/// </summary>
	public static Vector3 OnScreen(string name) {
		var hcamera = Camera.allCameras.First(c => c.name == "hcamera");
		return hcamera.WorldToScreenPoint(GameObject.Find(name).transform.position);
	}

	/// <summary>
	/// Presses the mouse on an object seen by hcamera for one frame, then releases it for one.
	/// </summary>
	public static void Tap(string name, Action whileHeld = null) {
		Input.mousePosition = OnScreen(name);
		Input.mouseHeld = true;
		Engine.Frame();
		whileHeld?.Invoke();
		Input.mouseHeld = false;
		Engine.Frame();
	}

	/// <summary>
	/// Stands in for driving: puts the car on the pad, turned so that its target lies 26.5 degrees
	/// off its forward.
	/// </summary>
	public static void Park(GameObject car, string pad) {
		var target = car.GetComponent<Parkingstrategy>().target.transform.position;
		car.transform.position = GameObject.Find(pad).transform.position + Vector3.up;
		var toTarget = target - car.transform.position;
		float yaw = (float)(Math.Atan2(toTarget.x, toTarget.z) * 180 / Math.PI);
		car.transform.rotation = Quaternion.Euler(0, yaw - 26.5f, 0);
	}

	/// <summary>
	/// Runs frames until the bride's walk hides her, 400 at most; returns how many ran.
	/// </summary>
	public static int WalkOver(GameObject bride) {
		int frames = 0;
		for (; bride.activeSelf && frames < 400; frames++) Engine.Frame();
		return frames;
	}
}

public static class Program {
	static GameObject car;

	static void Show(string moment) {
		var pads = new[] { "PArking", "PArking1", "PArking3" }.Where(p => GameObject.Find(p) != null);
		Console.WriteLine("{0}: stage {1}, camera follows {2}, pads shown [{3}], countdown {4}", moment, Parkingstrategy.BM,
			GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target.name, string.Join(" ", pads),
			GameObject.Find("LevelTimer").GetComponent<TextMesh>().text);
	}

	static void Torques(string pedal) {
		var wheels = car.GetComponent<CarController>().wheels.Select(w => w.GetComponent<WheelCollider>());
		Console.WriteLine("  {0,-20} motor [{1}]  brake [{2}]  gear sprite {3}", pedal, string.Join(" ", wheels.Select(w => w.motorTorque)),
			string.Join(" ", wheels.Select(w => w.brakeTorque)), GameObject.Find("gear").GetComponent<SpriteRenderer>().sprite ?? (object)"-");
	}

	static void Drive(string pad, GameObject bride) {
		PlayScene.Park(car, pad);
		Engine.Frame();
		Show("on " + pad);
		Show(bride.name + " walked " + PlayScene.WalkOver(bride) + " more frames");
	}

	public static void Main() {
		car = PlayScene.Build();
		Application.platform = RuntimePlatform.WindowsEditor;
		Engine.Frame();
		Show("level start");
		foreach (var pedal in new[] { "Gas", "Break", "gear", "Gas", "gear" }) {
			PlayScene.Tap(pedal, () => Torques(pedal + " held"));
			Torques(pedal + " released");
		}
		var strategy = car.GetComponent<Parkingstrategy>();
		Drive("PArking", strategy.Bride);
		Drive("PArking1", strategy.bride2);
		PlayScene.Park(car, "PArking3");
		Engine.Frame();
		Show("on PArking3");
		PlayScene.Tap("Gas", () => Torques("Gas after the end"));
	}
}
