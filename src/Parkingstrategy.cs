/*
 * Runs the car's parking sequence on the shared stage BM: each frame the arrow points at the
 * current target and a ray is cast 20 units down from the car. When the car faces the target
 * within a narrow band and the ray hits the parking area that matches the stage, it moves the
 * camera to the bride, freezes the car and advances the target. Besides Start, this script only
 * writes BM in the PArking3 branch, which sets none and reports game over.
 */
using UnityEngine;

public class Parkingstrategy : MonoBehaviour {
	
	public enum BrideMove{Arrive,Destination,parking,none};
	public GameObject target;
	public GameObject Target2;
	public GameObject Parkingtarget;
	private RaycastHit hit;
	private Vector3 currentRaydirection;
	private bool ForAriving;
	public Camera MainCamera;
	public GameObject Bride;
	public GameObject bride2;
	public Camera ControllerCamera;
	public Transform arrow;
	public static BrideMove BM;
	// Use this for initialization
	void Start () {
		  ForAriving=false;
		  BM=BrideMove.Arrive;
	}
	
	// Update is called once per frame
	void Update () {
		
		arrow.LookAt(target.transform);
		// arrow.cs turns the arrow flat towards the same target, the current one.
		arrow.GetComponent<arrow>().target=target.transform;
		currentRaydirection=transform.TransformDirection(-Vector3.up);
		if(Physics.Raycast(transform.position,currentRaydirection, out hit,20f))
		{
			// ObjectPositionCalculater ignores its second argument, so both calls give the same
			// value; the test passes only when the target lies about 25.8 to 27.1 degrees off the
			// car's forward axis (cosine 0.90 to 0.89).
			if(ObjectPositionCalculater(target.transform.position,transform.localPosition) > 0.89f  &&  ObjectPositionCalculater(target.transform.position,transform.position)< 0.90f )
			{
				if(hit.collider.gameObject.name=="PArking" && BM==BrideMove.Arrive)
				{
				    setTarget();
					SetCarSettings();
					// The arrow follows Target2 from the next frame.
					Reinitialize();
					Bridecontroller.bc.SetBrideToMove(1.0f);
				}
				
				else if(hit.collider.gameObject.name=="PArking1" && (BM== BrideMove.Destination) && ForAriving==false )
				{
					// ForAriving lets this branch run once even if BM stays Destination.
					ForAriving=true;
					bride2.SetActive(true);
					setTarget();
					GameObject.Find("bride1").GetComponent<Bridecontroller>().SetBrideToMove(3.0f);
					SetCarSettings();
					InitializeForCarParking();
				
				}
				else if(hit.collider.gameObject.name=="PArking3" &&  BM== BrideMove.parking)
				{
					BM=BrideMove.none;
					// Setting BM to none first keeps this message from being sent again on the
					// next frame.
					GameObject.FindGameObjectWithTag ("GamePlay").SendMessage("SetGameOverWithCrash",1);
				}
			}
		   
		}
	}
	
	/// <summary>
	/// Returns the cosine of the angle between the car's forward axis and the direction from its
	/// local position to targetedObject: 1 straight ahead, 0 to the side, -1 behind.
	/// </summary>
	float ObjectPositionCalculater(Vector3 targetedObject,Vector3 CurrentObject)
	{
	    Vector3 MyForward=transform.TransformDirection(Vector3.forward);
		Vector3 ToOther=(targetedObject-transform.localPosition).normalized;
		return Vector3.Dot (MyForward, ToOther);
	}
	
	
	/// <summary>
	/// Only Arrive and Destination move the camera; the other stages leave it as it is.
	/// </summary>
	void setTarget()
	{
		switch(BM)
		{
		case BrideMove.Arrive:
		MainCamera.gameObject.GetComponent<SmoothFollow>().SetTarget(Bride.transform);
		MainCamera.gameObject.GetComponent<SmoothFollow>().SetCameraMoveTrue();
		break;
		
		case BrideMove.Destination:
		MainCamera.gameObject.GetComponent<SmoothFollow>().SetTarget(bride2.transform);
		MainCamera.gameObject.GetComponent<SmoothFollow>().SetCameraMoveTrue();
		break;
		
		}
	}
	
	void SetCarSettings()
	{
     // A kinematic body is no longer moved by physics, so the car stays put while the bride moves.
     rigidbody.isKinematic=true;
	 ControllerCamera.gameObject.SetActive(false);
	}
	
	void Reinitialize()
	{
		target=Target2;
	}
	
	void InitializeForCarParking()
	{   
		target=Parkingtarget;
	}
}
