using UnityEngine;

public class Mybutton : MonoBehaviour {
	private RaycastHit hit;
	private Ray ray;
	public static Mybutton mybutton;
	// Use this for initialization
	void Start () {
	  // HitChecker uses whichever Mybutton ran Start last and needs one to have started first.
	  mybutton=this;
	}
	
	
   public static bool HitChecker(GameObject button)
   {
	  return mybutton.Basichit(button);
   }
   public  bool Basichit(GameObject button)
   {
	   // Construct a ray from the current mouse coordinates
		ray = Camera.main. ScreenPointToRay(Input.mousePosition);
	   // True only when the nearest collider under the pointer is on button itself; a collider on
	   // a child object does not count.
	   if (Physics.Raycast (ray, out hit)) {
			if (hit.collider.gameObject == button)
			{
				
			   return true;
			}
			else
			{
			return false;
			}
		}
		return false;
   }
}
