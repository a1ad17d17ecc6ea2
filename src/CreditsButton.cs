using UnityEngine;

	public class CreditsButton : MonoBehaviour {
		public GUIStyle SuperStyle;


		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
		}
		
		void OnGUI(){
			
			// Full-screen Rect in fixed pixels; it returns to scene 0.
			if(GUI.Button(new Rect(100,500, 200,70), "", SuperStyle))
			{
				Debug.Log("LOADING");
				Application.LoadLevel(0);
			}
		}

	}
