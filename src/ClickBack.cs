using UnityEngine;

public class ClickBack : MonoBehaviour {
	public GUIStyle SuperStyle;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		// The button draws with an empty label, so its look comes only from SuperStyle.
		if (GUI.Button(new Rect(100,500,200,70), string.Empty,SuperStyle))
		{
			Debug.Log("LOADING");
			// Expects a FadeToScene component on the same object.
			gameObject.GetComponent<FadeToScene>().FadeOut();
		}
	}
}
