/*
 * Builds the example car scene with PlayScene.Build for each test and drives it with Engine.Frame,
 * pedal taps, parking, touches and sent collision messages. It then reads back wheel torques,
 * sprites, camera targets, static game flags and the captured log. Most tests run one Engine.Frame
 * before any input, because NoInputBeforeTheLevelStarts shows that input in the first frame does
 * nothing. The wheels array follows the controller's wheel order: indices 0 and 1 are the front
 * pair that steering and four-wheel drive act on, and 2 and 3 are the rear pair that gas drives by
 * default.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 1 to 11, on the scene that the example builds, driven as the engine would drive it.
/// </summary>
public class PlaySceneTests : EngineTest {
	readonly GameObject car;
	readonly CarController controller;
	readonly WheelCollider[] wheels;

	public PlaySceneTests() {
		car = PlayScene.Build();
		controller = car.GetComponent<CarController>();
		// The WheelCollider array keeps the order of controller.wheels, so Motor()[2] and
		// Motor()[3] are always the rear wheels.
		wheels = controller.wheels.Select(w => w.GetComponent<WheelCollider>()).ToArray();
	}

	/// <summary>
	/// Inside a Tap callback these read the torques while the pedal is down; after the Tap returns
	/// they read them after release.
	/// </summary>
	float[] Motor() { return wheels.Select(w => w.motorTorque).ToArray(); }
	float[] Brake() { return wheels.Select(w => w.brakeTorque).ToArray(); }
	static GameObject Find(string name) { return GameObject.Find(name); }

	[Fact]
	public void PedalsDriveTheWheels() {
		// The first frame starts the level, and any input during it is ignored.
		Engine.Frame();
		PlayScene.Tap("Gas", () => {
			// Gas puts 18 on the rear pair only and raises the idle pitch to 1.01.
			Assert.Equal(new float[] { 0, 0, 18, 18 }, Motor());
			Assert.Equal(1.01f, controller.carIdle_audio.pitch, 3);
		});
		// Releasing the pedal clears all motor torque.
		Assert.Equal(new float[4], Motor());
		PlayScene.Tap("Break", () => {
			// The "Break" pedal puts 100 on every wheel and also cuts drive to the rear pair.
			Assert.Equal(new float[] { 100, 100, 100, 100 }, Brake());
			Assert.Equal(new float[] { 0, 0 }, Motor().Skip(2));
		});
		Assert.Equal(new float[4], Brake());
		// Tapping gear swaps its sprite to reverse, and the next gas tap drives the rear wheels at
		// -18.
		PlayScene.Tap("gear");
		Assert.Equal("GearAndBreak/reverse", Find("gear").GetComponent<SpriteRenderer>().sprite.name);
		PlayScene.Tap("Gas", () => Assert.Equal(new float[] { 0, 0, -18, -18 }, Motor()));

		// 50 rpm is 300 degrees a second, so a 6-degree tyre turn after one frame fits a
		// 0.02-second frame; the front disk yaws by the full steer angle.
		controller.steer = 10;
		wheels[0].rpm = 50;
		Engine.Frame();
		Assert.Equal(Quaternion.Euler(0, 10, 0), controller.frdisks[0].localRotation);
		Assert.Equal(Quaternion.Euler(6, 0, 0).x, controller.tyre[0].rotation.x, 4);
	}

	[Fact]
	public void TouchesWorkThePedalsOnADevice() {
		// On Android the pedals answer touches: a Began touch over a pedal presses it, and an
		// empty touch list releases it.
		Application.platform = RuntimePlatform.Android;
		// The four-wheel-drive upgrade also powers the front wheels.
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		Engine.Frame();
		Input.touches = new[] { new Touch { position = PlayScene.OnScreen("Gas"), phase = TouchPhase.Began } };
		Engine.Frame();
		Assert.Equal(new float[] { 18, 18, 18, 18 }, Motor());
		Input.touches = new Touch[0];
		Engine.Frame();
		Assert.Equal(new float[4], Motor());
		Input.touches = new[] { new Touch { position = PlayScene.OnScreen("Break"), phase = TouchPhase.Began } };
		Engine.Frame();
		Assert.Equal(new float[] { 100, 100, 100, 100 }, Brake());
	}

	[Fact]
	public void NoInputBeforeTheLevelStarts() {
		// Where CarController's Start puts the gas pedal.
		Input.mousePosition = PlayScene.OnScreen("Gas");
		// Only x is overridden, setting it to the right edge of the screen less getX(70).
		Input.mousePosition.x = Screen.width - Utils.getX(70);
		Input.mouseHeld = true;
		Engine.Frame();
		// The mouse is held over gas in both frames, yet only the second frame applies drive.
		Assert.Equal(new float[4], Motor());
		Engine.Frame();
		Assert.Equal(new float[] { 0, 0, 18, 18 }, Motor());
	}

	[Fact]
	public void PauseHoldsTheBrakesAndIgnoresInput() {
		Engine.Frame();
		// While paused, every wheel is held at 800 brake torque and a gas tap adds no drive.
		controller.Pause(true);
		PlayScene.Tap("Gas");
		Assert.Equal(new float[] { 800, 800, 800, 800 }, Brake());
		Assert.Equal(new float[4], Motor());
	}

	[Fact]
	public void WeddingRouteEndsTheLevel() {
		var strategy = car.GetComponent<Parkingstrategy>();
		var follow = Find("Main Camera").GetComponent<SmoothFollow>();
		Engine.Frame();
		// The first frame stores the bride's controller in the static Bridecontroller.bc.
		Assert.Same(strategy.Bride.GetComponent<Bridecontroller>(), Bridecontroller.bc);

		// Parking in the first bay makes the car's body kinematic, removes hcamera and turns the
		// follow camera to the bride.
		PlayScene.Park(car, "PArking");
		Engine.Frame();
		Assert.True(car.GetComponent<Rigidbody>().isKinematic);
		Assert.Null(Find("hcamera"));
		Assert.Same(strategy.Bride.transform, follow.target);
		// The bride is shown 98 frames later. Walking over her returns the camera to the car,
		// replaces PArking with PArking1 and sets the stage to Destination.
		Engine.Frames(98);
		Assert.True(strategy.Bride.activeSelf);
		PlayScene.WalkOver(strategy.Bride);
		Assert.Same(car.transform, follow.target);
		Assert.Null(Find("PArking"));
		Assert.NotNull(Find("PArking1"));
		Assert.Equal(Parkingstrategy.BrideMove.Destination, Parkingstrategy.BM);

		// The second bay hands the camera to bride2, who appears 298 frames later and ends near z
		// 49 after her walk. PArking3 then appears and the stage becomes parking.
		PlayScene.Park(car, "PArking1");
		Engine.Frame();
		Assert.Same(strategy.bride2.transform, follow.target);
		Engine.Frames(298);
		Assert.True(strategy.bride2.activeSelf);
		PlayScene.WalkOver(strategy.bride2);
		Assert.Equal(49, strategy.bride2.transform.position.z, 0);
		Assert.NotNull(Find("PArking3"));
		Assert.Equal(Parkingstrategy.BrideMove.parking, Parkingstrategy.BM);

		// The last bay ends the game and logs reason 1.
		PlayScene.Park(car, "PArking3");
		Engine.Frame();
		Assert.True(GamePlayScript.isGameOver);
		Assert.Contains("level complete, reason 1", Log);
	}

	[Fact]
	public void ParkingActsOnlyInItsStageAndAngleBand() {
		Engine.Frame();
		// Each step below parks under a condition that should not count: the car turned 5 degrees,
		// then 5 degrees the other way, then the first bay with the stage forced to Destination,
		// then PArking1 with the stage at Arrive and brideEnding shown.
		PlayScene.Park(car, "PArking");
		car.transform.Rotate(0, 5, 0);
		Engine.Frame();
		car.transform.Rotate(0, -10, 0);
		Engine.Frame();
		PlayScene.Park(car, "PArking");
		Parkingstrategy.BM = Parkingstrategy.BrideMove.Destination;
		Engine.Frame();
		Parkingstrategy.BM = Parkingstrategy.BrideMove.Arrive;
		car.GetComponent<Parkingstrategy>().Bride.GetComponent<Bridecontroller>().brideEnding.SetActive(true);
		PlayScene.Park(car, "PArking1");
		Engine.Frame();
		// None of these attempts advances the stage, makes the car kinematic or shows bride2.
		Assert.Equal(Parkingstrategy.BrideMove.Arrive, Parkingstrategy.BM);
		Assert.False(car.GetComponent<Rigidbody>().isKinematic);
		Assert.False(car.GetComponent<Parkingstrategy>().bride2.activeSelf);
	}

	[Fact]
	public void ArrowFacesTheCurrentTargetFlat() {
		Engine.Frame();
		PlayScene.Park(car, "PArking");
		// Two frames after the first bay, the arrow points level at Target2: its forward has no
		// vertical part and lines up with the flattened direction.
		Engine.Frames(2);
		var arrow = Find("arrow").transform;
		var toTarget = Find("Target2").transform.position - arrow.position;
		toTarget.y = 0;
		Assert.Equal(0, arrow.forward.y, 4);
		Assert.Equal(1, Vector3.Dot(arrow.forward, toTarget.normalized), 4);
	}

	/// <summary>
	/// Counts the SetGameOverWithCrash messages that reach the car, so the countdown's end message
	/// can be checked.
	/// </summary>
	class EndReasons : MonoBehaviour {
		public int count;
		void SetGameOverWithCrash(int reason) { count++; }
	}

	[Fact]
	public void CountdownEndsTheLevelAtZero() {
		var reasons = car.AddComponent<EndReasons>();
		// Two seconds at 0.02 seconds a frame is 100 frames, after which the display reads 0.
		Find("LevelTimer").GetComponent<mytimer>().levelTime = 2;
		Engine.Frame();
		Assert.Equal("2", Find("LevelTimer").GetComponent<TextMesh>().text);
		Engine.Frames(100);
		Assert.Equal("0", Find("LevelTimer").GetComponent<TextMesh>().text);
		Assert.Contains("time up, reason 2", Log);
		// The end message arrives on the following frame, exactly once.
		Engine.Frame();
		Assert.Equal(1, reasons.count);
	}

	[Fact]
	public void CrashEndsTheLevelOncePerContact() {
		car.AddComponent<Detection1>();
		Engine.Frame();
		var crash = new Collision(Collider("wall", "Untagged"), new ContactPoint(Collider("bumper", "Collider"), null));
		car.SendMessage("OnCollisionEnter", crash, SendMessageOptions.DontRequireReceiver);
		Assert.Contains("crashed, reason 3", Log);
		// A second enter without an exit logs no new detection; after an exit, the next enter logs
		// again.
		car.SendMessage("OnCollisionEnter", crash, SendMessageOptions.DontRequireReceiver);
		Assert.Equal(1, Count(Log, "lifr detected"));
		car.SendMessage("OnCollisionExit", crash, SendMessageOptions.DontRequireReceiver);
		car.SendMessage("OnCollisionEnter", crash, SendMessageOptions.DontRequireReceiver);
		Assert.Equal(2, Count(Log, "lifr detected"));
	}

	[Fact]
	public void HitsCostMoneyOncePerCollision() {
		car.AddComponent<MoneyDetection>();
		var play = car.GetComponent<GamePlayScript>();
		Engine.Frame();
		var post = Collider("post", "Collider");
		// One collision with two contact points leaves the money at 950, and a collision with a
		// Terrain-tagged collider costs nothing.
		car.SendMessage("OnCollisionEnter", new Collision(post, new ContactPoint(car.GetComponent<Collider>(), post), new ContactPoint(car.GetComponent<Collider>(), post)));
		Assert.Equal(950, play.money);
		var terrain = Collider("ground", "Terrain");
		car.SendMessage("OnCollisionEnter", new Collision(terrain, new ContactPoint(Collider("bumper", "Collider"), terrain)));
		Assert.Equal(950, play.money);
	}

	[Fact]
	public void FirstReasonEndsTheLevel() {
		Engine.Frame();
		// With isGameOver already set, the first message still logs reason 2 and the second logs
		// nothing. The idle audio stops, and gas drives no wheel.
		GamePlayScript.isGameOver = true;
		car.SendMessage("SetGameOverWithCrash", 2);
		car.SendMessage("SetGameOverWithCrash", 1);
		Assert.Contains("time up, reason 2", Log);
		Assert.DoesNotContain("reason 1", Log);
		Assert.False(controller.carIdle_audio.isPlaying);
		PlayScene.Tap("Gas", () => Assert.Equal(new float[4], Motor()));
	}

	[Fact]
	public void CollisionsAreLogged() {
		car.AddComponent<CollisionDetection>();
		var wall = Collider("wall", "Untagged");
		var hit = new Collision(wall, new ContactPoint(Collider("bumper", "Collider"), wall));
		car.SendMessage("OnCollisionEnter", hit);
		car.SendMessage("OnCollisionStay", hit);
		car.SendMessage("OnCollisionExit", hit);
		// The contact's collider name and tag come first, then the other collider's name and tag,
		// with this spacing.
		Assert.Contains("bumper     Collider     wall    Untagged", Log);
		Assert.Contains("Exit Stay", Log);
	}

	[Fact]
	public void CameraButtonCyclesTheViews() {
		var follow = Find("Main Camera").GetComponent<SmoothFollow>();
		var pivot = GameObject.FindGameObjectWithTag("pivot").transform;
		Engine.Frame();
		// The seventh view repeats the first, so the cycle has six views; the fifth is the only
		// one that creates InsideCamera.
		var views = new (float distance, float height, float pivot, bool inside)[] {
			(10.1f, 2.5f, 0, false), (7.3f, 16.1f, 0, false), (7.5f, 2.5f, 32, false),
			(7.5f, 2.5f, 322, false), (7.5f, 2.5f, 322, true), (7.5f, 2.5f, 0, false), (10.1f, 2.5f, 0, false) };
		foreach (var view in views) {
			PlayScene.Tap("CameraButton", Engine.Frame);
			Assert.Equal((view.distance, view.height), (follow.distance, follow.height));
			Assert.Equal(Quaternion.Euler(0, view.pivot, 0), pivot.localRotation);
			Assert.Equal(view.inside, Find("InsideCamera") != null);
		}
		// Back at the default view, the camera sits 10.1 behind the car and 2.5 above it.
		AssertNear(car.transform.position - car.transform.forward * 10.1f + Vector3.up * 2.5f, follow.transform.position);
	}

	[Fact]
	public void PhotographersFlashAtTheSecondBride() {
		var bride = car.GetComponent<Parkingstrategy>().bride2;
		var photographer = Find("Photographer").transform;
		bride.SetActive(true);
		// While bride2 is shown, no flash exists for 25 frames and one appears on the 26th, twice
		// over.
		for (int flash = 0; flash < 2; flash++) {
			Engine.Frames(25);
			Assert.Null(Find("CameraFlash"));
			Engine.Frame();
			Assert.NotNull(Find("CameraFlash"));
		}
		// The photographer faces the bride, and hiding her removes the flash on the next frame.
		Assert.Equal(1, Vector3.Dot(photographer.forward, (bride.transform.position - photographer.position).normalized), 4);
		bride.SetActive(false);
		Engine.Frame();
		Assert.Null(Find("CameraFlash"));
	}
}
