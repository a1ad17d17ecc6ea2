using UnityEngine;

public class GeneratorScript : MonoBehaviour {

	public GameObject player;

	//explosion generators
	public GameObject explosion01;
	public GameObject explosion02;
	public GameObject explosion03;
	public GameObject explosion04;

	/// <summary>
	/// Spawns ten explosions within 5 units of this object, moves the player to x = -6, then
	/// destroys itself, so it can run only once.
	/// </summary>
	public void EndGenerator() {
		float x;
		float y;
		//end of level bit
		
		//loop and create random explosions around the generator
		for (int i = 0; i < 10; i++) 
		{
			// Each offset lies in [-5, 5] around the generator centre on each axis.
			x = Random.Range(transform.position.x -5, transform.position.x + 5);
			y = Random.Range(transform.position.y -5, transform.position.y + 5);
			GenerateExplosion(x,y);
		}
		
		// Only x changes; the player keeps its height and depth.
		player.transform.position = new Vector3(-6, player.transform.position.y, player.transform.position.z);
		
		Destroy(gameObject);
	}
	void GenerateExplosion(float x, float y)
	{
		int choice;
		GameObject newObject;
		// The integer Range excludes its upper bound, so choice is 1 to 4 and every case is
		// reachable.
		choice = Random.Range(1,5);
		
		//choose which prefab will be generated.
		switch (choice)
		{
		case 1:
		{
			//create a new version from the generator
			newObject = Instantiate(explosion01, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			//set its position to the position given and move it back
			newObject.transform.position = new Vector3(x,y,-2);
			break;
		}
		case 2:
		{
			//create a new version from the generator
			newObject = Instantiate(explosion02, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			//set its position to the position given and move it back
			newObject.transform.position = new Vector3(x,y,-2);
			break;
		}
		case 3:
		{
			//create a new version from the generator
			newObject = Instantiate(explosion03, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			//set its position to the position given and move it back
			newObject.transform.position = new Vector3(x,y,-2);
			break;
		}
		case 4:
		{
			//create a new version from the generator
			newObject = Instantiate(explosion04, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			//set its position to the position given and move it back
			newObject.transform.position = new Vector3(x,y,-2);
			break;
		}
		}
		
	}
}
