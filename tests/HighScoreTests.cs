/*
 * Checks the high-score scene, scene 2. The table it draws is built from a shipped table, or from
 * a saved XML file when one exists, plus the last run taken from Scoring's static fields, and it
 * is written back to that file. Further tests check the result column after a played race, typed
 * name entry and the two buttons.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class HighScoreTests : GameTest
{
	/// <summary>
	/// This file sits in the temporary data folder that the base class creates for each test and
	/// deletes afterwards, so every test starts without a saved table.
	/// </summary>
	static string Saved { get { return Path.Combine(Application.persistentDataPath, "highscores.xml"); } }

	/// <summary>
	/// Returns the text of every Row draw in draw order, so index 0 is the header and the records
	/// start at index 1.
	/// </summary>
	static string[] Rows()
	{
		return GUI.Drawn.Where(d => d.kind == "Row").Select(d => d.text).ToArray();
	}

	[Fact]
	public void TheLastRunJoinsTheShippedTableInTimeOrderAndIsSaved()
	{
		// The last run is read from Scoring's static fields, so they are set before the scene
		// loads.
		Scoring.RunTime = 30;
		Scoring.Distance = 200;
		Engine.Load(2);
		Engine.Frame();
		string[] rows = Rows();
		Assert.Equal(6, rows.Length);
		Assert.Equal("Name | Distance | Time | Result", rows[0]);
		Assert.Equal("Marlow | 310 | 24.5 | FIN", rows[1]);
		// A time of 30 ranks just behind Marlow's 24.5. The rider name is not fixed, so any of the
		// three is accepted.
		Assert.Matches(@"^(Pip|Rowan|Tamsin) \| 200 \| 30 \| ", rows[2]);
		Assert.Equal(5, XDocument.Load(Saved).Root.Elements("record").Count());
	}

	[Fact]
	public void ASavedTableIsReadInsteadAndKeepsTheNineBestByTimeThenLongerDistance()
	{
		float[] times = { 1, 2, 3, 4, 5, 5, 6, 7, 8 };
		new XElement("records", times.Select((t, i) => new XElement("record",
			new XElement("name", "R" + i), new XElement("distance", 10 * i), new XElement("time", t), new XElement("finishstate", "FIN")))).Save(Saved);
		// A time of 9 is slower than all nine saved times, so this run is the tenth and is dropped
		// from both the table and the file.
		Scoring.RunTime = 9;
		Scoring.Distance = 999;
		Engine.Load(2);
		Engine.Frame();
		string[] rows = Rows();
		// R4 and R5 tie at time 5, and R5 ranks first because its distance of 50 beats R4's 40.
		Assert.Equal(new[] { "R0", "R1", "R2", "R3", "R5", "R4", "R6", "R7", "R8" }, rows.Skip(1).Select(r => r.Split(" | ")[0]));
		Assert.Equal(9, XDocument.Load(Saved).Root.Elements("record").Count());
	}

	[Theory]
	[InlineData(0, "DNF")]
	[InlineData(3, "DNQ")]
	[InlineData(0, "FIN")]
	public void TheTableRecordsHowTheRunEnded(int hits, string result)
	{
		// With no presses the run does not finish (DNF), and 400 presses give full power. Three
		// hazard hits at full power give DNQ.
		Launch(result == "DNF" ? 0 : 400);
		for (int i = 0; i < hits; i++)
			AtTheTub(Find<Objectgenerator>().hazzard1);
		for (int i = 0; i < 2000 && Engine.Scene == 1; i++)
			Dodge();
		Engine.Frame();
		// The row is picked by its time column, and its last column must be the result.
		Assert.EndsWith(" | " + Scoring.RunTime + " | " + result, Rows().Single(r => r.Contains(" | " + Scoring.RunTime + " | ")));
	}

	[Fact]
	public void TypedLettersBuildANameThatEnterLogs()
	{
		Engine.Load(2);
		// The first backspace hits an empty name, "Ab" then loses its "b", and " c" follows, so
		// enter logs "A c".
		Engine.Type("\bAb\b c\n");
		Engine.Frame();
		Assert.Contains("User entered his name: A c", Log.ToString());
	}

	[Fact]
	public void MainMenuLoadsTheMenuAtOnceAndBackFadesFirst()
	{
		Engine.Load(2);
		// Main Menu changes the scene within the click's frame. Back logs LOADING and only loads
		// the menu between 1.3 and 1.4 seconds later.
		Click(230, 415);
		Assert.Equal(0, Engine.Scene);
		Engine.Load(2);
		Click(200, 535);
		Assert.Contains("LOADING", Log.ToString());
		Engine.Run(1.3f);
		Assert.Equal(2, Engine.Scene);
		Engine.Run(0.1f);
		Assert.Equal(0, Engine.Scene);
	}
}
