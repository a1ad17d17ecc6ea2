/*
 * Every eight seconds, plays a random clip from Sounds; if a clip is still playing, the counter
 * keeps running and the check retries each frame until it stops.
 */
using UnityEngine;

public class SpeakingSounds : MonoBehaviour 
{

    // Use this for initialization
    void Start () 
        {
        
        }

	// Update is called once per frame
	void Update () 
        {
        Counter += Time.deltaTime;
        Debug.Log(Counter.ToString());
        if (Counter > 8)
        {
            Debug.Log("SPEAKING!");
            if (audio.isPlaying)
            {
                return;
            }
            audio.clip = Sounds[Random.Range(0, Sounds.Length)];
            audio.Play();
            Counter = 0;
        }
    }

	public AudioClip[] Sounds;
	float Counter = 0;
}
