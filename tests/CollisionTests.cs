/*
 * Drives whole scenes through the stub engine and checks the physics and race rules by their
 * numbers. Each test loads the menu or the race, or starts a race with Launch, then advances time
 * with Engine.Frame or Engine.Run and places objects at the tub with AtTheTub. A frame is 0.02 s,
 * and the expected speeds are built from it: a force F on mass m changes a speed by F / m × 0.02
 * in one frame. Scoring.NumAttatchedPeople is static and is set directly before hits, so each case
 * starts from a known count.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CollisionTests : GameTest
{
	[Fact]
	public void MenuMenHopTheMusicLoopsAndTheMenuFadesIn()
	{
		Engine.Load(0);
		Rigidbody2D man = Find("Menu man").rigidbody2D;
		Frames(10);
		Assert.Equal(0.8f, Drawn("fade in").alpha, 3);
		bool low = false, hopped = false;
		for (int i = 0; i < 1600; i++)
		{
			Vector3 at = man.transform.position;
			float vx = man.velocity.x;
			Engine.Frame();
			if (at.y > -2)
				Assert.Equal(vx + (at.x < -9 ? 2 : at.x > 9 ? -2 : 0), man.velocity.x, 3);
			low |= at.y < -4;
			// A hop counts only once the man has been below -4 and then comes back above -2.
			hopped |= low && at.y > -2;
		}
		Assert.True(hopped);
		Assert.True(Find("Music").audio.isPlaying);
	}

	[Fact]
	public void HazardsAndMedalsComeFromTheRightAtTheSpawnerSpeedAndGoPastTheLeftEdge()
	{
		ParalexBackgroundScript parallax = Launch(12);
		Engine.Run(2.52f);
		GameObject medal = GameObject.FindWithTag("Medal");
		Assert.Null(GameObject.FindWithTag("Hazzard"));
		Assert.InRange(medal.transform.position.y, -2.5f, 1.5f);
		// The medal starts near x = 18 and can have moved at most 0.1 since then.
		Assert.InRange(medal.transform.position.x, 17.9f, 18);
		Engine.Run(0.6f);
		ObjectScrolling hazard = GameObject.FindWithTag("Hazzard").GetComponent<ObjectScrolling>();
		Assert.Equal(-3, hazard.transform.position.y);
		Assert.Equal(parallax.Generator.speed, hazard.speed, 1);
		float speed = hazard.speed;
		parallax.AddVelocity(5);
		parallax.AddDecrement(1);
		Assert.Equal(speed + 5, hazard.speed);
		// The hazard's deceleration starts at 0.5, so AddDecrement(1) gives 1.5.
		Assert.Equal(1.5f, hazard.deceleration);
		// Just inside -18; one more frame carries it past the edge, and it is destroyed.
		hazard.transform.position = new Vector3(-17.99f, -3, 0);
		Engine.Frame();
		Assert.DoesNotContain(hazard.gameObject, Engine.Objects);

		medal = AtTheTub(parallax.Generator.medal);
		Assert.True(medal.audio.isPlaying);
	}

	[Fact]
	public void TheTubJumpsOnlyFromTheGround()
	{
		Launch(12);
		Engine.Run(0.5f);
		Rigidbody2D tub = Tub.rigidbody2D;
		Assert.Equal(-3.5f, tub.transform.position.y, 2);
		Space();
		Assert.Equal("jump", Tub.audio.playing.name);
		Assert.True(Tub.audio.isPlaying);
		Engine.Frame();
		// The jump sets 9 upward, then one 0.02 s step of gravity takes off 0.196, leaving 8.804.
		Assert.Equal(9 - 9.81f * 0.02f, tub.velocity.y, 2);
		float velocity = tub.velocity.y;
		Space();
		Engine.Touch();
		Engine.Frame();
		// In the air neither space nor touch jumps, so only two frames of gravity come off, 0.392
		// in all.
		Assert.Equal(velocity - 2 * 9.81f * 0.02f, tub.velocity.y, 2);
		Engine.Run(3);
		Assert.Equal(-3.5f, tub.transform.position.y, 2);
		// Landing pushes the tub back onto the ground and zeros its downward speed.
		Assert.Equal(0, tub.velocity.y);
	}

	[Fact]
	public void AMedalTouchedAddsFiveToEverySpeedAndGoes()
	{
		ParalexBackgroundScript parallax = Launch(12);
		ScrollingBackground[] layers = parallax.sky.Concat(parallax.foreground).Append(parallax.midground1).ToArray();
		float[] before = layers.Select(l => l.speed).ToArray();
		float generator = parallax.Generator.speed, end = parallax.midground2.speed;
		GameObject medal = AtTheTub(parallax.Generator.medal);
		Assert.DoesNotContain(medal, Engine.Objects);
		// The expected speeds allow for three frames of deceleration after the medal is touched.
		float slowed = 3 * Time.deltaTime;
		for (int i = 0; i < layers.Length; i++)
			Assert.Equal(before[i] + 5 - layers[i].deceleration * slowed, layers[i].speed, 1);
		Assert.Equal(end + 5 - parallax.midground2.deceleration * slowed, parallax.midground2.speed, 1);
		Assert.Equal(generator + 5 - 0.5f * slowed, parallax.Generator.speed, 1);
	}

	[Fact]
	public void AHazardHitExplodesThrowsTheTopManOffAndTheThirdHitFailsToQualify()
	{
		Engine.Load(1);
		Engine.Frame();
		GameObject hazard = Find<Objectgenerator>().hazzard2;
		for (int hit = 3; hit >= 1; hit--)
		{
			Assert.Null(Drawn("Failed to qualify"));
			// Set before each hit, so the check after the hit shows that the hit cleared the count
			// to 0.
			Scoring.NumAttatchedPeople = 2;
			GameObject copy = AtTheTub(hazard);
			Assert.DoesNotContain(copy, Engine.Objects);
			Vector3 at = copy.transform.position;
			Assert.Contains(Engine.Objects, g => g.name.StartsWith("explosion") && g.transform.position.x == at.x && g.transform.position.y == at.y && g.transform.position.z == -2);
			Assert.True(Tub.rigidbody2D.velocity.y > 2);
			Assert.Equal(0, Scoring.NumAttatchedPeople);
			Assert.Null(Find("Man " + hit).transform.parent);
			// Men leave from the highest number down: the first hit throws Man 3, and each hit
			// leaves hit - 1 men on the tub.
			Assert.Equal(hit - 1, Tub.GetComponentsInChildren<ManControl>().Length);
		}
		Engine.Frame();
		Assert.NotNull(Drawn("Failed to qualify"));
		Assert.False(Tub.rigidbody2D.fixedAngle);

		Scoring.NumAttatchedPeople = 1;
		AtTheTub(hazard);
		Assert.Equal(0, Scoring.NumAttatchedPeople);
	}

	[Fact]
	public void JumpersLeaveARandomSideFromTwentySevenAndAHalfSecondsIn()
	{
		Engine.Load(1);
		Find<PushController>().PushTimer = 100;
		Engine.Run(27.4f);
		// The time of loading, since Run has advanced 27.4 s after Load.
		float loaded = Engine.Now - 27.4f;
		GameObject guy = null;
		for (int i = 0; i < 520 && guy == null; i++)
		{
			Engine.Frame();
			guy = Engine.Objects.FirstOrDefault(g => g.name == "Jumping guy");
		}
		Assert.InRange(Engine.Now - loaded, 27.5f, 37.6f);
		float x = guy.transform.position.x;
		Assert.True(x == -14 || x == 2);
		Engine.Frame();
		// A jumper leaving from the right (x = 2) moves left at 6, and one leaving from the left
		// moves right at 6.
		Assert.Equal(x == 2 ? -6 : 6, guy.rigidbody2D.velocity.x, 3);
	}

	[Fact]
	public void AJumperHangsOnUntilAHitFlingsItFree()
	{
		Engine.Load(1);
		Engine.Frame();
		Scoring.NumAttatchedPeople = 0;
		// Placed 2 above the tub's centre at (-3, -3.5), so it reaches the tub and is held one
		// frame later.
		var guy = (GameObject)Object.Instantiate(Find<JumperSpawner>().Jumping_Guy, new Vector3(-3, -1.5f, 0), Quaternion.identity);
		Engine.Frame();
		Assert.Equal(1, Scoring.NumAttatchedPeople);
		Assert.Same(Tub.transform, guy.transform.parent);
		Assert.All(guy.GetComponentsInChildren<Jumper>(), j => Assert.False(j.enabled));
		Assert.Equal(LayerMask.NameToLayer("rgbhnbcdol2d"), guy.layer);
		// Three hinges while held, the two in the prefab plus one more; the hit takes that one
		// away, leaving 2.
		Assert.Equal(3, guy.GetComponentsInChildren<HingeJoint2D>().Length);
		Assert.Contains("Holding!", Log.ToString());
		Vector3 held = guy.transform.position;
		Engine.Run(1);
		Assert.Equal(held.y, guy.transform.position.y, 3);

		AtTheTub(Find<Objectgenerator>().hazzard1);
		Assert.Null(guy.transform.parent);
		Assert.Equal(2, guy.GetComponentsInChildren<HingeJoint2D>().Length);
		Engine.Frame();
		Assert.InRange(guy.rigidbody2D.velocity.y, 14, 15);
		float y = guy.transform.position.y, tub = Tub.transform.position.y;
		Engine.Run(1);
		// With an upward speed of about 15, one second of gravity gives y + 15 - 9.81 / 2, about y
		// + 10.1.
		Assert.Equal(y + 15 - 9.81f / 2, guy.transform.position.y, 0);
		Assert.True(Tub.transform.position.y < tub + 1);
		Engine.Run(4);
		Assert.DoesNotContain(guy, Engine.Objects);
	}

	[Fact]
	public void AThrownManFliesIsDraggedLeftLandsAndGoes()
	{
		Engine.Load(1);
		Engine.Frame();
		Rigidbody2D man = Find("Man 3").rigidbody2D;
		SpriteRenderer arm = Find("Man 3 arm").GetComponent<SpriteRenderer>();
		// A low throw can meet the end wall behind the tub; this test follows a free flight.
		Object.Destroy(Find("End"));
		AtTheTub(Find<Objectgenerator>().hazzard1);
		float thrown = Engine.Now;
		Assert.Null(man.transform.parent);
		Assert.Equal(0.6f, man.mass);
		Assert.Equal(0.2f, arm.rigidbody2D.mass);
		// The throw's upward force lies between 20 and 290 on a mass of 0.6 over one 0.02 s frame.
		Assert.InRange(man.velocity.y, 20 / 0.6f * 0.02f, 290 / 0.6f * 0.02f);
		// A force of -150 plus a drag of -2 in the same frame gives -152 / 0.6 × 0.02 = -5.067.
		Assert.Equal((-150 - 2) / 0.6f * 0.02f, man.velocity.x, 3);
		float vx = man.velocity.x;
		Engine.Frame();
		Assert.Equal(vx - 2 / 0.6f * 0.02f, man.velocity.x, 3);
		Engine.Run(0.5f);
		Assert.Equal(2, man.GetComponent<SpriteRenderer>().sortingOrder);
		Assert.Equal(2, arm.sortingOrder);

		for (int i = 0; i < 200 && !Log.ToString().Contains("Ground"); i++)
		{
			vx = man.velocity.x;
			Engine.Frame();
		}
		Engine.Frame();
		// After landing, the drag exceeds 75, far above the 2 used in flight.
		Assert.True(man.velocity.x < vx - 75 / 0.6f * 0.02f);
		man.GetComponent<ManControl>().SetGlobalSpeed(2);
		vx = man.velocity.x;
		Engine.Frame();
		// With a global speed of 2 the drag is 16, so -16 / 0.6 × 0.02 = -0.533 per frame.
		Assert.Equal(vx - 16 / 0.6f * 0.02f, man.velocity.x, 3);
		Engine.Run(thrown + 4.9f - Engine.Now);
		Assert.Contains(man.gameObject, Engine.Objects);
		Engine.Run(0.2f);
		// The man is gone between 4.9 and 5.1 s after the throw.
		Assert.DoesNotContain(man.gameObject, Engine.Objects);
	}

	[Fact]
	public void TheTubHittingTheEndWallStopsEverything()
	{
		ParalexBackgroundScript parallax = Launch(12);
		Tub.rigidbody2D.velocity = new Vector2(-20, 0);
		Engine.Run(0.2f);
		Assert.Contains("END", Log.ToString());
		Assert.False(parallax.midground1.enabled || parallax.midground2.enabled || parallax.sky[1].enabled || parallax.foreground[0].enabled);
		Assert.False(parallax.Generator.enabled || parallax.bathControler.enabled);
		// The wall at x = -9.5 stops the tub at -9.5 + 0.5 + 1 = -8.
		Assert.Equal(-8, Tub.transform.position.x, 2);
	}
}
