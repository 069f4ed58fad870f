/*
 * Each frame places WheelMesh from a downward ray of length suspensionDistance plus Radius cast
 * from the WheelCollider: on a hit, suspensiondistance above the hit point, otherwise
 * suspensiondistanceup below the wheel.
 */
using UnityEngine;

public class suspension : MonoBehaviour {

	WheelCollider Wheel;
	public float Radius=0.1f;
	public Transform WheelMesh;
	public float suspensiondistance=0.7f;
	public float suspensiondistanceup=0.2f;
	Vector3 postion;
	RaycastHit hit;
	// Use this for initialization
	void Start () {
		Wheel = transform.GetComponent<WheelCollider> ();
	}
	
	// Update is called once per frame
	void Update () {
	 
	 // E.g. suspensionDistance 0.3 and Radius 0.1 give a 0.4-unit ray.
	 if(Physics.Raycast(Wheel.transform.position,-Wheel.transform.up,out hit,Wheel.suspensionDistance + Radius))
	 {   postion=hit.point+Wheel.transform.up*suspensiondistance;
	      Debug.DrawRay(transform.position,hit.point-transform.position,Color.red);
		 Debug.Log("hit");
	 }
	 else
	 {
	 postion=Wheel.transform.position-Wheel.transform.up*(suspensiondistanceup);
	     Debug.DrawRay(transform.position,-Wheel.transform.up*(Wheel.suspensionDistance + Radius),Color.red);
	 Debug.Log("not hitting");
	 }
		WheelMesh.position=postion;
	}
}
