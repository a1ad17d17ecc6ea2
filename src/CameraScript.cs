using UnityEngine;

/// <summary>
/// Runs the intro timing: countdown animation at 3 seconds, then hands control to the power bar at
/// 6 seconds and disables itself.
/// </summary>
public class CameraScript : MonoBehaviour {
	private float counter;
	private PushController m_PushController;
	private Animator m_TapCountdown;
	private GameObject m_Arrow;
	private bool TapStart;

	// Use this for initialization
	void Start () 
	{
		m_PushController = GameObject.FindWithTag ("PowerBarTag").GetComponent<PushController> ();
		m_TapCountdown = GameObject.FindWithTag ("TapCountdown").GetComponent<Animator> ();
		m_Arrow = GameObject.FindWithTag ("ArrowTag");
	}
	
	// Update is called once per frame
	void Update () 
	{
		counter += Time.deltaTime;

		//start countdown to start
		if (counter >= 3 && TapStart == false) 
		{
			//enable countdown
			m_TapCountdown.enabled = true;
			// Latch so the countdown is enabled only once.
			TapStart = true;
		}
		//END OF INTRO
		if (counter >= 6) 
		{
			//give control to player
			m_PushController.enabled = true;
			//debug to console in window
			Debug.Log("TAP!");
			//set arrow flickering over power bar
			m_Arrow.GetComponent<Animator>().enabled = true;
			// Last step disables this script, so the handover happens once.
			m_Arrow.GetComponent<SpriteRenderer>().enabled = true;
			//die
			enabled = false;
		}
	}
}
