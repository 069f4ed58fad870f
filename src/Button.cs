/*
 * A sprite button that shows texture2 while pressed and raises TouchDown_Click_Event when the
 * mouse is released over it. It ignores all input while MainMenuSceneScript.disableButtons is set.
 */
using UnityEngine;

public class Button : MonoBehaviour {
	
	public event System.Action TouchDown_Click_Event = null;

	public Sprite texture1;
	public Sprite texture2;

	private SpriteRenderer render = null;

	iTween.EaseType easeType;

	void Start(){
		Screen.orientation=ScreenOrientation.LandscapeLeft;
		render = this.gameObject.GetComponent<SpriteRenderer>();
	}
	void Update (){
		if(!MainMenuSceneScript.disableButtons)
		{
		// Y is flipped to a top-left origin to match the rect built by createRect.
		Vector2 mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if(Input.GetMouseButtonDown(0)){
			if(createRect().Contains(mousePosition)){
				render.sprite = texture2;
			}
		}
		
		else if(Input.GetMouseButtonUp(0)){
			render.sprite = texture1;
			if(createRect().Contains(mousePosition)){

				if(TouchDown_Click_Event != null){
					TouchDown_Click_Event();
				}
			}
		}
    }
	}
	
	
	private Rect createRect(){
		// The rect is centred on the object's screen position and sized from the current sprite's
		// pixel size, passed through Utils.getX and Utils.getY.
		return new Rect(
			Camera.main.WorldToScreenPoint(transform.position).x - Utils.getX(render.sprite.rect.width)/2,
			Screen.height - Camera.main.WorldToScreenPoint(transform.position).y - Utils.getY(render.sprite.rect.height)/2,
			Utils.getX(render.sprite.rect.width), Utils.getY(render.sprite.rect.height));
	}
}
