/*
 * Cycles the follow camera through six views, one step each time a click's ray from Hcamera hits
 * CameraButton. Each step changes SmoothFollow's distance and height, the yaw of the object tagged
 * "pivot", and whether InsideCamera is active.
 */
using UnityEngine;

public class Camerswitch : MonoBehaviour
{	
    public Camera InsideCamera;
	bool CameraFlag;
	public Camera Hcamera;
	public GameObject CameraButton;
	RaycastHit hit;
	Ray ray;
	GameObject Moveobject;
    private SmoothFollow smoothfollow;

	enum CameraViews { Away, Upside, left, right ,inside,standard };
	CameraViews cv;

	void Start ()
    {
		cv = CameraViews.Away;
        smoothfollow = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
        Moveobject = GameObject.FindGameObjectWithTag("pivot");
	}
    void Update()
    {
        Moveobject = GameObject.FindGameObjectWithTag("pivot");
		ray = Hcamera.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit)&& Input.GetMouseButtonDown(0))
		{
			if (hit.collider.gameObject == CameraButton)
			{
				// A click applies the settings under the current value and then advances it, so
				// what a case sets stays on screen until the next click. Away sets only distance,
				// so after one full cycle the height it shows is the 2.5 left by standard.
				switch (cv)
				{
					case CameraViews.Away:
                        smoothfollow.distance = 10.1f;
						cv = CameraViews.Upside;
						break;
					case CameraViews.Upside:
                        smoothfollow.distance = 7.3f;
                        smoothfollow.height = 16.1f;
						cv = CameraViews.left;
						break;
					case CameraViews.left:
                        smoothfollow.distance = 7.5f;
                        smoothfollow.height = 2.5f;
						Moveobject.transform.localRotation = Quaternion.Euler(0, 32, 0);
						cv = CameraViews.right;
						break;
					case CameraViews.right:
						smoothfollow.distance = 7.5f;
                        smoothfollow.height = 2.5f;
						// 322 degrees is -38, turning the pivot the opposite way from the 32
						// degrees set one step earlier.
						Moveobject.transform.localRotation = Quaternion.Euler(0, 322, 0);
						cv = CameraViews.inside;
						break;
					case CameraViews.inside:
                        InsideCamera.gameObject.SetActive(true);
						cv = CameraViews.standard;
						break;
					case CameraViews.standard:
						smoothfollow.distance = 7.5f;
                        smoothfollow.height = 2.5f;
						Moveobject.transform.localRotation = Quaternion.Euler(0, 0, 0);
						InsideCamera.gameObject.SetActive(false);
						cv = CameraViews.Away;
						break;
				}
			}
		}
	}
}
