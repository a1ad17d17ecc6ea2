using UnityEngine;

public class QuitButton : MonoBehaviour 
{

	public GUIStyle m_Style;

    // Use this for initialization
    void Start () 
        {
        
        }

	// Update is called once per frame
	void Update () 
        {
        
        }

	void OnGUI()
	{
		if (GUI.Button(new Rect (50, 480 , 250, 50), "", m_Style ))
		{
			Debug.Log("Loading Game...");
			// Relies on a FadeToScene on the same object; without one this throws.
			this.gameObject.GetComponent<FadeToScene>().FadeOut();
		}
	}
}
