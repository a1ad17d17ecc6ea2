using UnityEngine;

public class MenuButton : MonoBehaviour {
	public GUIStyle m_Style;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		// Scene 0 in the build list is used as the main menu.
		if (GUI.Button (new Rect (165, 400, 130, 30), "  MAIN MENU  ",m_Style))
		{
			//debug load
			Debug.Log ("Loading Game...");
			//load scene
			Application.LoadLevel (0);
		}
	}
}
