/*
 * Drives a WheelCollider car from the objects "Gas", "Break" and "gear", hit by raycasts from the
 * camera named "hcamera". The two editors use the mouse and every other platform uses touches.
 * Update turns hits into latched apply_gas and apply_brakes flags and a gear direction, converts
 * them to power and brake, sets torque and steer on four colliders, and spins the tyre meshes.
 * Input runs only after isGameStarted(true), and stops while paused or after SetGameOverWithCrash.
 * Engine power and four-wheel drive come from PlayerPrefs, and the idle loop's pitch rises while
 * gas is held.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	/// <summary>
	/// GetCollider reads a WheelCollider from these. Indices 0 and 1 steer, and 2 and 3 get motor
	/// torque whenever the car is not braking, so four entries are needed.
	/// </summary>
	public Transform[] wheels;
    public Transform[] frdisks;
	public Transform[] tyre;
	/// <summary>
	/// Multiplies the 0.6 or -0.6 throttle. Start replaces the Inspector value with the PlayerPrefs
	/// "engine" value, which defaults to 30.
	/// </summary>
	public float enginePower = 30.0F;
	public float maxSteer = 30.0F;
	public float divider = 30.0F;
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	private GameObject car;
	public float power;
	public float brake;
	/// <summary>
	/// Applied unchanged to colliders 0 and 1 every frame; this class never assigns it.
	/// </summary>
	public float steer;
	public bool isForwardGear;
	private string gearstring = "Forward";
	int keypressed ;	
	private bool isCollisionEnable=true;
	public GameObject gas;
	public GameObject breakpad;
	public GameObject gear;
	public GameObject gear_base;
	Camera hcamera;
	/// <summary>
	/// These flags persist between frames even though Update resets power and brake each frame.
	/// They are cleared by a release over Gas or Break, a frame with no touches on Android or
	/// iPhone, or the touch path's gas check.
	/// </summary>
	private bool apply_gas ;
	private bool apply_brakes ;
	private bool isPaused ;
	bool animat=false;
	private CarController carscript;
	private Vector3 v3StartRot = Vector3.zero;
	private Vector2 v2Axis;
	private float fStartAngle;
	private bool flag ;
	private Vector2 lastMousePosition;
	public float totalRotation = 0 ;
	private bool reachedMaxRotation;
	private bool isMouseUp;
	RuntimePlatform platform ;
	public int i;
	public GameObject backlights;
	RaycastHit hit;
	RaycastHit hit2;
	Ray ray ;
	private string previousCollider = string.Empty ;
    private bool isGameOver = false;
	public bool isFourWheelDrive ;
	private bool isGameStart;
	public AudioClip sound_carIdle ;
	public AudioSource carIdle_audio;

	Sprite BreakPressed;
	Sprite RacePressed;
	Sprite GearChanged;
	Sprite BreakImage;
	Sprite RaceImage;
	Sprite GearImage;

    float timeToCollide;
	Texture2D handleTexture;
	public Camera backcamera;
	public GameObject tank;
	private bool touchDown;
	// Use this for initialization
	void Start () {

		rigidbody.drag=.3f;
		BreakPressed=(Sprite)Resources.Load ("GearAndBreak/Brake-2",typeof(Sprite));
		BreakImage=(Sprite)Resources.Load ("GearAndBreak/Brake-1",typeof(Sprite));
		
		RacePressed=(Sprite)Resources.Load ("GearAndBreak/Race-2",typeof(Sprite));
		RaceImage=(Sprite)Resources.Load ("GearAndBreak/Race-1",typeof(Sprite));
		
		GearChanged=(Sprite)Resources.Load ("GearAndBreak/reverse",typeof(Sprite));
		GearImage=(Sprite)Resources.Load ("GearAndBreak/drive-1",typeof(Sprite));
        timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		isForwardGear = true;
		apply_gas = false ;
		apply_brakes = false;
		platform = Application.platform;
		carscript = transform.GetComponent<CarController>();
		flag = false;
		isGameStart = false;

		gas = GameObject.Find("Gas");
		breakpad = GameObject.Find("Break");
		gear = GameObject.Find("gear");
		// Picks the camera named "hcamera". If none exists, hcamera stays null and the
		// WorldToScreenPoint call below throws.
		for (int i = 0; i < Camera.allCamerasCount; i++) {
			if(Camera.allCameras[i].name=="hcamera"){
				hcamera=Camera.allCameras[i];
			}
		}
		
		// Each control keeps its screen height and depth but is placed a fixed offset from the
		// right edge: gas at Screen.width minus Utils.getX(70), brake at 180 and gear at 80.
		var pos=hcamera.WorldToScreenPoint(gas.transform.position);
		pos.x=Screen.width-Utils.getX(70);
		var newpos=hcamera.ScreenToWorldPoint(pos);
		gas.transform.position=newpos;
		
		pos=hcamera.WorldToScreenPoint(breakpad.transform.position);
		pos.x=Screen.width-Utils.getX(180);
		 newpos=hcamera.ScreenToWorldPoint(pos);
		breakpad.transform.position=newpos;
		
		pos=hcamera.WorldToScreenPoint(GameObject.Find("gear").transform.position);
		pos.x=Screen.width-Utils.getX(80);
		 newpos=hcamera.ScreenToWorldPoint(pos);
		GameObject.Find("gear").transform.position=newpos;

		enginePower=PlayerPrefs.GetInt("engine",30);
		// A missing "fourwheeldrive" key reads as 0, which gives rear-wheel drive.
		isFourWheelDrive = PlayerPrefs.GetInt ("fourwheeldrive")==1 ? true :false;

		sound_carIdle = (AudioClip)Resources.Load ("Sounds/Car Idle",typeof(AudioClip));
		handleTexture = (Texture2D)Resources.Load ("handle",typeof(Texture2D));
		carIdle_audio =  gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 0.6F;
		carIdle_audio.loop = true;
		// The idle loop starts 2 seconds after Start; Update raises and lowers its pitch from the
		// default of 1.
		carIdle_audio.PlayDelayed(2.0f);

	}

	/// <summary>
	/// Sets whether Update reads input, and shows or hides the three controls to match.
	/// </summary>
	public void isGameStarted(bool str)
	{
		isGameStart = str;
		gas.SetActive(str);
		breakpad.SetActive(str);
		gear.SetActive(str);
	}
	void Update () 
	{
		if (!isPaused&&!isGameOver&&isGameStart) 
		{
			ray = hcamera.ScreenPointToRay (Input.mousePosition);
			if(Input.touchCount>0)
			{
				ray = hcamera.ScreenPointToRay (Input.GetTouch(0).position);
			}
			rigidbody.centerOfMass = Center_of_Mass;

			// Both are rebuilt from the latched flags below, so torque carries over between frames
			// only through apply_gas and apply_brakes.
			power = 0;
			brake = 0.0f;
			int i = 0;
			Touch touch ;
			int touchcount = Input.touchCount ;

			if(touchcount == 0 )
			{
					if (platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer){

					power = 0;
						brake = 0.0f;
						apply_brakes = false;
						apply_gas = false;
				}
					
			}

			touchDown = false;
				// Only the Windows and macOS editors use the mouse; every other platform,
				// standalone builds included, takes the touch branch.
				if (platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor) {
						
						ray = hcamera.ScreenPointToRay (Input.mousePosition);
						if (Physics.Raycast (ray, out hit)) {
								// Gas registers on every frame the button is held over it. Break
								// and gear below act only on the press frame, so one click toggles
								// the gear once.
								if (Input.GetMouseButton (0)) {
										if (hit.collider.gameObject.name == "Gas") {
												gas.GetComponent<SpriteRenderer> ().sprite = RacePressed;
												apply_gas = true;
												apply_brakes = false;
												touchDown = true;
												
										}

								}
								
								if (Input.GetMouseButtonDown (0)) {
										if (hit.collider.gameObject.name == "Break") {
												breakpad.GetComponent<SpriteRenderer> ().sprite = BreakPressed;
												
												apply_brakes = true;
												apply_gas = false;
										}

										if (hit.collider.gameObject.name == "gear") {

												if (isForwardGear) {
														gear.GetComponent<SpriteRenderer> ().sprite = GearChanged;
														
												} else {
														gear.GetComponent<SpriteRenderer> ().sprite = GearImage;
														
												}
												isForwardGear = !isForwardGear;
										}
								}
								
								// A release over Gas or Break clears both flags; a release
								// anywhere else leaves them as they were.
								if (Input.GetMouseButtonUp (0)) {
										if (Physics.Raycast (ray, out hit)) {
												if (hit.collider.gameObject.name == "Gas") {
														gas.GetComponent<SpriteRenderer> ().sprite = RaceImage;
														power = 0;
														brake = 0.0f;
														apply_brakes = false;
														apply_gas = false;
												}
												if (hit.collider.gameObject.name == "Break") {
														breakpad.GetComponent<SpriteRenderer> ().sprite = BreakImage;
														power = 0;
														brake = 0.0f;
														apply_brakes = false;
														apply_gas = false;
												}

										}
								}

						}
						// Pitch climbs 0.01 per frame while gas is held, taking about 40 frames
						// from 1.0 to the 1.4 cap. It falls 0.02 per frame back toward 1.0, about
						// 20 frames.
						if (touchDown) {
								if (carIdle_audio.pitch <= 1.4f) {
										carIdle_audio.pitch = carIdle_audio.pitch + 0.01f;
								}
						} else if (!touchDown) {
								if (carIdle_audio.pitch > 1.0f) {
										carIdle_audio.pitch = carIdle_audio.pitch - 0.02f;
								} else if (carIdle_audio.pitch < 0.0f) {
										carIdle_audio.pitch = 0.0f;
								}
						}
				} else {
			       
						// First pass: a touch's Began phase presses Gas or Break or toggles the
						// gear, and its Ended phase over Gas or Break clears both flags.
						for (;i<touchcount && !isGameOver;i++){
								touch = Input.GetTouch(i);
								
								ray = hcamera.ScreenPointToRay(touch.position);
								if(Physics.Raycast(ray, out hit)){
										
										if(touch.phase == TouchPhase.Began){
												if (hit.collider.gameObject.name == "Gas") {
														gas.GetComponent<SpriteRenderer> ().sprite = RacePressed;
														apply_gas = true;
														apply_brakes = false;
												}
												if (hit.collider.gameObject.name == "Break") {
														breakpad.GetComponent<SpriteRenderer> ().sprite = BreakPressed;
														
														apply_brakes = true;
														apply_gas = false;
												}
												if (hit.collider.gameObject.name == "gear") {
														
														if (isForwardGear) {
																gear.GetComponent<SpriteRenderer> ().sprite = GearChanged;
																
														} else {
																gear.GetComponent<SpriteRenderer> ().sprite = GearImage;
																
														}
														isForwardGear = !isForwardGear;
												}
										}
										
										
										
										if(touch.phase == TouchPhase.Ended){ 
												if (hit.collider.gameObject.name == "Gas") {
														gas.GetComponent<SpriteRenderer> ().sprite = RaceImage;
														power = 0;
														brake = 0.0f;
														apply_brakes = false;
														apply_gas = false;
												}
												if (hit.collider.gameObject.name == "Break") {
														breakpad.GetComponent<SpriteRenderer> ().sprite = BreakImage;
														power = 0;
														brake = 0.0f;
														apply_brakes = false;
														apply_gas = false;
												}
										}       
								}	
						}
						touchDown = false;
						i = 0;
						// Second pass: touchDown is true if any current touch's ray hits Gas,
						// including stationary or moving fingers that the first pass ignores.
						for (; i < touchcount && !isGameOver; i++) {
								touch = Input.GetTouch (i);
								ray = hcamera.ScreenPointToRay (touch.position);
								if (Physics.Raycast (ray, out hit)) {
										if (hit.collider.gameObject.name == "Gas") {
												touchDown = true;
												break;
										}
								}
						}
						// While gas is touched, apply_gas is set again only while pitch is at most
						// 1.4; past the cap the flag just stays as it was. Without a gas touch,
						// apply_gas is cleared only while pitch is at least 1.0.
						if (carIdle_audio.isPlaying && touchDown) {
								if (carIdle_audio.pitch <= 1.4f) {
										carIdle_audio.pitch = carIdle_audio.pitch + 0.01f;
										apply_gas = true;
										apply_brakes = false;
								}
						} else if (carIdle_audio.isPlaying && !touchDown && carIdle_audio.pitch >= 1.0f) {
								carIdle_audio.pitch = carIdle_audio.pitch - 0.02f;
								power = 0;
								brake = 0.0f;
								apply_gas = false;
						}
				}
				// Gas takes priority over brake, since brake is set only in the else branch.
				// Forward gives 0.6 and reverse -0.6; with the default enginePower of 30 that
				// becomes 18 or -18 torque.
				if (apply_gas) {


						if(isForwardGear)
						{
								power = .6f;
						}
						else{
								power = -.6f;
						}

				} else if (apply_brakes) {	
						// Brake torque scales with mass; a 1500 mass rigidbody gets 150.
						brake =  rigidbody.mass * .1f;
				}
			


			power = power * enginePower;

			GetCollider(0).steerAngle = steer;
			GetCollider(1).steerAngle = steer;

			// Braking also zeroes the motor torque. Without braking, the rear wheels get power, and
			// the front wheels too only with isFourWheelDrive.
			if (brake > 0) 
			{
				GetCollider (0).brakeTorque = brake;
				GetCollider (1).brakeTorque = brake;
				GetCollider (2).brakeTorque = brake;
				GetCollider (3).brakeTorque = brake;

				GetCollider (0).motorTorque = 0  ;
				GetCollider (1).motorTorque = 0  ;
				GetCollider (2).motorTorque = 0  ;
				GetCollider (3).motorTorque = 0   ;
				
			} else {
				GetCollider (0).brakeTorque = 0;
				GetCollider (1).brakeTorque = 0;
				GetCollider (2).brakeTorque = 0;
				GetCollider (3).brakeTorque = 0;
			
				GetCollider (0).motorTorque = 0;
				GetCollider (1).motorTorque = 0 ;
				GetCollider (2).motorTorque = power ;
				GetCollider (3).motorTorque = power; 
				
				if(isFourWheelDrive)
				{
					GetCollider (0).motorTorque = power;
					GetCollider (1).motorTorque = power ;
				}
			}
			frdisks[0].localRotation=Quaternion.Euler (0, GetCollider(0).steerAngle, 0);
            frdisks[1].localRotation = Quaternion.Euler(0, GetCollider(1).steerAngle, 0);

				// rpm times 360 degrees over 60 seconds gives 6 degrees per second per rpm. At 100
				// rpm and a 0.02 s frame, each tyre turns 12 degrees.
				tyre[0].Rotate(GetCollider (0).rpm * 6 * Time.deltaTime, 0, 0);
				tyre[1].Rotate(GetCollider (1).rpm * 6 * Time.deltaTime, 0, 0);
				tyre[2].Rotate(GetCollider (2).rpm * 6 * Time.deltaTime, 0, 0);
				tyre[3].Rotate(GetCollider (3).rpm * 6 * Time.deltaTime, 0, 0);
			// Re-enables the collision flag once 0.9 s have passed since timeToCollide, which
			// Start sets to the time since level load.
			if (Time.timeSinceLevelLoad - timeToCollide > 0.9f && !isCollisionEnable) {
					isCollisionEnable = true;
			}
		}
	}
	public void stopAllSounds()
	{
		carIdle_audio.Stop();
	}
	
	WheelCollider GetCollider(int n)
	{

		// wheels[n] must carry a WheelCollider; otherwise GetComponent returns null and the
		// caller's property access throws.
		return wheels[n].gameObject.GetComponent<WheelCollider>();
	}
	public void Pause(bool val)
	{
		// The same steps run whatever val is. Flags clear and all four colliders get brake torque
		// of 0.8 times mass, so unpausing starts braked until the next Update's non-braking branch
		// sets brake torque back to 0. Only rear motor torque is zeroed here.
		isPaused = val;
		power=0;
		brake=0.0f;
		apply_brakes=false;
		apply_gas=false;
		GetCollider (0).brakeTorque =rigidbody.mass * 0.8f;
		GetCollider (1).brakeTorque = rigidbody.mass * 0.8f;
		GetCollider (2).brakeTorque = rigidbody.mass * 0.8f;
		GetCollider (3).brakeTorque = rigidbody.mass * 0.8f ;
		
		GetCollider (2).motorTorque = 0  ;
		GetCollider (3).motorTorque = 0   ;

	}
	/// <summary>
	/// Called through SendMessage with the level's end reason (1 parked, 2 time up, 3 crash), so the
	/// name must not change. Any reason ends the car's input.
	/// </summary>
	void SetGameOverWithCrash(int reason)
	{
		isGameOver = true;
	}
	bool isTouchDown()
	{
		// These three helpers look only at the first touch's phase.
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				return true;
			}
		}
		return false;
	}
	bool isTouchMoved()
	{
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				return true;
			}
		}
		return false;
	}
	bool isTouchEnded()
	{
		if(Input.touchCount>0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Ended)
			{
				return true;
			}
		}
		return false;
	}
}
