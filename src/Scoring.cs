using UnityEngine;

/// <summary>
/// Accumulates distance and time in statics that later scenes read; it stays disabled until another
/// script enables it.
/// </summary>
public class Scoring : MonoBehaviour {

	//save the values
	public static float RunTime;
	public static float Distance;
	public static int NumAttatchedPeople;
	public static EndRunUI.EndResult Result;
	
	//store temp members - used for debug
	public ScrollingBackground ScrlingBckggrnd;
	string m_bathletes;
	/// <summary>
	/// Never assigned, so the label draws nothing.
	/// </summary>
	public GUIStyle TextStyle = new GUIStyle();
	
	// Use this for initialization
	void Awake () {
		//disable the script until it is started
		enabled = false;
		//store values for the score script
		RunTime = 0;
		// Reset in Awake, so each new load of the scene starts a fresh run.
		Distance = 0;
		NumAttatchedPeople = 0;
	}
	/// <summary>
	/// Distance integrates the linked background's speed: speed 10 for 0.02 s adds 0.2.
	/// </summary>
	void FixedUpdate () {
		
		//update the distance
		Distance += ScrlingBckggrnd.speed * Time.fixedDeltaTime;
		//update the time 
		RunTime += Time.fixedDeltaTime;
	}

	//temp debugging function for GUIs
	void OnGUI()
	{
		//attached people string
		GUI.Label(new Rect(10,10,1000,1000), m_bathletes, TextStyle);
	}
}
