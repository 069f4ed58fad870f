/*
 * On a collision with anything not tagged Terrain, reports money detection to the GamePlay object
 * if any contact involves a collider tagged Collider.
 */
using UnityEngine;

public class MoneyDetection : MonoBehaviour {

	void OnCollisionEnter(Collision collision){
		
		if (collision.collider.tag != "Terrain")
		{
			foreach (ContactPoint contact in collision.contacts){
				if(contact.thisCollider.tag =="Collider" || contact.otherCollider.tag =="Collider")
				{
					GameObject.FindGameObjectWithTag ("GamePlay").GetComponent<GamePlayScript>().DetectionMoney();
					// Only one report per collision, however many contacts match.
					break;
				}
				
				
				
			}
		}
	}
}
