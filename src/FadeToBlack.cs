using UnityEngine;

/// <summary>
/// Transparent overlay that fades to black after FadeOut.
/// </summary>
public class FadeToBlack : MonoBehaviour {

	private bool fadeOut;
	private float fadeAlpha;
	private Color fadeColor;

	public Texture2D fadeScreen;
	// Use this for initialization
	void Start () {
		//setup the values for the fade animation
		fadeOut = false;
		// Alpha rises by 0.003 per frame, about 333 frames to opaque; it is not clamped.
		fadeAlpha = 0.0f;
		fadeColor = new Color (0, 0, 0, fadeAlpha);
	}
	
	// Update is called once per frame
	void Update () {
		//animation management
		if (fadeOut) {
			//fade out
		fadeAlpha += 0.003f;
				}	
	}

	//triggered by master manager
	public void FadeOut()
	{
		//start fade 
		fadeOut = true;
	}

	//blending animation
	void OnGUI()
	{
		//fade out
		if (fadeOut) {
			//fade out
			fadeColor.a = fadeAlpha;
			GUI.color = fadeColor;
			
			GUI.DrawTexture (new Rect(0,0, Screen.width, Screen.height), fadeScreen);
		}
	}
}
