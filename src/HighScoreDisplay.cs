using UnityEngine;
using System.Collections.Generic;
using System.Xml;

/// <summary>
/// Loads saved scores, or a bundled default when no saved file exists, adds the last run under a
/// random name, sorts, keeps nine, saves, and draws the table.
/// </summary>
public class HighScoreDisplay : MonoBehaviour {
	public GUIStyle HighScoreStyle;
	
	//Variables to store screen height and width
	private float m_Height;
	private float m_Width;

	//highscore record - store all items of a highscore
	private struct highscore
	{
		public string name;
		public float distance;
		public float time;
		public string finishstate;
	}

	//store all high scores in a list for sorting
	private List<highscore> m_HighScores = new List<highscore>();

	/// <summary>
	/// Hides the inherited Object.name member.
	/// </summary>
	private string name = "";

	// Use this for initialization
	void Start () 
	{
		//store the screen resolutions
		Resolution[] resolutions = Screen.resolutions;

		//store the active camera
		Camera theCamera = Camera.main;

		//works out the height and width of the screen - store in variables
		m_Height = 2f * theCamera.orthographicSize;
		m_Width = m_Height * theCamera.aspect;

		//debugging
		Debug.Log("Height: " + m_Height.ToString());
		Debug.Log("Width: " + m_Width.ToString());

		//store the resolution
		m_Height = resolutions[0].height;
		// Replaces the camera-based values with the first listed resolution; neither value is read
		// anywhere else.
		m_Width = resolutions[0].width;

		print(Application.persistentDataPath);

		XmlReader reader;
		//if there is no saved initial highscores then
		if (!System.IO.File.Exists (Application.persistentDataPath + "/highscores.xml")) 
		{
			//load the default highscores
			TextAsset textAsset = (TextAsset)Resources.Load("highscores", typeof(TextAsset));
			
			// The default table comes from a TextAsset named "highscores" under Resources.
			reader = XmlReader.Create(new System.IO.StringReader(textAsset.text));
		}
		//otherwise load the scores from xml
		else
		{
			//load the file on the desk via evts storage
			reader = XmlReader.Create(Application.persistentDataPath + "/highscores.xml");
		}

		string currentElement = string.Empty;
		// One struct is reused for every record, so a record missing a field keeps the value from
		// the previous record.
		highscore loadscores = new highscore();

		while (reader.Read())
		{
			switch (reader.NodeType)
			{
			case XmlNodeType.Element:
				{
					//set the element
					currentElement = reader.Name;
					break;
				}
			case XmlNodeType.Text:
				{
					switch (currentElement)
					{
					case "name": loadscores.name = reader.Value; break;
					case "distance": loadscores.distance = (float)System.Convert.ToDouble(reader.Value); break;
					case "time": loadscores.time  = (float)System.Convert.ToDouble(reader.Value); break;
					case "finishstate": loadscores.finishstate = reader.Value; break;
					}
					break;
				}
			case XmlNodeType.EndElement:
				{
					//if record element then
					if (reader.Name == "record")
					{
						//add the highscore to the list
						m_HighScores.Add(loadscores);
					}
					break;
				}
			}
		}

		//close the reader
		reader.Close();

		//load the info into a temp
		string[] Names = {"Pip", "Rowan", "Tamsin"};
		highscore tempScores = new highscore();

		//set the temp info
		tempScores.name = Names[Random.Range(0, Names.Length)];
		// Static values from Scoring; they carry over from the play scene.
		tempScores.time = Scoring.RunTime;
		tempScores.distance = Scoring.Distance;
		tempScores.finishstate = Scoring.Result.ToString ();

		//add the new highscore
		m_HighScores.Add (tempScores);

		//sort the list with new highscore
		SortHighScores ();

		//save highscore
		SaveHighscores ();
	}

