/*
 * Spawns Jumping_Guy from a random side on a countdown and pushes it inward: the left spawn gets
 * +jumpForce and the right spawn gets -jumpForce.
 */
using UnityEngine;

public class JumperSpawner : MonoBehaviour 
{
    public GameObject Jumping_Guy;
    public Transform Left_position;
    public Transform Right_position;


	private float Timer;
    
    public float MinTime = 7.5f;
    public float MaxTime = 17.5f;
    public float jumpForce = 0.2f;

	// Use this for initialization
	void Start () 
	{
        // Example with the defaults: the first spawn comes after 27.5 to 37.5 seconds, and later
        // ones every 7.5 to 17.5 seconds.
        Timer = 20f + Random.Range(MinTime, MaxTime);
	}

	// Update is called once per frame
	void Update () 
	{
        if (Timer <= 0)
        {
            // Integer Range excludes 2, so each side is picked half the time.
            if (Random.Range(0, 2) == 0)
            {
                GameObject jumping_guy = Instantiate(Jumping_Guy, Left_position.position, Left_position.rotation) as GameObject;
				jumping_guy.GetComponent<Jumper>().LaunchJumper(jumpForce);
            }
            else
            {
                GameObject jumping_guy = Instantiate(Jumping_Guy, Right_position.position, Right_position.rotation) as GameObject;
				jumping_guy.GetComponent<Jumper>().LaunchJumper(-jumpForce);
            }

            Timer = Random.Range(MinTime, MaxTime);
        }
        else
        {
            Timer -= Time.deltaTime;
        }
	}
}
