/*
 * Each script is placed on a bare GameObject built with Make, run for a few frames with
 * Engine.Frame or called through its static members, then checked through transforms, physics
 * values, sprite names, return values or log lines. Checks that depend on the screen use the Main
 * Camera from MainCamera at z -10, and on-screen positions are given in pixels. The ad tests
 * switch Application.platform and count lines in the captured log.
 */
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 12 to 22, each on the smallest object that carries the script, or by a caller's call.
/// </summary>
public class ScriptTests : EngineTest {
	static GameObject Make(string name, Vector3 position) {
		var o = new GameObject(name);
		o.transform.position = position;
		return o;
	}

	/// <summary>
	/// The camera sits at z -10, so a cover at z -2 lies nearer to it than a button at z 0.
	/// </summary>
	static Camera MainCamera() {
		var o = Make("Main Camera", new Vector3(0, 0, -10));
		o.tag = "MainCamera";
		return o.AddComponent<Camera>();
	}

	[Fact]
	public void TyresSpinWithTheWheelRpm() {
		var wheel = Make("wheel", Vector3.zero);
		wheel.AddComponent<WheelCollider>().rpm = 60;
		var tyre = Make("tyre", Vector3.zero).transform;
		wheel.AddComponent<wheelRotation>().tyres = new[] { tyre };
		// 60 rpm is one turn a second, so 7.2 degrees after one frame matches a 0.02-second frame.
		Engine.Frame();
		Assert.Equal(Quaternion.Euler(7.2f, 0, 0).x, tyre.rotation.x, 5);
	}

	[Fact]
	public void SuspensionFollowsTheGround() {
		var wheel = Make("wheel", new Vector3(0, 1, 0));
		wheel.AddComponent<WheelCollider>().suspensionDistance = 0.5f;
		var spring = wheel.AddComponent<suspension>();
		spring.WheelMesh = Make("mesh", Vector3.zero).transform;
		var ground = Make("ground", new Vector3(0, 0.5f, 0));
		ground.transform.localScale = new Vector3(4, 0.2f, 4);
		ground.AddComponent<Collider>();
		Engine.Frame();
		// With ground under the wheel the mesh sits at 1.3; once the ground is hidden it drops to
		// 0.8.
		Assert.Equal(new Vector3(0, 1.3f, 0).y, spring.WheelMesh.position.y, 4);
		ground.SetActive(false);
		Engine.Frame();
		Assert.Equal(0.8f, spring.WheelMesh.position.y, 4);
	}

	[Fact]
	public void CentreOfMassIsLowered() {
		var car = Make("car", Vector3.zero);
		var body = car.AddComponent<Rigidbody>();
		car.AddComponent<CenterOFMass>();
		Engine.Frame();
		// The script moves the centre of mass to 0.9 below the body's origin.
		Assert.Equal(new Vector3(0, -0.9f, 0), body.centerOfMass);
	}

	[Fact]
	public void DriftHeadsToTheOrigin() {
		var o = Make("ball", new Vector3(3, 4, 0));
		var body = o.AddComponent<Rigidbody>();
		o.AddComponent<velocty>();
		Engine.Frame();
		// From (3, 4, 0) the way to the origin is (-3, -4, 0) divided by its length 5, so the
		// velocity is that unit vector.
		AssertNear(new Vector3(-0.6f, -0.8f, 0), body.velocity);
		o.SendMessage("OnTriggerEnter", o.AddComponent<Collider>());
		Assert.Equal(Quaternion.Euler(0, 90, 0), o.transform.rotation);
	}

