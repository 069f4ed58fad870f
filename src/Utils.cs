/*
 * Converts coordinates laid out for an 800 by 480 screen into pixels on the current screen; percX
 * matches getX and percY matches getY.
 */
using UnityEngine;

public class Utils  {

	public Utils()
	{
		
	}
	
	 public static float percX(float valX)
	{
	  // E.g. 400 on a 1280-wide screen: 400/800*100 is 50, then 50/100*1280 is 640.
	  float  scaleValX = valX / 800.00f * 100f;
      return scaleValX / 100.00f*Screen.width;	
	}
	
	 public static float percY(float valY)
	{
	  float  scaleValY = valY / 480.00f*100f;
      return scaleValY / 100.00f*Screen.height;	
	}
	
	  public static float getX(float valX) 
	{
			  float scaleValX = valX /800.00f * 100;
			    return scaleValX / 100.00f*Screen.width;
	 }
	 
	  public static float getY(float valY) 
	{
			   float scaleValY = valY /480.00f * 100;
			   return scaleValY / 100.00f*Screen.height;
	 } 
	 
	 public bool isBackKeyPressed() {
		 
		return Input.GetKeyDown(KeyCode.Escape);
		
	}



}
