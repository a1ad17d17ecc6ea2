using UnityEngine;

/// <summary>
/// Endless scrolling layer: wraps 36 units forward past x = -18 with a random sprite, and reports a
/// DNF once its speed falls below 0.5.
/// </summary>
public class ScrollingBackground : MonoBehaviour {
	public Sprite Option1;
	public Sprite Option2;
	public Sprite Option3;
	public Sprite Option4;

	public EndRunUI EndUI;
	/// <summary>
	/// Hides the inherited Component.renderer member.
	/// </summary>
	private SpriteRenderer renderer;

	//variables
	public float speed = 1.0f;
	public float deceleration = 0.2f;

	// Use this for initialization
	void Start () {
		renderer = this.gameObject.GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		//cap the speed
		if (speed > 20) {
			// Speed cap shared with ObjectScrolling and ScrollingBackgroundEnd.
			speed = 20;		}

		//move objects acordingly
		transform.Translate(new Vector3(-speed * Time.deltaTime,0,0));

		//if they are off screen
		if (transform.position.x < -18) 
		{
			//move it infront of them
			transform.Translate(new Vector3(36,0,0));

			//replace the texture
			ReplaceTexture();
		}			

		//deccellerate the speed of the background
		speed -= deceleration * Time.deltaTime;

		//if the background speed is too low
		if (speed  < 0.5)
		{
			//start the result phase
			HitStop();
		}
	}

	//function for the background coming to a stop
	void HitStop()
	{	
		// Set on every step while speed is under 0.5, until speed reaches 0.2 and the script
		// disables itself.
		EndUI.RunResult = EndRunUI.EndResult.DNF;
		EndUI.enabled = true;

		// Between 0.2 and 0.5 the layer keeps moving while the result screen shows.
		if (speed <= 0.2)
		{
			enabled = false;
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