	[Fact]
	public void LayoutFollowsTheScreen() {
		// At 1280 x 720, percX and getX scale by 1.6 and percY and getY by 1.5, which turns 400
		// into 640 and 240 into 360.
		Screen.width = 1280;
		Screen.height = 720;
		var camera = MainCamera();
		var anchored = Make("anchored", Vector3.zero).AddComponent<CameraMultiResolution>();
		anchored.hcamera = camera;
		anchored.ScreenDistance = 100;
		var scaled = Make("scaled", new Vector3(3, 1, 0));
		scaled.AddComponent<MultiResGameObject>();
		var sprite = Make("sprite", new Vector3(3, 1, 0));
		sprite.AddComponent<SpriteRenderer>();
		sprite.AddComponent<MultiresolutionObject>();
		var background = Make("background", Vector3.zero);
		background.tag = "bg1";
		var texture = background.AddComponent<GUITexture>();
		background.AddComponent<CarSelectionSceneMultiresolution>();
		Engine.Frame();
		// ScreenDistance 100 places the object 100 pixels in from the right edge, at x 1180.
		Assert.Equal(1180, camera.WorldToScreenPoint(anchored.transform.position).x, 3);
		// 0.6 × 1280 / 720 is about 1.067. It stretches both objects' x scale and x position, and
		// leaves y and z unchanged.
		float factor = 0.6f * 1280 / 720;
		foreach (var o in new[] { scaled, sprite }) {
			AssertNear(new Vector3(factor, 1, 1), o.transform.localScale);
			AssertNear(new Vector3(3 * factor, 1, 0), o.transform.position);
		}
		// Calling MultiScaleX again applies the factor a second time.
		MultiresolutionObject.MultiScaleX(sprite);
		Assert.Equal(3 * factor * factor, sprite.transform.position.x, 4);
		// The background texture's inset covers the whole screen and is centred on zero.
		Assert.Equal(new Rect(-640, -360, 1280, 720), texture.pixelInset);
		Assert.Equal((640f, 360f, 640f, 360f), (Utils.percX(400), Utils.percY(240), Utils.getX(400), Utils.getY(240)));
		// A held Escape key counts as the back key.
		Input.keysHeld.Add(KeyCode.Escape);
		Assert.True(new Utils().isBackKeyPressed());
	}

	/// <summary>
	/// A 100 x 50 pixel button at the middle of an 800 x 480 screen.
	/// </summary>
	Button MenuButton() {
		// A press at (400, 240) lands on the button's centre. A release at (420, 250) is inside it
		// and one at (600, 250) is outside.
		MainCamera();
		var o = Make("button", Vector3.zero);
		var rect = new Rect(0, 0, 100, 50);
		var button = o.AddComponent<Button>();
		button.texture1 = new Sprite { name = "up", rect = rect };
		button.texture2 = new Sprite { name = "down", rect = rect };
		o.AddComponent<SpriteRenderer>().sprite = button.texture1;
		Engine.Frame();
		return button;
	}

	/// <summary>
	/// Returns the sprite name while the mouse is held and after release, for example "down up".
	/// </summary>
	static string Press(Button button, Vector3 release) {
		var render = button.GetComponent<SpriteRenderer>();
		Input.mousePosition = new Vector3(400, 240, 0);
		Input.mouseHeld = true;
		Engine.Frame();
		string pressed = render.sprite.name;
		Input.mousePosition = release;
		Input.mouseHeld = false;
		Engine.Frame();
		return pressed + " " + render.sprite.name;
	}

	[Fact]
	public void ButtonClicksOnReleaseInside() {
		var button = MenuButton();
		int clicks = 0;
		button.TouchDown_Click_Event += () => clicks++;
		// Releasing inside clicks once. Releasing outside still swaps the sprites but gives no
		// click, and disableButtons keeps the up sprite and blocks the click.
		Assert.Equal("down up", Press(button, new Vector3(420, 250, 0)));
		Assert.Equal(1, clicks);
		Assert.Equal("down up", Press(button, new Vector3(600, 250, 0)));
		Assert.Equal(1, clicks);
		MainMenuSceneScript.disableButtons = true;
		Assert.Equal("up up", Press(button, new Vector3(420, 250, 0)));
		Assert.Equal(1, clicks);
	}

	[Fact]
	public void HitCheckerSeesOnlyTheNearestCollider() {
		MainCamera();
		var button = Make("button", Vector3.zero);
		button.AddComponent<Collider>();
		button.AddComponent<Mybutton>();
		Engine.Frame();
		Input.mousePosition = new Vector3(400, 240, 0);
		Assert.True(Mybutton.HitChecker(button));
		// A collider at z -2, between the camera and the button, makes HitChecker answer false for
		// the button.
		Make("cover", new Vector3(0, 0, -2)).AddComponent<Collider>();
		Assert.False(Mybutton.HitChecker(button));
	}

