/*
 * Launched figure. Awake disables it and zeroes the mass of its rigidbodies. Enabling it, as
 * BathtubController and Jumper do, unparents it, drops its hinge, restores mass, throws and spins
 * it, and destroys it after five seconds.
 */
using UnityEngine;

public class ManControl : MonoBehaviour 
{

	public Vector2 Force = new Vector2();
	Rigidbody2D[] m_Limbs;

	float m_GlobalSpeed = 1;
	float m_DefaultGlobalSpeed = 1;

	void Awake ()
	{
		enabled = false;
		rigidbody2D.mass = 0;
		// m_Limbs also holds this object's own Rigidbody2D, so OnEnable first sets that body to
		// 0.2 and then overrides it with 0.6.
		m_Limbs = gameObject.GetComponentsInChildren<Rigidbody2D>();
		foreach (Rigidbody2D l in m_Limbs)
		{
			l.mass = 0;
		}
	}

	void FixedUpdate()
	{
        rigidbody2D.AddForce(new Vector2(-2 * Mathf.Pow((m_GlobalSpeed / m_DefaultGlobalSpeed), 2), 0));
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Ground")
		{
            rigidbody2D.AddForce(new Vector2(-75 * (m_GlobalSpeed / m_DefaultGlobalSpeed), 1));
		}
	}

	void OnTriggerExit2D(Collider2D coll)
	{
		GetComponent<SpriteRenderer>().sortingOrder=2;
		foreach(Rigidbody2D i in m_Limbs)
		{
			i.GetComponent<SpriteRenderer>().sortingOrder=2;
		}
	}

	void OnEnable()
	{
		transform.parent = null;
		Destroy(GetComponent<HingeJoint2D>());
		foreach (Rigidbody2D l in m_Limbs)
		{
			l.mass = 0.2f;
		}
		rigidbody2D.mass = 0.6f;

        // With the default speed ratio of 1, x is Force.x unchanged and y varies by up to 20
        // either way.
        rigidbody2D.AddForce(new Vector2(Force.x * (m_GlobalSpeed / m_DefaultGlobalSpeed), Force.y + Random.Range(-20f, 20f)));
		rigidbody2D.AddTorque(2 + Random.Range(-0.2f, 0.2f));
		Destroy(gameObject, 5);

	}

	public void SetGlobalSpeed(float speed)
	{
		m_GlobalSpeed = speed;
		foreach (Rigidbody2D limb in m_Limbs)
		{
			limb.gameObject.GetComponent<LimbControl>().SetGlobalSpeed(speed);
		}
	}
}
