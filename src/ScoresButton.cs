using UnityEngine;

public class ScoresButton : MonoBehaviour 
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
		if (GUI.Button(new Rect (775, 465 , 250, 70), "", m_Style ))
		{
			Debug.Log("Loading Game...");
			// Relies on a FadeToScene on the same object; without one this throws.
			this.gameObject.GetComponent<FadeToScene>().FadeOut();
		}
	}
}
