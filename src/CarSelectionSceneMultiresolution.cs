using UnityEngine;

public class CarSelectionSceneMultiresolution : MonoBehaviour {
	GUITexture texture1;
	GUITexture texture2;

	// Use this for initialization
	void Start () {
		// Stretches the bg1 texture to the whole screen. The inset is centred because it is an
		// offset from the texture's position.
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		texture1=GameObject.FindGameObjectWithTag("bg1").guiTexture;
		Rect detail = new Rect (-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);

		texture1.pixelInset=detail;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
