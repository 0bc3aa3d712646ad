/*
 * Drives scene loading through Host. Each test registers the six scene names, whose order gives
 * build indices 0 (Intro) to 5 (Final), and gives scenes builders that Host runs when they load.
 * Scene objects are then found by name and sent messages or key presses. The tests cover the
 * arrow-key level switcher, the white flash that loads the next scene for each caller, the cave
 * start screen, the intro and the cave trigger that stops the cart. GameObject.Find sees only
 * active objects, so several checks use it to test visibility.
 */
using UnityEngine;
using Xunit;

public class LevelTests : World
{
	/// <summary>
	/// The order matters: the arrow keys are expected to wrap between index 0 and index 5.
	/// </summary>
	static readonly string[] scenes = { "Intro", "Cave", "Labyrinthe", "SalleBlanche", "Terrain", "Final" };

	[Fact]
	public void ArrowsWrapBothWaysDestroySoundsAndLeaveOneSwitch()
	{
		Host.Scenes(scenes);
		foreach (string scene in scenes)
		{
			// Every scene builds its own switch, so the single-match check after the load shows
			// that exactly one switch remains.
			Host.Builder(scene, () => Make<SwitchGestion>("switch").tag = "switch");
		}
		// The test starts on index 5, so the right arrow has to wrap to 0; the Sound-tagged object
		// is kept through loads and is expected to be destroyed by the switch.
		Application.LoadLevel(5);
		Host.Frame();
		GameObject son = new GameObject("son") { tag = "Sound" };
		Object.DontDestroyOnLoad(son);

		Host.Press(KeyCode.RightArrow);
		Host.Frame();
		Host.Frame();
		Assert.True(Application.loadedLevel == 0 && son == null);
		Assert.Single(GameObject.FindGameObjectsWithTag("switch"));

		// From index 0 the left arrow has to wrap back to Final.
		Host.Press(KeyCode.LeftArrow);
		Host.Frame();
		Host.Frame();
		Assert.Equal("Final", Application.loadedLevelName);
	}

	[Fact]
	public void EachCallerFlashesWithItsSoundAndTheEventLoadsItsScene()
	{
		Host.Scenes(scenes);
		foreach (string scene in scenes)
		{
			Host.Builder(scene, () =>
			{
				// The sound prefab holds a hidden child; finding bruit later shows that the
				// spawned copy's child was switched on.
				GameObject sonFlash = Host.Prefab("sonFlash");
				GameObject bruit = Hidden("bruit");
				bruit.transform.parent = sonFlash.transform;
				sonFlash.AddComponent<SonFlashBlanc>().sonsFlash = new[] { bruit };
				ChangeLvl porte = Add<ChangeLvl>("porte");
				porte.nomScene = "Terrain";
				porte.flash = Flash(sonFlash);
				Add<FinalScript>("final");
				Add<gestionnaireCave>("cave");
				Add<GestionnaireSalleBlanche>("salle").matBebe = new Material();
				PoursuiteFin poursuite = Add<PoursuiteFin>("poursuite");
				// The same follower serves as both the chaser and the camera.
				poursuite.perso = poursuite.cam = poursuite.gameObject.AddComponent<MegaPathFollow>();
			});
		}
		Application.LoadLevel("Final");
		Host.Frame();
		GameObject porte = GameObject.Find("porte");
		Animator flash = GameObject.Find("flashBlanc").GetComponent<Animator>();
		// A collider named Player leaves the flash off; the second entry, from a collider named
		// flashBlanc, has it on within 2.1 s.
		porte.SendMessage("OnTriggerEnter", Collider("Player"));
		Assert.False(flash.GetBool("flash"));
		porte.SendMessage("OnTriggerEnter", Collider("flashBlanc"));
		Host.Play(2.1f);
		Assert.True(flash.GetBool("flash") && GameObject.Find("bruit") != null);
		// With no caller, the flash loads the door's nomScene, Terrain.
		Assert.Equal("Terrain", FlashFrom(null));
		Assert.NotNull(GameObject.Find("sonFlash(Clone)"));
		// The spawned sound copy exists after the load and is expected gone seven seconds later.
		Host.Play(7f);
		Assert.Null(GameObject.Find("sonFlash(Clone)"));

		// Each load reruns the builders, so every later call finds freshly built objects: Return
		// leads to Intro, the cave to Labyrinthe, the white room to Terrain and the chase end to
		// Final.
		Host.Press(KeyCode.Return);
		Assert.Equal("Intro", FlashFrom(null));
		Assert.Equal("Labyrinthe", FlashFrom("cave", "FlashBlanc"));
		Assert.Equal("Terrain", FlashFrom("salle", "Flash"));
		Assert.Equal("Final", FlashFrom("poursuite", "FlashBlanc"));
	}

	/// <summary>
	/// Sends the optional message to the named object, lets a frame pass, fires FlashBlanc on the
	/// flash, runs two more frames and returns the name of the scene loaded by then.
	/// </summary>
	static string FlashFrom(string user, string message = null)
	{
		if (user != null)
		{
			GameObject.Find(user).SendMessage(message);
		}
		Host.Frame();
		GameObject.Find("flashBlanc").SendMessage("FlashBlanc");
		Host.Frame();
		Host.Frame();
		return Application.loadedLevelName;
	}

