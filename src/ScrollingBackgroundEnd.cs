using UnityEngine;

/// <summary>
/// Midground layer that counts its wraps; after the iterations count it shows EndSprite and records
/// a finish.
/// </summary>
public class ScrollingBackgroundEnd : MonoBehaviour {
	public Sprite Option1;
	public Sprite Option2;
	public Sprite Option3;
	public Sprite Option4;
	public Sprite EndSprite;

	public EndRunUI EndUI;
	private SpriteRenderer renderer;

	//number of times the background has wrapped
	private int counter;

	public ParalexBackgroundScript parallaxControler;

	//variables
	public float speed = 1.0f;
	public float deceleration = 0.2f;
	public float minSpeed = 0.2f;
	/// <summary>
	/// With the default of 20, wraps 0 to 19 get random sprites and the next wrap shows the end
	/// sprite.
	/// </summary>
	public int iterations = 20;

	// Use this for initialization
	void Start () {
		renderer = this.gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		//cap the speed
		if (speed > 20) {
			speed = 20;		}

		//move objects acordingly
		transform.Translate(new Vector3(-speed * Time.deltaTime,0,0));

		//if they are off screen
		if (transform.position.x < -18) 
		{
			//move it infront of them
			transform.Translate(new Vector3(36,0,0));

			//once enough backgrounds have passed show the end
			if (counter >= iterations)
			{
				// The counter stops rising, so every later wrap shows EndSprite again and calls
				// HitStop again.
				renderer.sprite = EndSprite;
				HitStop();
			}
			else
			{
				//replace the texture
				ReplaceTexture();
				counter++;
			}
		}			

		//deccellerate the speed of the background
		speed -= deceleration * Time.deltaTime;

		//if the background speed is too low then stop everything
		if (speed <= minSpeed)
		{
			// Runs again on every step once speed is at or below minSpeed, because disabling does
			// not restore speed.
			parallaxControler.EnableBackgrounds(false);
		}
	}

	//function for reaching the end of the level
	void HitStop()
	{	
		// FIN takes priority only if no later DNF from a ScrollingBackground overwrites RunResult.
		EndUI.RunResult = EndRunUI.EndResult.FIN;
		EndUI.enabled = true;

		//slow everything down quickly
		parallaxControler.AddDecrement(10);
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
	public float GetSpeed()
	{
		//return the speed 
		return speed;
	}

	public void SetDeceleration(float x)
	{
		//set the deceleration
		deceleration = x;
	}

	public float GetDeceleration()
	{
		//return the deceleration
		return deceleration;
	}

	//method for randomness
	void ReplaceTexture()
	{
		// Returns 0 to 3, so case 4 is never chosen.
		int choice = Random.Range (0,4);
		switch (choice) {
		case 0:
		{
			renderer.sprite = Option1;
			break;
		}
		case 1:
		{
			renderer.sprite = Option2;
			break;
		}
		case 2:
		{
			renderer.sprite = Option3;
			break;
		}
		case 3:
		{
			renderer.sprite = Option4;
			break;	
		}
		case 4:
		{
			Debug.Log ("Caught Texture");
			renderer.sprite = Option4;
			break;
		}
		}
	}
}
