using UnityEngine;

/// <summary>
/// Spawns hazards every 4 to 7 seconds and medals every 3 to 6 seconds at x = 18, passing on its
/// own decelerating speed.
/// </summary>
public class Objectgenerator : MonoBehaviour {
	
	//store the prefabs
	public GameObject hazzard1;
	public GameObject hazzard2;
	public GameObject hazzard3;
	public GameObject hazzard4;

	public GameObject medal;

	//store the start time
	private float resetTimer;

	//variables for the generation process
	public float timer = 3.0f;
	/// <summary>
	/// These are only the delays before the first spawn; later delays are random.
	/// </summary>
	public float medalTimer = 2.5f;
	public float speed;
	/// <summary>
	/// Decelerating at the same rate as ObjectScrolling keeps new spawns in step with objects
	/// already on screen.
	/// </summary>
	public float deceleration = 0.5f;

	// Use this for initialization
	void Start () 
	{
		//set the current timer to the inital timer
		resetTimer = timer;
	}

	//setter for the speed
	void SetSpeed(float val)
	{
		// Private and not called here; ParalexBackgroundScript sets speed directly.
		speed = val;
	}
	// Update is called once per frame
	void FixedUpdate () 
	{
		//countdown for both timers
		timer -= Time.deltaTime;
		// Both timers use the frame delta inside FixedUpdate, which equals the fixed step there.
		medalTimer -= Time.deltaTime;

		//deccellerate the generator for effect
		speed -= deceleration * Time.deltaTime;

		//if the timer runs out
		if (timer <= 0)
		{
			//reset the timer with a random value
			timer = Random.Range(4.0f, 7.0f);

			//generate a new object 
			GenerateNewObject();
		}	

		//if the timer runs out
		if (medalTimer <= 0)
		{
			//reset the timer with a random value
			medalTimer = Random.Range(3.0f, 6.0f);
			
			//generate a new object 
			GenerateNewMedal();
		}
	}

	//function for generating new obstacles
	void GenerateNewObject()
	{
		//select an obstacle
		float choice = Random.Range(1.0f, 4.0f);
		//convert the choice to int
		int choice2 = System.Convert.ToInt32(choice);

		//make sure they are spawned just above the ocean , nearly off screen
		float xPositionRand = 18;
		// Hazards spawn at one fixed height; only medals get a random y.
		float yPositionRand = -3;
		float zPositionRand = 0;

		GameObject newObject;
		//depending on decision
		switch(choice2)
		{
		// Convert.ToInt32 rounds to nearest with ties to even, so a roll of 1.0 to 4.0 gives 1 and
		// 4 about one sixth each, and 2 and 3 about one third each, e.g. 3.6 gives 4.
		case 4:
			//generate a new version of the object and set its position
			newObject = Instantiate(hazzard2, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			newObject.transform.position = new Vector3(xPositionRand, yPositionRand, zPositionRand);
			//set its speed to the background speed
			newObject.GetComponent<ObjectScrolling>().speed = speed;
			break;
		case 3:
			//generate a new version of the object and set its position
			newObject = Instantiate(hazzard3, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			newObject.transform.position = new Vector3(xPositionRand, yPositionRand, zPositionRand);
			//set its speed to the background speed
			newObject.GetComponent<ObjectScrolling>().speed = speed;
			break;
		case 2:
			//generate a new version of the object and set its position
			newObject = Instantiate(hazzard4, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			newObject.transform.position = new Vector3(xPositionRand, yPositionRand, zPositionRand);
			//set its speed to the background speed
			newObject.GetComponent<ObjectScrolling>().speed = speed;
			break;
		case 1:
			//generate a new version of the object and set its position
			newObject = Instantiate(hazzard1, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			newObject.transform.position = new Vector3(xPositionRand, yPositionRand, zPositionRand);
			//set its speed to the background speed
			newObject.GetComponent<ObjectScrolling>().speed = speed;
			break;
		}
	}

	//function for generating new medel
	void GenerateNewMedal()
	{
		//select a random position - medal floats so can be anywhwere on screen in the y
		float xPositionRand = 18;
		// The float Range includes both ends, so the medal height lies in [-2.5, 1.5].
		float yPositionRand = Random.Range(-2.5f,1.5f);
		float zPositionRand = 0;
		
		//generate a new version of the object and set its position
		GameObject newObject;
		newObject = Instantiate(medal, new Vector3(0,0,0), Quaternion.identity) as GameObject;
		newObject.transform.position = new Vector3(xPositionRand, yPositionRand, zPositionRand);
		//set its speed to the background speed
		newObject.GetComponent<ObjectScrolling>().speed = speed;
	}
}
