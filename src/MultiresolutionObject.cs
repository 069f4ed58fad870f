/*
 * Forces landscape orientation, then at start stretches this object's local x scale and x position
 * by the screen aspect ratio against an 800 by 480 layout; the static MultiScaleX applies only the
 * position step to any object passed in.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {
	private SpriteRenderer  render;
	public float x;
	public float y;
	 void Start ()
	{
		
		Screen.orientation=ScreenOrientation.Landscape;
		
	    render=GetComponent<SpriteRenderer>();
		
		float width=Screen.width;
		float height=Screen.height;
	
		float m_xScale=transform.localScale.x;
		
		float ResX=(m_xScale * 480f/800f) * (width/height);
		
		transform.localScale=new Vector3(ResX,transform.localScale.y,transform.localScale.z);
		
		float ResXPosition=(transform.localPosition.x  * 480f/800f) * (width/height);
	    transform.localPosition=new Vector3(ResXPosition,transform.localPosition.y,transform.localPosition.z);
	}
	
	
	public static void MultiScaleX(GameObject obj)
	{
	
	 // The float cast stops Screen.width/Screen.height from being integer division, which would
	 // give 1 on most landscape screens.
	 float ResXPosition=(obj.transform.localPosition.x  * 480f/800f) * ((float)Screen.width/Screen.height);
	    obj.transform.localPosition=new Vector3(ResXPosition,obj.transform.localPosition.y,obj.transform.localPosition.z);
	
	}
}
