using UnityEngine;

/// <summary>
/// Moves a spawned obstacle or medal left, slowing it down, until it passes x = -18, or x = 18 once
/// its speed has gone negative, then destroys it.
/// </summary>
public class ObjectScrolling : MonoBehaviour {

	//variables
	public float speed = 1.2f;
	/// <summary>
	/// Speed drops by this many units per second.
	/// </summary>
	public float deceleration = 0.5f;

	// Use this for initialization
	void Start () {
		//set the obstacle to the starting position
		transform.position = new Vector3 (18, transform.position.y, transform.position.z);}

	// Update is called once per frame
	void FixedUpdate () {

		//cap the speed
		if (speed > 20) {
			// Same 20 cap as the backgrounds, so spawned objects never outrun them.
			speed = 20;		}

		//move obsticle to the left acordingly
		transform.Translate(new Vector3(-speed * Time.deltaTime,0,0));

		//deccellerate the background
		speed -= deceleration * Time.deltaTime;

		//if background is off screen
		if (transform.position.x < -18 || transform.position.x > 18) 
		{
			//destroy background 
			Destroy(gameObject);
		}			
	}

	//check for something hitting this object
	void OnCollisionEnter2D (Collision2D obj)
	{
		//player hit
		if (transform.tag == "Medal")
		{
			//if medal is hit then play sound
			audio.Play();
		}
	}

	//setters and getters
	public void SetSpeed(float x)
	{
		//set the speed
		speed = x;
		
		//cap the speed
		if (speed > 20) {
			speed = 20;		}
	}

	/// <summary>
	/// Speed can go negative after long deceleration, and the object then drifts right.
	/// </summary>
	public float GetSpeed()
	{
		//return the speed 
		return speed;
	}
}
