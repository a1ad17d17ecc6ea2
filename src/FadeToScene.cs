using UnityEngine;


	   
/// <summary>
/// Draws an invisible button at this object's screen position; pressing it fades to black and then
/// loads SceneNumber.
/// </summary>
public class FadeToScene : MonoBehaviour 
	{

		//we need this variables to fade in and out the screen
		private bool fadeOut = false;
		private float fadeAlpha = 0f;
		public float FadeSpeed = 0.015f;
		private Color fadeColor;
		public Texture2D fadeScreen;
		
		//Wwhich scene do we want to load
		public int SceneNumber;

		//overlay button style
		public GUIStyle SuperStyle;

		public float ButtonWidth = 200.0f;
		public float ButtonHeight = 50.0f;

		private Vector3 ScreenPos = new Vector3(0,0,0);

		
		// Use this for initialization
		void Start () 
		{
			fadeOut = false;
			fadeAlpha = 0;
			fadeColor = new Color(0,0,0,fadeAlpha);
			ScreenPos = Camera.main.WorldToScreenPoint(this.transform.position);
		}

		// Update is called once per frame
		void Update () 
		{
			//fade to/from black
			if (fadeOut)
			{
				// The alpha step is per frame, not scaled by time, so fade length depends on frame
				// rate; at 0.015 it takes about 67 frames.
				fadeAlpha += FadeSpeed;
			}
		}

		public void FadeOut()
		{
			fadeOut = true;
		}
		
		
		void OnGUI()
		{
			// GUI y runs downward while screen y runs upward, hence Screen.height minus y.
			if(GUI.Button(new Rect(ScreenPos.x -ButtonWidth/2, Screen.height - ScreenPos.y - ButtonHeight/2, ButtonWidth, ButtonHeight), "", SuperStyle))
			{
				FadeOut();
			}

			if (fadeOut)
			{
				fadeColor.a = fadeAlpha;
				GUI.color = fadeColor;
				GUI.DrawTexture(new Rect (0,0,Screen.width, Screen.height), fadeScreen);
			}
			
			if (fadeAlpha >= 1)
			{
				// SceneNumber 10 means quit instead of loading a scene.
				if (SceneNumber == 10)
				{
					Application.Quit();
				}
				else
				{
					Application.LoadLevel(SceneNumber);
				}

			}
		}
		
	}
