using UnityEngine;

/// <summary>
/// Full-screen overlay that starts opaque and fades by lowering alpha.
/// </summary>
public class FadeFromBlack : MonoBehaviour {

	private bool fadeOut;
	private float fadeAlpha;
	private Color fadeColor;
	
	public Texture2D fadeScreen;

	void Start () {
		//set the values for the fade animation
		fadeOut = true;
		// Alpha drops by 0.02 per frame, so the fade takes about 50 frames; it keeps going below
		// zero and keeps drawing.
		fadeAlpha = 1.0f;
		fadeColor = new Color (0, 0, 0, fadeAlpha);
	}

	// Update is called once per frame
	void Update () {
		//animation manager
		if (fadeOut) {
						//fade out
						fadeAlpha -= 0.02f;
				}	
		}
	
	//used by master
	public void FadeOut()
	{
		//trigger the fade to start
		fadeOut = true;
	}

	//gui animation
	void OnGUI()
	{
		//fade out
		if (fadeOut) {
						// GUI.color tints the texture, so alpha controls how much shows through.
						fadeColor.a = fadeAlpha;
						GUI.color = fadeColor;
			
						GUI.DrawTexture (new Rect(0,0, Screen.width, Screen.height), fadeScreen);
				}
	}
}
