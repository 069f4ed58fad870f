/*
 * Once at start, stretches the local x scale and x position by the screen aspect ratio relative to
 * an 800 by 480 layout; each flag can switch off one part.
 */
using UnityEngine;

public class MultiResGameObject : MonoBehaviour {

	public bool MultiresPosition=true;
	public bool MultiresScale=true;
	// Use this for initialization
	void Start () {
		
		
		float width=Screen.width;
		float height=Screen.height;
	
		float m_xScale=transform.localScale.x;
		
	
		
		// At 800x480 the factor is 1; at 1280x720 it is 0.6 times 1.778, about 1.067, so a scale
		// of 1 becomes 1.067.
		float ResX=(m_xScale * 480f/800f) * (width/height);
		if(MultiresScale==true)
		{
		transform.localScale=new Vector3(ResX,transform.localScale.y,transform.localScale.z);
		}
	
		
	    if(MultiresPosition==true)
		{
		float ResXPosition=(transform.localPosition.x  * 480f/800f) * (width/height);
	    transform.localPosition=new Vector3(ResXPosition,transform.localPosition.y,transform.localPosition.z);
		}
		
		
		  
		
	 
	
	}
	

}
