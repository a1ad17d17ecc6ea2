using UnityEngine;

public class PlayMusic : MonoBehaviour 
{


    // Use this for initialization
    void Start () 
        {
        }

	// Update is called once per frame
	void Update () 
	{
		// Restarts the clip whenever it ends, so the music loops.
		if (!this.audio.isPlaying) 
		{
			this.audio.Play ();
		}
	}
}
