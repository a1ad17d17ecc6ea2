using UnityEngine;

/// <summary>
/// Drives every scrolling layer together: sky at half speed, midground at full speed, foreground at
/// double speed, plus the spawner and any tagged objects on screen.
/// </summary>
public class ParalexBackgroundScript : MonoBehaviour {
	public ScrollingBackground midground1;
	public ScrollingBackgroundEnd midground2;

	public Objectgenerator Generator;
	public GeneratorScript ElectricGenerator;
	public BathtubController bathControler;

	/// <summary>
	/// EnableBackgrounds indexes 0 and 1, so each array needs exactly two assigned entries.
	/// </summary>
	public ScrollingBackground[] sky  = new ScrollingBackground [2];
	public ScrollingBackground[] foreground = new ScrollingBackground [2];
	// Use this for initialization
	void Start () {
		//set all to static
		EnableBackgrounds (false);
	}
	

	//Setter for speeds - used for power bar
	public void SetSpeeds(float val)
	{
		//player has started
		EnableBackgrounds (true);

		// SetSpeeds also calls EnableBackgrounds(true), which runs EndGenerator, so a second call
		// finds that object destroyed.
		midground1.SetSpeed(val);
		midground2.SetSpeed(val);

		// Half speed for depth: val = 8 gives sky 4 and foreground 16, with foreground capped at
		// 20.
		sky[0].SetSpeed(val / 2);
		sky[1].SetSpeed(val / 2);

		foreground[0].SetSpeed(val * 2);
		foreground[1].SetSpeed(val * 2);

		Generator.speed = val;

		GameObject[] hazzards;

		// Only objects tagged "Hazzard" are found; a different tag spelling leaves them unscaled.
		hazzards = GameObject.FindGameObjectsWithTag("Hazzard");
		
		foreach(GameObject hazzard in hazzards)
		{
			hazzard.GetComponent<ObjectScrolling>().SetSpeed(val);
		}

		GameObject[] medels;

		medels = GameObject.FindGameObjectsWithTag("Medal");
		
		foreach(GameObject medel in medels)
		{
			medel.GetComponent<ObjectScrolling>().SetSpeed(val);
		}


	}

	//inlcreases all speeds by the paramter value
	public void AddVelocity(float val)
	{
		// Adds the same value to every layer, so the half and double speed ratios from SetSpeeds
		// do not hold afterwards.
		midground1.SetSpeed(midground1.GetSpeed() + val);
		midground2.SetSpeed(midground2.GetSpeed() + val);

		sky[0].SetSpeed(sky[0].GetSpeed() + val);
		sky[1].SetSpeed(sky[1].GetSpeed() + val);
		
		foreground[0].SetSpeed(foreground[0].GetSpeed() + val);
		foreground[1].SetSpeed(foreground[1].GetSpeed() + val);

		Generator.speed = Generator.speed + val;

		//increase the speed of any hazzards or medels on screen
		GameObject[] hazzards;
		hazzards = GameObject.FindGameObjectsWithTag("Hazzard");		
		foreach(GameObject hazzard in hazzards)
		{
			// The += changes speed before SetSpeed gets it, so the cap is applied to the
			// already-raised value.
			hazzard.GetComponent<ObjectScrolling>().SetSpeed(hazzard.GetComponent<ObjectScrolling>().speed += val);
		}		
		GameObject[] medels;
		medels = GameObject.FindGameObjectsWithTag("Medal");
		foreach(GameObject medel in medels)
		{
			medel.GetComponent<ObjectScrolling>().SetSpeed(medel.GetComponent<ObjectScrolling>().speed += val);
		}
	}

	//increases all decelerations by the paramter value
	public void AddDecrement(float val)
	{
		// HitStop calls this with 10, so every layer stops within a fraction of a second.
		midground1.SetDeceleration(midground1.GetDeceleration() + val);
		midground2.SetDeceleration(midground2.GetDeceleration() + val);
		
		sky[0].SetDeceleration(sky[0].GetDeceleration() + val);
		sky[1].SetDeceleration(sky[1].GetDeceleration() + val);
		
		foreground[0].SetDeceleration(foreground[0].GetDeceleration() + val);
		foreground[1].SetDeceleration(foreground[1].GetDeceleration() + val);
		
		// A raised generator deceleration carries over to every object it spawns afterwards.
		Generator.deceleration = Generator.deceleration + val;
		//increase the deceleration of any hazzards or medels on screen
		GameObject[] hazzards;
		hazzards = GameObject.FindGameObjectsWithTag("Hazzard");		
		foreach(GameObject hazzard in hazzards)
		{
			hazzard.GetComponent<ObjectScrolling>().deceleration = hazzard.GetComponent<ObjectScrolling>().deceleration + val;
		}		
		GameObject[] medels;
		medels = GameObject.FindGameObjectsWithTag("Medal");
		foreach(GameObject medel in medels)
		{
			medel.GetComponent<ObjectScrolling>().deceleration = medel.GetComponent<ObjectScrolling>().deceleration + val;
		}
	}

	//enable the backgounds when player hits the starting checkpoint
	public void EnableBackgrounds(bool enable)
	{
		//set the background elements to active
		for (int i = 0; i < 2; i++) 
		{
			// Disabled behaviours skip FixedUpdate, so layers freeze where they are and keep their
			// speeds.
			sky[i].enabled = enable;
			foreground[i].enabled = enable;
		}
		// The generator spawns nothing while it is disabled.
		Generator.enabled = enable;

		//if it is the endgame then
		if(enable == true)
		{
			//run endgame challenge
			ElectricGenerator.EndGenerator();
		}

		midground1.enabled = enable;
		midground2.enabled = enable;


		
		//enable or disable any hazzards or medels on screen
		GameObject[] hazzards;
		hazzards = GameObject.FindGameObjectsWithTag("Hazzard");		
		foreach(GameObject hazzard in hazzards)
		{
			hazzard.GetComponent<ObjectScrolling>().enabled = enable;
		}		
		GameObject[] medels;
		medels = GameObject.FindGameObjectsWithTag("Medal");
		foreach(GameObject medel in medels)
		{
			medel.GetComponent<ObjectScrolling>().enabled = enable;
		}

		// Start calls this with false, so bathControler and the other references must be assigned
		// before the scene starts.
		bathControler.enabled = enable;

	}
}