	//used for detecting input
	void Update()
	{
		//begin detection 
		foreach (char c in Input.inputString)
		{
			//if the input char is a BACKSPACE 
			if (c == "\b"[0])
			{
				// A backspace on an empty name is ignored.
				if (name.Length != 0)
				{
					//erase the last char
					name = name.Substring(0, name.Length - 1);
				}
			}
			else
			{
				//output the current message for indication
				print (name);

				//detect enter
				if (c == "\n"[0] || c == "\r"[0]) 
				{
					//inform the user
					print("User entered his name: " + name);
				}
				else
				{
					//add the char to the name store
					name += c.ToString();
				}
			}
		}	
	}

	void OnGUI()
	{
		//setup the string output for the scores list
		string list = "High Scores\n\n";

		//foreach score list then
		foreach (highscore hs in m_HighScores)
		{
			// This string is built every frame but never drawn.
			list +=  hs.name + " | " + hs.distance.ToString() + " | " + hs.time.ToString() + " | " + hs.finishstate + "\n";
		}

		//draw banner for titles
		GUI.Box(new Rect(50, 50, Screen.width - 100, Screen.height - 100), string.Empty);
		// The GUILayout rows start 50 pixels down, inside the box.
		GUILayout.Space(50); 

		//calculate the gui label widths for alignment
		float totalWidth = Screen.width - 150;
		float nameWidth = totalWidth * 0.15f;
		float distWidth = totalWidth * 0.15f;
		float timeWidth = totalWidth * 0.15f;
		float dnfWidth = totalWidth * 0.1f;

		//titles
		//layout the horizontal Controls
		GUILayout.BeginHorizontal();
		//indent
		GUILayout.Space(75); 
		//draw the elements for the titles
		GUILayout.Label("Name", HighScoreStyle, GUILayout.Width(nameWidth));
		GUILayout.Label("Distance", HighScoreStyle, GUILayout.Width(distWidth));
		GUILayout.Label("Time", HighScoreStyle, GUILayout.Width(timeWidth));
		GUILayout.Label("Result", HighScoreStyle, GUILayout.Width(dnfWidth));
		//end horizontal elements
		GUILayout.EndHorizontal();


		//for each item in the list
		foreach (highscore hs in m_HighScores)
		{
			//layout the horizontal Controls
			GUILayout.BeginHorizontal(HighScoreStyle);
			//indent
			GUILayout.Space(75); 
			//draw the elements 
			GUILayout.Label(hs.name, HighScoreStyle, GUILayout.Width(nameWidth));
			GUILayout.Label(hs.distance.ToString(), HighScoreStyle, GUILayout.Width(distWidth));
			GUILayout.Label(hs.time.ToString(), HighScoreStyle, GUILayout.Width(timeWidth));
			GUILayout.Label(hs.finishstate, HighScoreStyle, GUILayout.Width(dnfWidth));
			//end horizontal elements
			GUILayout.EndHorizontal();
		}
	}

	//sorting 
	void SortHighScores()
	{
		//sort the highscore list with a function
		m_HighScores.Sort ((highscore s1, highscore s2) => { return !s1.time.Equals(s2.time) ? s1.time.CompareTo(s2.time) :  s2.distance.CompareTo(s1.distance);});

		//restrict the size of the highscores
		if (m_HighScores.Count > 9)
		{
			// Keeps at most nine entries, so a new run that ranks tenth is dropped before the
			// save.
			m_HighScores.RemoveRange(9, m_HighScores.Count - 9);
		}
	}

	//saves the file out to the highscore file.
	void SaveHighscores()
	{
		//reopen the xml file
		XmlTextWriter writer = new XmlTextWriter(Application.persistentDataPath + "/highscores.xml", null);
		writer.Formatting = Formatting.Indented;
		writer.Indentation = 4;
		
		//start the xml record element
		writer.WriteStartElement("records");
		
		//for each item insert
		foreach (highscore hs in m_HighScores)
		{
			writer.WriteStartElement("record");
			writer.WriteElementString("name", hs.name);
			writer.WriteElementString("distance", hs.distance.ToString());
			writer.WriteElementString("time", hs.time.ToString());
			writer.WriteElementString("finishstate", hs.finishstate);
			writer.WriteEndElement();
		}

		//end the record element
		writer.WriteEndElement();

		//close the file
		writer.Close();
	}
}
