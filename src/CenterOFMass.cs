using UnityEngine;

public class CenterOFMass : MonoBehaviour {
	
	
	public WheelCollider WheelL;
	public WheelCollider WheelR;
	
	void FixedUpdate () {
		
		//It is necessary to moderate the center of mass lowering the y axis
		rigidbody.centerOfMass = new Vector3(0, -0.9f, 0);
		
	}
}
