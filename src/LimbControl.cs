/*
 * Drags a limb leftward each physics step with a force of 2 times the squared speed ratio;
 * m_GlobalSpeed stays 0, adding no force, until SetGlobalSpeed is called.
 */
using UnityEngine;

public class LimbControl : MonoBehaviour 
{

	float m_GlobalSpeed;
	float m_DefaultGlobalSpeed = 1;
	// Use this for initialization
	void Start ()
	{
		
	}


	void FixedUpdate()
	{
		rigidbody2D.AddForce(new Vector2(-2 * Mathf.Pow((m_GlobalSpeed / m_DefaultGlobalSpeed), 2), 0));

	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Ground")
		{
			print (coll.gameObject.tag);
			rigidbody2D.AddForce (new Vector2(-25, 1));
		}

	}

	public void SetGlobalSpeed(float speed)
	{
		m_GlobalSpeed = speed;
	}

}
