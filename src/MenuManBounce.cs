/*
 * Keeps a menu figure bouncing. Falling below Ground starts upward pushes with a random sideways
 * force, and these stop once it rises above GroundTop. It is nudged back inside x of -9 to 9 and
 * below y of 5.
 */
using UnityEngine;

public class MenuManBounce : MonoBehaviour 
{

	private bool Move = false;
	public float Ground = -4.0f;
	public float GroundTop = -2.0f;

	// Use this for initialization
	void Start () 
        {
        
        }

	// Update is called once per frame
	void Update () 
        {
			Vector3 pos = transform.position;

		if (Move == false && pos.y < Ground)
		{
			Debug.Log("YERS");
			Move = true;
		}

		if ( Move == true && pos.y > GroundTop)
		{
			Debug.Log("NARP");
			Move = false;
		}


			if(Move == true)
			{
				int ranInt = Random.Range (-400, 400);
				Debug.Log ("PushUp!");
				rigidbody2D.AddForce(new Vector2(ranInt, 400));
			}
			else
			if (pos.y > 5)
			{
				rigidbody2D.AddForce(new Vector2(0, -50));
			}

			if (pos.x < -9 )
			{
				rigidbody2D.AddForce(new Vector2(100, 0));
			}
			
			if (pos.x > 9 )
			{
				rigidbody2D.AddForce(new Vector2(-100, 0));
			}



        }
}
