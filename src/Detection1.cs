using UnityEngine;

public class Detection1 : MonoBehaviour {
	bool Detect;
	// Use this for initialization
	void Start () {
	
	}
	void OnCollisionEnter(Collision collision) {
		foreach (ContactPoint contact in collision.contacts) 
		{
			// Detect allows only one crash message per contact, until the collision exits.
			if(contact.thisCollider.tag == "Collider" && !Detect)
			{
				// Sends 3, which CarController's SetGameOverWithCrash takes as a bool, so the
				// receiver must match.
				GameObject.FindGameObjectWithTag("GamePlay").SendMessage("SetGameOverWithCrash",3);
				Detect = true;
				Debug.Log ("lifr detected");
			}
				
		}
	}
	void OnCollisionExit(Collision collisionInfo) {
		Detect = false;
	}
}
