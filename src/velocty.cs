/*
 * Each frame sets the rigidbody velocity to a unit vector toward the world origin, and on any
 * trigger entry turns to 90 degrees about y.
 */
using UnityEngine;

public class velocty : MonoBehaviour {

	public Transform t;
	public Quaternion start;
	public Quaternion end;
	
	void Start () {
		
	}

	void Update () {
	   rigidbody.velocity=-(transform.position).normalized;
	}
	
	void OnTriggerEnter()
	{ 
	 gameObject.transform.rotation=  Quaternion.Euler(0,90,0);
	}
}
