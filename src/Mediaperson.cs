/*
 * Each frame while Bride2 is active, turns to face her and pulses CameraFlash: it stays off while
 * LightDelay counts down, shows for a single frame at zero, and the countdown restarts at 0.5
 * seconds.
 */
using UnityEngine;

public class Mediaperson : MonoBehaviour {
	
	public GameObject CameraFlash;
	public GameObject Bride2;
	bool triger;
	public float LightDelay;
	// Use this for initialization
	void Start () {
		triger=false;
	}
	
	// Update is called once per frame
	void Update () {
	if(Bride2.activeSelf)
	{
	transform.LookAt(Bride2.transform);
	triger=true;
	}
	else
	{
	triger=false;
	}
	if(triger)
	{
			if(LightDelay>0.0f)
			{
				LightDelay-=Time.deltaTime;
			  CameraFlash.SetActive(false);
			  
			}
			else
			{
			    CameraFlash.SetActive(true);
				LightDelay=0.5f;
			}
	}
	else
	{
	CameraFlash.SetActive(false);
	}
	}
	
	void RandomLightgenerator()
	{
	
	}
}
