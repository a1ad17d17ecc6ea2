/*
 * End-of-run screen. It disables itself in Start and waits for another component, such as
 * BathtubController.Hit, to set RunResult and enable it. Enabling picks the title from RunResult,
 * publishes the result to Scoring and stops scoring. While enabled, each frame rebuilds the stats
 * text and counts down m_Timer before loading scene 2.
 */
using UnityEngine;

public class EndRunUI : MonoBehaviour 
{
    

    public GUIStyle TittleStyle = new GUIStyle();
    public GUIStyle TextStyle = new GUIStyle();


    string m_MsgText;

    public enum EndResult
    {
        DNF,
        DNQ,
        FIN
    }
    public EndResult RunResult;



	public Scoring m_scoring;
	public Texture mUIBackground;
	public float m_Timer = 6.0f;
	string m_infoString = "gggg";



	// Use this for initialization
	void Start () 
	{
		this.enabled = false;
        RunResult = EndResult.DNQ;
	}

    void OnEnable()
    {
        switch (RunResult)
        {
        case EndResult.DNQ:
            m_MsgText = "Failed to qualify";
            break;
        case EndResult.DNF:
            m_MsgText = "Didn't finish";
            break;
        case EndResult.FIN:
            m_MsgText = "Finished";
            break;
        }
        // The high-score table reads the result from Scoring.
        Scoring.Result = RunResult;

        m_scoring.enabled = false;
    }

    // Update is called once per frame
    void Update () 
	{
		m_infoString = "\nTime: " + Scoring.RunTime +
			"\nDistance: " + Scoring.Distance +
                "\nNo. of people still attached: " + Scoring.NumAttatchedPeople;
		// The check comes before the decrement, so the load fires on the first frame after about
		// six seconds of being enabled.
		if( m_Timer <= 0)
		{
			Application.LoadLevel(2);
		}
		m_Timer -= Time.deltaTime;
	}

	void OnGUI()
	{
        //Drawing background texture
        GUI.DrawTexture(new Rect(320, 10, 640, 700), mUIBackground);

        GUI.Label(new Rect(320, 40, 640, 100), m_MsgText, TittleStyle);
        GUI.Label(new Rect(320, 140, 640, 600), m_infoString, TextStyle);
	}
}
