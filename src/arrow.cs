/*
 * Each frame turns to face target horizontally, using its own height for the aim point.
 */
using UnityEngine;

public class arrow : MonoBehaviour {

	int x=0;

	public Transform target;	
	void Update () {
		
         Vector3 targetLevel= new Vector3(target.position.x,transform.position.y,target.position.z);
         transform.LookAt(targetLevel);
		 
		
	
	}
}
