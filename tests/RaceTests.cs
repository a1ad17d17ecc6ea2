/*
 * Plays the race, scene 1, through the base class's frame helpers. It covers the intro timings,
 * the power bar whose width sets the launch speed, the parallax layers and generator fed by that
 * speed, the end tile, scoring, the result screen, voices, the fade and copies of the jumper
 * prefab. Timings are checked by running just short of a moment and then just past it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	[Fact]
	public void IntroShowsTheCountdownAtThreeSecondsAndHandsOverControlAtSix()
	{
		Engine.Load(1);
		Animator countdown = Find("Countdown").GetComponent<Animator>();
		GameObject arrow = Find("Arrow");
		// The countdown starts between 2.96 and 3.02 seconds, and control passes between 5.92 and
		// 6.02 seconds.
		Engine.Run(2.96f);
		Assert.False(countdown.enabled);
		Engine.Run(0.06f);
		Assert.True(countdown.enabled);
		Engine.Run(2.9f);
		Assert.False(Find<PushController>().enabled);
		Engine.Run(0.1f);
		Assert.True(Find<PushController>().enabled);
		Assert.True(arrow.GetComponent<Animator>().enabled);
		Assert.True(arrow.GetComponent<SpriteRenderer>().enabled);
		Assert.False(Find<CameraScript>().enabled);
		Assert.Single(Log.ToString().Split('\n'), l => l == "TAP!");
	}

	[Fact]
	public void PowerBarGrowsTenAPressAndLaunchesAtItsShareOfMaxVelocityFiveSecondsLater()
	{
		Engine.Load(1);
		PushController bar = Find<PushController>();
		Until(() => bar.enabled);
		Space();
		Engine.Touch();
		Engine.Frame();
		// The press lifts the resting width of 4 to 14. The touch frame then scales it by 0.998
		// and adds 10, giving 23.972.
		Assert.Equal(new Rect(160, 50, 14 * 0.998f + 10, 68), Drawn("power bar").rect);
		// The count starts at 2 for the two frames already run since control passed.
		int frames = 2;
		float width = 0;
		for (; bar.enabled && frames < 500; frames++)
		{
			width = Drawn("power bar").rect.width;
			Engine.Frame();
		}
		Assert.InRange(frames * Time.deltaTime, 4.98f, 5.06f);
		Assert.True(width < 24 && width > 4);
		// The launch speed is the last drawn width times 0.998, divided by 400, times 20, so a
		// full bar of 400 maps to 20.
		Assert.Equal(width * 0.998f / 400 * 20, Find<ParalexBackgroundScript>().midground1.speed, 3);
		Assert.True(Find<Scoring>().enabled);
	}

	[Fact]
	public void PowerBarIsHeldUnderMaxWidthAndDecaysTowardFour()
	{
		Engine.Load(1);
		PushController bar = Find<PushController>();
		Until(() => bar.enabled);
		Frames(10);
		// With no presses, the width settles at 4 within ten frames.
		Assert.Equal(4, Drawn("power bar").rect.width);
		for (int i = 0; i < 60; i++)
		{
			Space();
			Assert.True(Drawn("power bar").rect.width <= 410);
		}
		Engine.Frame();
		float width = Drawn("power bar").rect.width;
		// Sixty presses hold the width near 400, and each frame without a press scales it by
		// 0.998.
		Assert.InRange(width, 399, 400);
		Engine.Frame();
		Assert.Equal(width * 0.998f, Drawn("power bar").rect.width, 2);
	}

	[Fact]
	public void LaunchScrollsEveryLayerAndSetsOffTheElectricGenerator()
	{
		ParalexBackgroundScript parallax = Launch(12);
		float speed = parallax.midground1.speed;
		Assert.InRange(speed, 2, 5);
		Assert.Equal(speed, parallax.midground2.speed);
		// The sky moves at half the midground speed, the foreground at double it, and the
		// generator matches the midground.
		Assert.All(parallax.sky, s => Assert.Equal(speed / 2, s.speed));
		Assert.All(parallax.foreground, s => Assert.Equal(speed * 2, s.speed));
		Assert.Equal(speed, parallax.Generator.speed);
		Assert.True(parallax.Generator.enabled && parallax.bathControler.enabled);
		Assert.Equal(-6, Find("Bathtub").transform.position.x);
		GameObject[] explosions = Engine.Objects.Where(g => g.name.StartsWith("explosion")).ToArray();
		// Ten explosions are scattered in a box at x from -13 to -3, y from -7 to 3 and z of -2,
		// and the Generator object is gone.
		Assert.Equal(10, explosions.Length);
		Assert.All(explosions, e => Assert.True(e.transform.position.x >= -13 && e.transform.position.x <= -3 && e.transform.position.y >= -7 && e.transform.position.y <= 3 && e.transform.position.z == -2));
		Assert.Null(Engine.Objects.FirstOrDefault(g => g.name == "Generator"));
		Assert.Equal(20, Launch(400).foreground[0].speed);
	}

	[Fact]
	public void LayersWrapWithARandomTileAndSlowDownUntilTheRunDoesNotFinish()
	{
		ParalexBackgroundScript parallax = Launch(400);
		ScrollingBackground sky = parallax.sky[0];
		float speed = sky.speed, x = sky.transform.position.x;
		Engine.Frame();
		// One 0.02-second frame lowers the speed by 0.004, which is a deceleration of 0.2 per
		// second.
		Assert.Equal(speed - 0.2f * 0.02f, sky.speed, 4);
		for (int i = 0; i < 500 && sky.transform.position.x <= x; i++)
		{
			x = sky.transform.position.x;
			Engine.Frame();
		}
		// A wrap moves the tile on by one frame's travel and then 36 units to the right.
		Assert.Equal(x - sky.speed * 0.02f + 36, sky.transform.position.x, 1);
		Assert.Contains(sky.GetComponent<SpriteRenderer>().sprite.name, new[] { "sky 1", "sky 2", "sky 3", "sky 4" });
		Assert.Null(Drawn("Didn't finish"));

		// A launch with no presses does not finish, and the result shows on the next frame.
		Launch(0);
		Engine.Frame();
		Assert.NotNull(Drawn("Didn't finish"));
	}

	[Fact]
	public void TheEndTileFinishesTheRunAndStopsEveryLayer()
	{
		ParalexBackgroundScript parallax = Launch(400);
		for (int i = 0; i < 1500 && Drawn("Finished") == null; i++)
			Dodge();
		Assert.NotNull(Drawn("Finished"));
		Assert.Equal("finish line", parallax.midground2.GetComponent<SpriteRenderer>().sprite.name);
		// The end tile sets the midground to decelerate at 10.2 and the generator at 10.5, and
		// three seconds later every layer, the generator and the bath controller are stopped.
		Assert.Equal(10.2f, parallax.midground1.deceleration, 3);
		Assert.Equal(10.5f, parallax.Generator.deceleration, 3);
		Engine.Run(3);
		Assert.False(parallax.midground1.enabled || parallax.midground2.enabled || parallax.sky[0].enabled || parallax.foreground[1].enabled);
		Assert.False(parallax.Generator.enabled || parallax.bathControler.enabled);
	}

	[Fact]
	public void ScoringCountsFromLaunchAndFreezesWhenTheResultShows()
	{
		ParalexBackgroundScript parallax = Launch(12);
		float speed = parallax.midground1.speed;
		Engine.Run(1);
		Assert.Equal(1, Scoring.RunTime, 2);
		// One second at a deceleration of 0.2 covers speed × 1 − ½ × 0.2 × 1², which is speed −
		// 0.1.
		Assert.Equal(speed - 0.1f, Scoring.Distance, 2);
		Until(() => Drawn("Didn't finish") != null);
		float time = Scoring.RunTime, distance = Scoring.Distance;
		Engine.Run(1);
		// Once the result shows, the time and distance stay frozen.
		Assert.Equal(time, Scoring.RunTime);
		Assert.Equal(distance, Scoring.Distance);
	}

	[Fact]
	public void ResultScreenShowsTheRunThenLoadsTheHighScoresSixSecondsLater()
	{
		Launch(0);
		Engine.Frame();
		Assert.Equal("\nTime: " + Scoring.RunTime + "\nDistance: " + Scoring.Distance + "\nNo. of people still attached: 0", GUI.Drawn.Last(d => d.kind == "Label").text);
		// The high scores load between 5.8 and 6.1 seconds after the result.
		Engine.Run(5.8f);
		Assert.Equal(1, Engine.Scene);
		Engine.Run(0.3f);
		Assert.Equal(2, Engine.Scene);
	}

	[Fact]
	public void VoicesSpeakAfterEightSecondsWheneverNoneIsPlaying()
	{
		Engine.Load(1);
		AudioSource voices = Find("Voices").audio;
		// A voice starts between 7.9 and 8.1 seconds, has ended within 2 seconds more, and another
		// is playing 6.2 seconds after that.
		Engine.Run(7.9f);
		Assert.False(voices.isPlaying);
		Engine.Run(0.2f);
		Assert.True(voices.isPlaying);
		Assert.StartsWith("voice", voices.playing.name);
		Engine.Run(2);
		Assert.False(voices.isPlaying);
		Engine.Run(6.2f);
		Assert.True(voices.isPlaying);
	}

	[Fact]
	public void FadeToBlackDarkensOnlyOnceAsked()
	{
		Engine.Load(1);
		Engine.Frame();
		Assert.Null(Drawn("fade out"));
		Find<FadeToBlack>().FadeOut();
		Frames(10);
		// Ten frames reach an alpha of 0.03, which is 0.003 a frame.
		Assert.Equal(0.03f, Drawn("fade out").alpha, 4);
	}

	[Fact]
	public void ACopyOfThePrefabPointsAtItsOwnParts()
	{
		Engine.Load(1);
		GameObject prefab = Find<JumperSpawner>().Jumping_Guy;
		var copy = (GameObject)Object.Instantiate(prefab, new Vector3(5, 5, 0), Quaternion.identity);
		Jumper[] parts = copy.GetComponentsInChildren<Jumper>();
		Assert.Equal(2, parts.Length);
		// Each part of the copy points at the copy's first Jumper, and the hinge joins the copy's
		// own body. The child sits at y 4.2 when the copy stands at y 5.
		Assert.All(parts, p => Assert.Same(parts[0], p.SelfRagdol));
		Assert.Same(copy.rigidbody2D, parts[1].GetComponent<HingeJoint2D>().connectedBody);
		Assert.Equal(4.2f, parts[1].transform.position.y, 4);
		// The prefab keeps its own references and is not among the live objects.
		Assert.Same(prefab.GetComponent<Jumper>(), prefab.GetComponentsInChildren<Jumper>()[1].SelfRagdol);
		Assert.DoesNotContain(prefab, Engine.Objects);
	}
}
