/*
 * Tracks whether this body is touching something through one of its own colliders tagged
 * "Collider". Entering such a contact sets isCollideEnter, leaving any collision clears it, and
 * each stay frame updates isCollided from the current contacts.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {
	bool isCollided;
	bool isCollideEnter;
	bool isColliderContact ;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter(Collision collision) {
		for (int i = 0; i < collision.contacts.Length; i++) {
				ContactPoint contact = collision.contacts[i];
				Debug.Log(contact.thisCollider.name +"     "+contact.thisCollider.tag +"     "+contact.otherCollider.name +"    "+contact.otherCollider.tag);
				if(contact.thisCollider.tag == "Collider")
				{
					isCollideEnter = true;
					break;
				}
		}
	}
	void OnCollisionExit(Collision collision) {
		isCollideEnter = false;
		Debug.Log("Exit Stay");
	}
	void OnCollisionStay(Collision collision) {
		// The loop stops at the first matching contact, and each non-matching contact before it
		// sets isColliderContact false. Once GamePlayScript.isGameOver is set, the loop is skipped
		// and the previous value is kept.
		for (int i = 0; i < collision.contacts.Length && !GamePlayScript.isGameOver; i++) {
				ContactPoint contact = collision.contacts[i];
				if(contact.thisCollider.tag == "Collider")
				{
					isColliderContact = true;
					break;
				}
				isColliderContact = false;
		}
		if (isColliderContact && !isCollided) {
					isCollided = true;
		}
		else if(!isColliderContact)
		{
			isCollided = false;
		}
	}
}
