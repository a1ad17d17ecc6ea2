/*
 * Builds three random "first surname" names from the lines of the FirstNames and Surnames text
 * resources, and lets callers clear them one at a time from the front.
 */
using UnityEngine;


	public class NameLoader  
	{

		private Rect windowRect = new Rect(50, Screen.height - 75, Screen.width - 100, 50);
        public string[] m_FirstNameString;
        public string[] m_SurnameString;

		string TempFirst;
		string TempSur;



		public string [] Guy = new string[3];
		

		// Use this for initialization
		public NameLoader () 
		{

            m_FirstNameString = Load("FirstNames");
            m_SurnameString = Load("Surnames");
            for (int i = 0; i < 3; ++i)
            {
                // Integer Range excludes the length, so every index is valid.
                int ranInt = UnityEngine.Random.Range(0, m_FirstNameString.Length);
                TempFirst = m_FirstNameString[ranInt];

                ranInt = UnityEngine.Random.Range(0, m_SurnameString.Length);
                TempSur = m_SurnameString[ranInt];

                Guy[i] = TempFirst + " " + TempSur;
            }
		
		}

		public string[] Names {get {return Guy;}}

	   
		void Update () 
		{
           
		} 
		


		public void RemoveName() //Removing string in slot 1, then moving to next string in the string array
		{
            int check = CheckName();
            // 4 marks that no names are left, so calls made after all three slots are empty do
            // nothing.
            if (check == 4)
                return;
		 	// Example: with Guy holding "", "A B" and "C D", slot 1 is emptied.
		 	Guy[check] = "";
		}

        int CheckName()
        {
            for (int i = 0; i < 3; ++i)
            {
                if (Guy[i] != "")
                {
                    
                    return i;
                }
            }
            return 4;
        }


        string[] Load(string fileName)
        {
            // Each line of the resource becomes one candidate name.
            TextAsset asset = (TextAsset)Resources.Load(fileName, typeof(UnityEngine.TextAsset));
            return asset.text.Split('\n');
        }

	}
