/*
 * Pre-run push phase. Taps and space presses widen a power bar, which decays each physics step and
 * is clamped between 4 and Max_Width. When PushTimer runs out, the bar's share of Max_Width scaled
 * by Max_Velocity becomes the background speed. This component then disables itself and Scoring is
 * enabled.
 */
using UnityEngine;

public class PushController : MonoBehaviour {

	private float m_currentWidth = 4;

	public int Max_Width;
	public float Max_Velocity;
    public float Power_Recuction_Intensity = 500f;

	float m_1overMaxWidth;

	public float PushTimer = 5.0f;

	public Texture2D m_texture;
	public Texture2D PowerBarOverlay;

	public GUIStyle PowerbarStyling;

	private ParalexBackgroundScript m_backgroundController;

	private Scoring m_Scoring;

	// Use this for initialization
	void Start () 
	{
		m_backgroundController = GameObject.FindWithTag("ParalexBackground").GetComponent<ParalexBackgroundScript>();

		m_Scoring = GameObject.FindWithTag ("Scoring").GetComponent<Scoring>();

		m_1overMaxWidth = 1 / (float)Max_Width;
	}

	// Decays the push power and counts down the push time
	void FixedUpdate ()
	{
		if (m_currentWidth > 4)
        {
			// The bar loses 1/Power_Recuction_Intensity of its width per step: with 500, a width
			// of 200 drops to 199.6.
			m_currentWidth -= m_currentWidth / Power_Recuction_Intensity;
        }
		else
			if (m_currentWidth < 4)
				m_currentWidth = 4;

		if (m_currentWidth > Max_Width)
			m_currentWidth = Max_Width;

		// Timer
		PushTimer -= Time.fixedDeltaTime;
	}

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Space) && m_currentWidth < Max_Width)			
		{
			m_currentWidth += 10f;
		}

		foreach(Touch touch in Input.touches)
		{
			// Touches skip the Max_Width check; FixedUpdate clamps any overshoot.
			if(touch.phase == TouchPhase.Began)
				m_currentWidth += 10f;
		}

		if (PushTimer < 0)
		{
			print ("Output velocity: " + m_currentWidth * m_1overMaxWidth * Max_Velocity);
			print ("Current width: " + m_currentWidth);
			print ("1overMax width: " + m_1overMaxWidth);
			print ("Max Vel width: " + Max_Velocity);
			// Example: a width of 150 with Max_Width 300 and Max_Velocity 20 gives a speed of 10.
			m_backgroundController.SetSpeeds(m_currentWidth * m_1overMaxWidth * Max_Velocity);
			this.enabled = false;

			m_Scoring.enabled = true;
		}
	}

	void OnGUI ()		//Draw the power here for the player to see
	{
		GUI.DrawTexture (new Rect(160,50, m_currentWidth, 68), m_texture);
		GUI.DrawTexture (new Rect(160, 55, Max_Width, 58), PowerBarOverlay);
	}
}
