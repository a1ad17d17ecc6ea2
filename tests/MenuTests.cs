/*
 * Clicks the main menu's buttons at their screen coordinates. Play, Scores and Quit each act only
 * once a fade of about 1.3 to 1.4 seconds has run, while Back in the credits scene returns within
 * the click's frame.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayFadesOutThenLoadsTheRace()
	{
		Engine.Load(0);
		Click(250, 150);
		Assert.Contains("Loading Game...", Log.ToString());
		// After 66 more frames the fade alpha is 0.99 and the scene is still the menu, and the
		// next frame loads the race.
		Frames(66);
		Assert.Equal(0, Engine.Scene);
		Assert.Equal(0.99f, Drawn("fade").alpha, 3);
		Engine.Frame();
		Assert.Equal(1, Engine.Scene);
	}

	[Fact]
	public void ScoresFadesOutThenLoadsTheHighScores()
	{
		Engine.Load(0);
		Click(900, 500);
		Engine.Run(1.3f);
		Assert.Equal(0, Engine.Scene);
		Engine.Run(0.1f);
		Assert.Equal(2, Engine.Scene);
	}

	[Fact]
	public void QuitFadesOutThenQuits()
	{
		Engine.Load(0);
		Click(175, 505);
		Engine.Run(1.3f);
		Assert.False(Engine.Quitting);
		Engine.Run(0.1f);
		Assert.True(Engine.Quitting);
		Assert.Equal(0, Engine.Scene);
	}

	[Fact]
	public void CreditsOpensFromItsOwnButtonAndGoesBackAtOnce()
	{
		Engine.Load(0);
		Click(1144, 144);
		Engine.Run(1.4f);
		Assert.Equal(3, Engine.Scene);
		Click(200, 535);
		Assert.Equal(0, Engine.Scene);
	}
}
