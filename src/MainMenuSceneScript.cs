using UnityEngine;

public class MainMenuSceneScript : MonoBehaviour {
	/// <summary>
	/// While true, every Button ignores the mouse.
	/// </summary>
	public static bool disableButtons;
}
