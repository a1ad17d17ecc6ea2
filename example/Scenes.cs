/*
 * Builds each scene in code as plain objects carrying components, sprites, clips and textures, in
 * place of what a scene file would hold. All and Names share indices: entry n of All builds the
 * scene that Program prints under Names[n], and the SceneNumber values given to FadeToScene point
 * into the same order. Make places each object in world coordinates before any parenting. Over
 * turns GUI pixels into such coordinates for the camera that MainCamera sets up. The small helpers
 * each add one component and return it so calls can be chained, and Race wires the race objects to
 * one another through their fields.
 */
using UnityEngine;

/// <summary>
/// The host's part, not the game's: the four scenes built in code, with the values Unity's scene
/// files would set. Art is a blank placeholder with a name.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Order is the scene number: 0 menu, 1 race, 2 high scores, 3 credits; reordering it breaks
	/// every SceneNumber below and the Names lookup.
	/// </summary>
	public static readonly System.Action[] All = { Menu, Race, HighScores, Credits };
	public static readonly string[] Names = { "menu", "race", "high scores", "credits" };

	static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", Transform parent = null)
	{
		var g = new GameObject(name) { tag = tag };
		g.transform.position = new Vector3(x, y, 0);
		// Parent is set after position, and setting a parent keeps the world position, so x and y
		// stay world values even under a parent: Base at (-3, -4.2) under the tub at (-3, -3.5)
		// ends with a local offset of (0, -0.7).
		g.transform.parent = parent;
		return g;
	}

	/// <summary>An object placed so that its FadeToScene's button is centred on this GUI point.</summary>
	static GameObject Over(string name, float guiX, float guiY)
	{
		// Inverts Camera.WorldToScreenPoint for a camera at x = y = 0 with orthographicSize 5 and
		// aspect 16/9, whose view spans ±8.89 by ±5; GUI y grows downward, hence 1 - guiY. The
		// screen centre maps to (0, 0) and guiY 0 maps to y = 5.
		return Make(name, (guiX / Screen.width * 2 - 1) * 5 * 16 / 9f, (1 - guiY / Screen.height * 2) * 5);
	}

	static GameObject MainCamera()
	{
		GameObject g = Make("Main Camera", tag: "MainCamera");
		// Only x and y enter the screen mapping; Over relies on the camera staying at x = y = 0.
		g.transform.position = new Vector3(0, 0, -10);
		Camera camera = g.AddComponent<Camera>();
		camera.orthographicSize = 5;
		// Must match the 16 / 9 in Over, or buttons and the objects placed behind them drift
		// apart.
		camera.aspect = 16 / 9f;
		return g;
	}

	static SpriteRenderer Art(GameObject g, string sprite)
	{
		SpriteRenderer r = g.AddComponent<SpriteRenderer>();
		r.sprite = new Sprite(sprite);
		return r;
	}

	static Collider2D Box(GameObject g, float width, float height, bool trigger)
	{
		Collider2D box = g.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	static AudioSource Sound(GameObject g, string clip, float length)
	{
		AudioSource audio = g.AddComponent<AudioSource>();
		audio.clip = new AudioClip(clip, length);
		return audio;
	}

	static GameObject Fade(GameObject g, int scene)
	{
		FadeToScene fade = g.AddComponent<FadeToScene>();
		fade.SceneNumber = scene;
		fade.fadeScreen = new Texture2D("fade");
		return g;
	}

	static void Menu()
	{
		MainCamera();
		// Fade returns the object itself, so the button script lands on the same object as its
		// FadeToScene.
		Fade(Over("Play", 250, 150), 1).AddComponent<MenuButtons>();
		Fade(Over("Scores", 900, 500), 2).AddComponent<ScoresButton>();
		Fade(Over("Quit", 175, 505), 10).AddComponent<QuitButton>();
		Art(Fade(Make("Credits", 7, 3), 3), "credits");
		foreach (float x in new[] { -4f, 4f })
		{
			GameObject man = Make("Menu man", x, 0);
			man.AddComponent<MenuManBounce>();
			man.AddComponent<Rigidbody2D>();
			Art(man, "menu man");
		}
		Sound(Make("Music"), "menu music", 30).gameObject.AddComponent<PlayMusic>();
		Make("Fade").AddComponent<FadeFromBlack>().fadeScreen = new Texture2D("fade in");
	}

	static void Race()
	{
		MainCamera().AddComponent<CameraScript>();
		PushController bar = Make("Power bar", tag: "PowerBarTag").AddComponent<PushController>();
		bar.enabled = false;
		bar.Max_Width = 400;
		bar.Max_Velocity = 20;
		bar.m_texture = new Texture2D("power bar");
		bar.PowerBarOverlay = new Texture2D("power bar overlay");
		Make("Countdown", tag: "TapCountdown").AddComponent<Animator>().enabled = false;
		GameObject arrow = Make("Arrow", tag: "ArrowTag");
		arrow.AddComponent<Animator>().enabled = false;
		Art(arrow, "arrow").enabled = false;

		GameObject ground = Make("Ground", 0, -5, "Ground");
		ground.layer = LayerMask.NameToLayer("Ground2D");
		// A solid box with no Rigidbody2D is ground that bodies are pushed out of; this one is 2
		// high at y = -5, so its top is at y = -4.
		Box(ground, 60, 2, false);

		var explosions = new GameObject[4];
		// Prefabs are templates outside the scene's object list, copied into the scene later by
		// Instantiate.
		for (int i = 0; i < 4; i++)
			Art(explosions[i] = Engine.Prefab("explosion" + (i + 1)), "explosion" + (i + 1));

		// With a solid box 1 high, a tub centred at y = -3.5 rests exactly on the ground's top at
		// -4.
		GameObject tub = Make("Bathtub", -3, -3.5f, "Player");
		tub.layer = LayerMask.NameToLayer("Bath");
		Rigidbody2D tubBody = tub.AddComponent<Rigidbody2D>();
		tubBody.mass = 2;
		Box(tub, 2, 1, false);
		// A larger trigger box beside the solid one, so overlaps with it send trigger messages
		// rather than collisions.
		Box(tub, 2.4f, 2.4f, true);
		Art(tub, "bathtub");
		tub.AddComponent<AudioSource>();
		BathtubController controller = tub.AddComponent<BathtubController>();
		controller.audioClips = new[] { new AudioClip("jump", 0.5f), new AudioClip("splash", 0.5f) };
		controller.explosion01 = explosions[0];
		controller.explosion02 = explosions[1];
		controller.explosion03 = explosions[2];
		controller.explosion04 = explosions[3];
		controller.Bathtub_Base = Make("Base", -3, -4.2f, parent: tub.transform).transform;
		for (int i = 0; i < 3; i++)
		{
			float x = -3.6f + 0.6f * i;
			// Men at x = -3.6, -3.0 and -2.4 are children of the tub; physics does not move bodies
			// that have a parent, so they ride along until unparented.
			GameObject man = Make("Man " + (i + 1), x, -2.7f, parent: tub.transform);
			controller.Bathtub_Men[i] = man.AddComponent<ManControl>();
			controller.Bathtub_Men[i].Force = new Vector2(-150, 250);
			man.AddComponent<Rigidbody2D>();
			Art(man, "man");
			man.AddComponent<LimbControl>();
			Box(man, 0.5f, 0.6f, false);
			man.AddComponent<HingeJoint2D>().connectedBody = tubBody;
			GameObject arm = Make("Man " + (i + 1) + " arm", x + 0.2f, -2.6f, parent: man.transform);
			arm.AddComponent<Rigidbody2D>();
			Art(arm, "arm");
			arm.AddComponent<LimbControl>();
		}

		EndRunUI results = Make("Results").AddComponent<EndRunUI>();
		results.mUIBackground = new Texture2D("results background");
		Scoring scoring = Make("Scoring", tag: "Scoring").AddComponent<Scoring>();
		results.m_scoring = scoring;
		controller.EndUI = results;

		ParalexBackgroundScript parallax = Make("Parallax", tag: "ParalexBackground").AddComponent<ParalexBackgroundScript>();
		parallax.bathControler = controller;
		for (int i = 0; i < 2; i++)
		{
			// Two copies of each looping layer, 18 units apart at x = 0 and x = 18.
			parallax.sky[i] = Layer("sky" + (i + 1), 18 * i, 3, "sky", results);
			parallax.foreground[i] = Layer("foreground" + (i + 1), 18 * i, -4.5f, "foreground", results);
		}
		parallax.midground1 = scoring.ScrlingBckggrnd = Layer("midground1", 0, 0, "midground", results);
		// Built by hand rather than with Layer because it carries ScrollingBackgroundEnd, with an
		// end sprite and a wrap count; it sits 18 to the right of midground1.
		GameObject end = Make("midground2", 18, 0);
		Art(end, "midground");
		ScrollingBackgroundEnd midground2 = parallax.midground2 = end.AddComponent<ScrollingBackgroundEnd>();
		midground2.Option1 = new Sprite("midground 1");
		midground2.Option2 = new Sprite("midground 2");
		midground2.Option3 = new Sprite("midground 3");
		midground2.Option4 = new Sprite("midground 4");
		midground2.EndSprite = new Sprite("finish line");
		// Ten wraps, not three: a race of three ends before a second hazard can arrive, and the
		// third hit (DNQ) could never happen.
		midground2.iterations = 10;
		midground2.parallaxControler = parallax;
		midground2.EndUI = results;

		Objectgenerator spawner = parallax.Generator = Make("Spawner").AddComponent<Objectgenerator>();
		// Hazards are trigger prefabs of size 1, while the medal is a solid 0.8 box with its own
		// sound.
		spawner.hazzard1 = Scroller("hazzard1", "Hazzard", 1, true);
		spawner.hazzard2 = Scroller("hazzard2", "Hazzard", 1, true);
		spawner.hazzard3 = Scroller("hazzard3", "Hazzard", 1, true);
		spawner.hazzard4 = Scroller("hazzard4", "Hazzard", 1, true);
		spawner.medal = Scroller("medal", "Medal", 0.8f, false);
		Sound(spawner.medal, "medal", 1);

		GeneratorScript generator = parallax.ElectricGenerator = Make("Generator", -8, -2).AddComponent<GeneratorScript>();
		generator.player = tub;
		generator.explosion01 = explosions[0];
		generator.explosion02 = explosions[1];
		generator.explosion03 = explosions[2];
		generator.explosion04 = explosions[3];

		JumperSpawner jumpers = Make("Jumpers").AddComponent<JumperSpawner>();
		jumpers.jumpForce = 300;
		// The two points jumpers leave from, 16 units apart at y = 4.
		jumpers.Left_position = Make("Left", -14, 4).transform;
		jumpers.Right_position = Make("Right", 2, 4).transform;
		jumpers.Jumping_Guy = Engine.Prefab("Jumping guy");
		Jumper guy = JumperPart(jumpers.Jumping_Guy, null);
		GameObject leg = Engine.Prefab("Jumping guy leg");
		// Position is set before parent, so the leg keeps world (0, -0.8), which is 0.8 below the
		// prefab root at the origin.
		leg.transform.position = new Vector3(0, -0.8f, 0);
		leg.transform.parent = jumpers.Jumping_Guy.transform;
		JumperPart(leg, guy);

		// A bodiless solid wall 1 wide at x = -9.5; it stops the 2-wide tub with its centre at
		// -9.5 + 0.5 + 1 = -8.
		Box(Make("End", -9.5f, -2), 1, 4, false).gameObject.AddComponent<EndHit>().ParallaxScript = parallax;

		GameObject voices = Make("Voices");
		voices.AddComponent<AudioSource>();
		voices.AddComponent<SpeakingSounds>().Sounds = new[] { new AudioClip("voice1", 2), new AudioClip("voice2", 2), new AudioClip("voice3", 2) };
		Sound(Make("Music"), "race music", 60).gameObject.AddComponent<PlayMusic>();
		Make("Fade").AddComponent<FadeFromBlack>().fadeScreen = new Texture2D("fade in");
		Make("Fade out").AddComponent<FadeToBlack>().fadeScreen = new Texture2D("fade out");
	}

	static ScrollingBackground Layer(string name, float x, float y, string art, EndRunUI results)
	{
		GameObject g = Make(name, x, y);
		Art(g, art);
		ScrollingBackground layer = g.AddComponent<ScrollingBackground>();
		// Sprite options are named after the art with " 1" to " 4" appended.
		layer.Option1 = new Sprite(art + " 1");
		layer.Option2 = new Sprite(art + " 2");
		layer.Option3 = new Sprite(art + " 3");
		layer.Option4 = new Sprite(art + " 4");
		layer.EndUI = results;
		return layer;
	}

	static GameObject Scroller(string name, string tag, float size, bool trigger)
	{
		GameObject g = Engine.Prefab(name);
		g.tag = tag;
		g.AddComponent<ObjectScrolling>();
		Art(g, name);
		// A square box of the given size, solid or trigger as asked.
		Box(g, size, size, trigger);
		return g;
	}

	/// <summary>A part of the jumper prefab; the root's SelfRagdol is itself.</summary>
	static Jumper JumperPart(GameObject g, Jumper root)
	{
		Jumper part = g.AddComponent<Jumper>();
		// A null root marks the root itself, whose SelfRagdol points back at itself; every other
		// part points at the root.
		part.SelfRagdol = root ?? part;
		g.AddComponent<Rigidbody2D>().mass = 1;
		Box(g, 0.6f, 1, true);
		Art(g, "jumper");
		// The root must be built first so its Rigidbody2D exists when a part's hinge connects to
		// it; the root's own hinge has no connected body.
		g.AddComponent<HingeJoint2D>().connectedBody = root == null ? null : root.rigidbody2D;
		return part;
	}

	static void HighScores()
	{
		MainCamera();
		Make("Scores").AddComponent<HighScoreDisplay>();
		Make("Main menu").AddComponent<MenuButton>();
		// Back fades to scene 0, the menu.
		Fade(Over("Back", 200, 535), 0).AddComponent<ClickBack>();
	}

	static void Credits()
	{
		MainCamera();
		GameObject credits = Make("Credits");
		credits.AddComponent<CreditsButton>();
		Art(credits, "credits");
	}
}