	[Fact]
	public void CaveStartWaitsForEnterInSceneZeroThenItsEventsRunTheCave()
	{
		Host.Scenes(scenes);
		Host.Builder("Cave", BuildCave);
		// The cave is built both in the current scene and in the Cave builder, so the start screen
		// can be checked before any load and again after the flash reloads Cave.
		BuildCave();
		StartButtonCave start = GameObject.Find("start").GetComponent<StartButtonCave>();
		gestionnaireCave cave = start.caveScript;
		Host.Play(1f);
		// Before Enter the character animator is frozen at speed 0, the prompt text is shown and
		// the next level is Cave.
		Assert.True(start.persoAnim.speed == 0f && start.text.activeSelf && cave.prochainLvl == "Cave");

		Host.Press(KeyCode.Return);
		Host.Frame();
		Host.Frame();
		Assert.True(start.persoAnim.speed == 1f && !start.text.activeSelf);

		foreach (string evenement in new[] { "DeclancheLampe", "DeclancheChair", "AnimPerso", "FlashBlanc" })
		{
			cave.gameObject.SendMessage(evenement);
		}
		// The chair's torque is expected to be exactly (1000, 0, 0) after DeclancheChair.
		Assert.True(cave.lampeAnime.GetBool("go") && cave.animCharacter.GetBool("play") && cave.chairRigid.torque == new Vector3(1000f, 0f, 0f));
		GameObject.Find("flashBlanc").SendMessage("FlashBlanc");
		Host.Frame();
		Assert.Equal("Cave", Application.loadedLevelName);
		// The start script rebuilt by the reload must not be paused.
		Assert.False(GameObject.Find("start").GetComponent<StartButtonCave>().pause);
	}

	static void BuildCave()
	{
		Flash(Host.Prefab("sonFlash"));
		gestionnaireCave cave = Make<gestionnaireCave>("cave", c =>
		{
			c.lampeAnime = Anim("lampe");
			c.chairRigid = Add<Rigidbody>("chaise");
			c.animCharacter = Anim("perso");
		});
		Make<StartButtonCave>("start", s =>
		{
			s.caveScript = cave;
			s.caveAnim = Anim("caveAnim");
			s.persoAnim = Anim("persoAnim");
			s.text = Hidden("texte");
		});
	}

	[Fact]
	public void SpaceHidesTheTextStartsTheCameraAndTheMusicAndUReloads()
	{
		Host.Scenes("Intro");
		Host.Builder("Intro", () =>
		{
			GameObject[] musiques = { Hidden("musique1"), Hidden("musique2") };
			Make<SonAmbiance>("sons", s => s.musiques = musiques);
			Make<gestionnaireIntro>("gestion", g =>
			{
				g.texte = new GameObject("texte");
				g.animCam = Anim("camera");
			});
		});
		Application.LoadLevel("Intro");
		Host.Frame();
		GameObject texte = GameObject.Find("texte");
		Host.Press(KeyCode.Space);
		Host.Frame();
		// Space hides the text and plays the camera animator; both hidden musics must now be
		// active to be found.
		Assert.True(!texte.activeSelf && GameObject.Find("camera").GetComponent<Animator>().GetBool("play"));
		Assert.True(GameObject.Find("musique1") != null && GameObject.Find("musique2") != null);
		Host.Press(KeyCode.U);
		Host.Frame();
		// U reloads Intro: the old text is destroyed and the rebuilt one is active.
		Assert.True(texte == null && GameObject.Find("texte").activeSelf);
	}

	[Fact]
	public void CamEnteringLightsTheCaveShowsPapaAndRestartsTheCartFiveSecondsLater()
	{
		MegaShapeLine route = Add<MegaShapeLine>("route");
		// A 1000-unit straight route keeps the cart from reaching the end during the test.
		route.points = new[] { Vector3.zero, new Vector3(0f, 0f, 1000f) };
		MegaPathFollow chariot = Add<MegaPathFollow>("chariot");
		chariot.target = route;
		chariot.alpha = 30f;
		Gestionnaire gestion = chariot.gameObject.AddComponent<Gestionnaire>();
		gestion.objFov = new GameObject("tete");
		gestion.cameras = new GameObject[0];
		lumiereTremblement lumiere = Make<lumiereTremblement>("lumiere", l => l.gameObject.AddComponent<Light>());
		GameObject papa = Hidden("papa1");
		Cave cave = Make<Cave>("cave", c =>
		{
			c.lumiere = new[] { lumiere };
			c.gestion = gestion;
			c.papa1 = papa;
		});
		Host.Frame();
		Light light = lumiere.GetComponent<Light>();
		// A collider named Autre changes nothing; only the one named Cam shows papa and stops the
		// cart.
		cave.gameObject.SendMessage("OnTriggerEnter", Collider("Autre"));
		Assert.True(!papa.activeSelf && light.intensity == 0f);
		cave.gameObject.SendMessage("OnTriggerEnter", Collider("Cam"));
		Host.Frame();
		Assert.True(papa.activeSelf && chariot.alpha < 0.01f);
		// At 4.5 s the cart is still stopped and the trembling light is between 0.7 and 1; by 7.5
		// s its speed is above 0.005 again.
		Host.Play(4.5f);
		Assert.True(chariot.alpha < 0.01f && chariot.speed < 0.001f);
		Assert.InRange(light.intensity, 0.7f, 1f);

		Host.Play(3f);
		Assert.True(chariot.speed > 0.005f);
	}
}
