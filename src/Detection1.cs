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
				// Sends 3, the crash reason, which GamePlayScript's and CarController's
				// SetGameOverWithCrash take as an int.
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
