/*
 * Drives the bathtub. Space or touch makes it jump when a line from its transform down to
 * Bathtub_Base crosses the ground layer. Medals speed up the background scroller, and hazards call
 * Hit. Hit spends one man from Bathtub_Men per hit by enabling his ManControl, which throws him
 * off, and flings away ragdolls attached through Jumper joints. When the last man goes, it hands
 * the run result to EndUI and enables it.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class BathtubController : MonoBehaviour 
{
    public Transform Bathtub_Base;

	public ManControl[] Bathtub_Men = new ManControl[3];

	private int m_MenCount;

	private float m_Velocity = 10;

	private ParalexBackgroundScript m_backgroundController;

	private Scoring m_Scoring;

	public EndRunUI EndUI;


	public GameObject explosion01;
	public GameObject explosion02;
	public GameObject explosion03;
	public GameObject explosion04;

	// Use this for initialization
	void Start () 
	{
		m_backgroundController = GameObject.FindWithTag("ParalexBackground").GetComponent<ParalexBackgroundScript>();
		m_Scoring = GameObject.FindWithTag ("Scoring").GetComponent<Scoring>();

		// Index of the next man to release; with three slots it counts 2, 1, 0, then drops to -1.
		m_MenCount = 2;
	
	}
    bool jumped = false;
	bool mIsGrounded = true;

    public AudioClip[] audioClips;

	// Update is called once per frame
	void Update () 
	{

		if(Input.GetKeyDown (KeyCode.Space))
			{
				Jump();
			}


		if(Input.touchCount > 0)
        {
            Jump();
        }

        // mIsGrounded is only refreshed inside Jump, so this branch runs when a successful jump is
        // followed by a press made off the ground.
        if (mIsGrounded == false && jumped == true)
        {
            jumped = false;
            audio.clip = audioClips[1];
        }

	}


	void OnTriggerEnter2D(Collider2D obj)
	{
		if (obj.tag == "Medal") 
		{
			m_backgroundController.AddVelocity(5);
			
			Destroy (obj.gameObject);
		}
		else
			if (obj.tag == "Hazzard")
		{

			Hit();
			rigidbody2D.AddForce(new Vector2(0, 275));

			GenerateExplosion (obj);

			Destroy(obj.gameObject);

		}
	}

	void Jump()
	{
		// The tub counts as grounded only when ground-layer geometry lies between its pivot and
		// Bathtub_Base; a held touch calls this every frame, but force is added only while
		// grounded.
		mIsGrounded = Physics2D.Linecast(transform.position, Bathtub_Base.position, 1 << LayerMask.NameToLayer("Ground2D"));
		if (mIsGrounded)
			{
				rigidbody2D.AddForce(new Vector2(0,900));
                audio.clip = audioClips[0];
                audio.Play();
                jumped = true;
			}
	}

	void GenerateExplosion(Collider2D obj)
	{
		// Integer Range excludes its maximum, so this yields 1 to 4 and each case picks one
		// prefab; the default branch is never reached.
		int ranInt = Random.Range (1, 5);
		GameObject explosion;

		switch (ranInt)
		{
			case 1:
				explosion = Instantiate( explosion01, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				explosion.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, -2);
				break;
			case 2:
				explosion = Instantiate( explosion02, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				explosion.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, -2);
				break;
			case 3:
				explosion = Instantiate( explosion03, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				explosion.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, -2);
				break;
			case 4:
				explosion = Instantiate( explosion04, new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
				explosion.transform.position = new Vector3(obj.transform.position.x, obj.transform.position.y, -2);
				break;
		default:
			break;
		}
	}

	void Hit()
	{


		// This reset comes before the count check, so every hit clears the attached tally, even
		// after the men are gone.
		Scoring.NumAttatchedPeople = 0;

        // Example: starting at 2, hits enable men 2, 1 and 0; the third hit also ends the run and
        // leaves the count at -1, after which hits return here.
        if (m_MenCount < 0)
            return;
        if ( m_MenCount == 0)
        {
            // Dead :(
            EndUI.RunResult = EndRunUI.EndResult.DNQ;
            EndUI.enabled = true;
            rigidbody2D.fixedAngle = false;
        }

        Bathtub_Men[m_MenCount].enabled = true;

		m_MenCount -= 1;





		// Jumpers with at least two HingeJoint2D components lose the one at index 1. Their ragdoll
		// then gets mass 1 and an upward kick, and loses its parent so that Jumper.Update can turn
		// it into a ManControl; it is destroyed after five seconds.
		Jumper[] jumper = gameObject.GetComponentsInChildren<Jumper>();



		foreach (Jumper i in jumper)
		{
			if (i.GetComponents<HingeJoint2D>().Length >= 2)
			{
				Destroy(i.GetComponents<HingeJoint2D>()[1]);
				i.SelfRagdol.gameObject.rigidbody2D.mass = 1;
				i.SelfRagdol.gameObject.rigidbody2D.AddForce(new Vector2(15, 750));
				i.SelfRagdol.transform.parent = null;
				Destroy(i.SelfRagdol.gameObject, 5);
			}

		}

	}



}
