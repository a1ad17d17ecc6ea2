using UnityEngine;

/// <summary>
/// Stops all scrolling when an object tagged "Player" collides with this one.
/// </summary>
public class EndHit : MonoBehaviour {
	public ParalexBackgroundScript ParallaxScript;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//check for the player hitting the end
	void OnCollisionEnter2D (Collision2D obj)
	{
		//player hit
		if (obj.transform.tag == "Player")
		{
			//stop the backgrounds
			ParallaxScript.EnableBackgrounds(false);
			// Disabling backgrounds also disables the bath controller and all tagged hazards and
			// medals.
			Debug.Log("END");
		}
	}
}