	[Fact]
	public void TurntableTurnsADegreeAFrame() {
		var car = Make("car", Vector3.zero);
		car.AddComponent<CarRotationScript>();
		// Each frame turns the car one degree about y in the negative direction.
		Engine.Frames(2);
		Assert.Equal(Quaternion.Euler(0, -2, 0).y, car.transform.rotation.y, 5);
	}

	[Fact]
	public void StopwatchCountsPausesAndResets() {
		var watch = Make("watch", Vector3.zero).AddComponent<Timer>();
		watch.SetTimeDuration(1);
		// 101 frames of 0.02 seconds is 2.02 seconds, which GetElapsedTime reports as 2.
		Engine.Frames(101);
		Assert.Equal(2, watch.GetElapsedTime());
		Assert.True(watch.Toggle());
		Assert.False(watch.Toggle());
		watch.pause();
		Engine.Frames(100);
		// Time is not counted while paused, and resume does not make it jump.
		Assert.Equal(2, watch.GetElapsedTime());
		watch.resume();
		Assert.Equal(2, watch.GetElapsedTime());
		// From 2.02 seconds, Increment(1.5) leaves 0.52 and Decrement(1) then reads 1. After that,
		// Increment(5) and Decrement(10) both read 0.
		watch.Increment(1.5f);
		Assert.Equal(0.52f, watch.GetElapsedSeconds(), 3);
		watch.Decrement(1);
		Assert.Equal(1, watch.GetElapsedTime());
		watch.Increment(5);
		Assert.Equal(0, watch.GetElapsedTime());
		watch.Decrement(10);
		Assert.Equal(0, watch.GetElapsedTime());
	}

	[Fact]
	public void AdsAlternateByLevelOnAndroid() {
		// Off Android, Toggle_ads logs nothing.
		AdsTest.Toggle_ads(2);
		Assert.Equal("", Log);
		Application.platform = RuntimePlatform.Android;
		// Even levels go to Admob and odd levels to Leadbolt, each network showing on every second
		// call of its kind. After ResetToggles, level 9 shows Leadbolt straight away.
		AdsTest.Toggle_ads(2);
		AdsTest.Toggle_ads(4);
		Assert.Equal(1, Count(Log, "Admob Called"));
		AdsTest.Toggle_ads(3);
		AdsTest.Toggle_ads(5);
		Assert.Equal(1, Count(Log, "LeatBolt Called"));
		Assert.Contains("Leadbolt: load ad " + AdsTest.LeadboltIntertestialID, Log);
		AdsTest.Toggle_ads(6);
		AdsTest.Toggle_ads(7);
		Assert.Equal((2, 2), (Count(Log, "Admob Called"), Count(Log, "LeatBolt Called")));
		AdsTest.ResetToggles();
		AdsTest.Toggle_ads(9);
		Assert.Equal(3, Count(Log, "LeatBolt Called"));
	}

	/// <summary>
	/// Steps a coroutine up to frames times. It returns true if the coroutine is still running
	/// after those steps, and false as soon as it ends.
	/// </summary>
	static bool Runs(IEnumerator wait, int frames) {
		for (int i = 0; i < frames; i++) {
			if (!wait.MoveNext()) return false;
		}
		return true;
	}

	[Fact]
	public void AdCallsReachTheirNetworks() {
		AdsTest.ZoneID = "zone1";
		AdsTest.LeatboltAlertID = "alert1";
		// Before initialization both display coroutines keep waiting. After InitializeUnityAds and
		// InitializeAdsColony, each one ends on its next step and logs its show line.
		var unity = AdsTest.displayunityads();
		var colony = AdsTest.DisplayColonyAds();
		Assert.True(Runs(unity, 3) && Runs(colony, 3));
		AdsTest.InitializeUnityAds(true);
		AdsTest.InitializeAdsColony();
		Assert.False(Runs(unity, 1) || Runs(colony, 1));
		AdsTest.ShowAlertAd();
		AdsTest.ShowLeadboltAudioAD();
		AdsTest.InitializeChartboost();
		AdsTest.ShowChatboost();
		foreach (var line in new[] { "Unity Ads: show " + AdsTest.UnityAdsId, "AdColony: show video zone1", "Leadbolt: load audio ad " + AdsTest.LeatboltAudioAd,
			"Leadbolt: init display section " + AdsTest.LeatboltAlertID, "Chartboost: cache interstitial Default", "Chartboost: show interstitial Default" })
			Assert.Contains(line, Log);
	}
}
