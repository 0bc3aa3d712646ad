/*
 * Runs the labyrinth scene scripts against the shared test world. The scene pieces are a labyrinth
 * manager with its rooms, animators, particle systems, camera rig and two straight routes, plus
 * the camera rigs, the baby target and follower, the trigger-driven characters and the chase
 * scripts. Each test builds its objects with Make, Add, Anim and Hidden, advances time with
 * Host.Frame and Host.Play, and fires scene events by SendMessage. It then checks animator bools,
 * material floats, transforms and enabled flags at chosen moments. Play steps add up within a
 * test, so every check refers to the total time of all earlier steps.
 */
using UnityEngine;
using Xunit;

public class LabyTests : World
{
	/// <summary>
	/// Builds a two-point line on its own object; the second labyrinth path starts at (0,0,10),
	/// which the SecondPath test reads back as the manager's position.
	/// </summary>
	static MegaShapeLine Route(Vector3 from, Vector3 to)
	{
		MegaShapeLine route = Add<MegaShapeLine>("route");
		route.points = new[] { from, to };
		return route;
	}

	static GestionnaireLaby Laby()
	{
		// Every reference the manager reads is filled in while its object is still inactive, so
		// none of them is null when it starts.
		return Make<GestionnaireLaby>("laby", l =>
		{
			l.salleBlanche = new GameObject("salleBlanche");
			l.salleAnim = Anim("salle");
			l.gestionaireAnim = Anim("gestion");
			l.bebeAnim = Anim("bebeAnim");
			l.camLab = Add<CameraLabyrinthe>("rig");
			l.cam = new GameObject("cam");
			l.bebeMat = new Material();
			l.bebe = new GameObject("bebe");
			l.mat = new Material();
			l.fumeeSalle = Add<ParticleSystem>("fumee");
			l.rocksSalle = Add<ParticleSystem>("rocks");
			l.bulleProtec = Hidden("bulle");
			// The bubble starts five units off so that, once it is parented to the camera, a local
			// x under 0.01 shows it was pulled in.
			l.bulleProtec.transform.position = new Vector3(5f, 0f, 0f);
			l.vieuxFin = Hidden("vieuxFin");
			l.paths = new[] { Route(Vector3.zero, Vector3.forward), Route(new Vector3(0f, 0f, 10f), new Vector3(10f, 0f, 10f)) };
			// The follower on the manager starts on the first path; after SecondPath the manager
			// is expected to stand at the second path's first point.
			l.gameObject.AddComponent<MegaPathFollow>().target = l.paths[0];
		});
	}

	[Fact]
	public void LabyrinthTimelineRunsFromTheBabyToTheRoom()
	{
		GestionnaireLaby laby = Laby();
		// The fracture is set to 0.7 before the first frame so the check below can tell that
		// start-up resets it to 0.
		laby.mat.SetFloat("_fracture", 0.7f);
		Host.Frame();
		Assert.True(laby.mat.GetFloat("_fracture") == 0f && laby.bebeMat.GetFloat("_alpha") == 1f && !laby.fumeeSalle.enableEmission);
		// At 9.9 s the baby animation has not started; at 13.3 s the baby and room animators play;
		// at 15.4 s the smoke is on and the fracture is partway; at 21.4 s the fracture is near 1,
		// the baby is fading and the smoke is off.
		Host.Play(9.9f);
		Assert.False(laby.bebeAnim.GetBool("play"));
		Host.Play(3.4f);
		Assert.True(laby.bebeAnim.GetBool("play") && laby.salleAnim.GetBool("play"));
		// Assert.Same needs the bubble to be a direct child of the camera transform, not only
		// close to it.
		Assert.Same(laby.cam.transform, laby.bulleProtec.transform.parent);
		Host.Play(2.1f);
		Assert.True(laby.fumeeSalle.enableEmission);
		Assert.InRange(laby.mat.GetFloat("_fracture"), 0.01f, 0.5f);
		Host.Play(6f);
		Assert.True(laby.mat.GetFloat("_fracture") > 0.95f && laby.bebeMat.GetFloat("_alpha") < 0.5f && !laby.fumeeSalle.enableEmission);
		Assert.True(laby.gestionaireAnim.GetBool("play") && laby.bulleProtec.transform.localPosition.x < 0.01f);
	}

	[Fact]
	public void LabyrinthEventsLockTheCameraThenFreeItOnTheSecondPath()
	{
		GestionnaireLaby laby = Laby();
		Host.Frame();
		// SecondPath is expected to move the manager, set play2 and free both the rig's position
		// and its rotation.
		laby.gameObject.SendMessage("SecondPath");
		Assert.True(laby.transform.position == new Vector3(0f, 0f, 10f) && laby.gestionaireAnim.GetBool("play2") && laby.camLab.freePos && laby.camLab.freeRot);

		// After the extra 30 degrees and the two fixing events, ten seconds are expected to bring
		// the camera within a degree of yaw 120 and within a unit of the manager, with both free
		// flags cleared.
		laby.gameObject.SendMessage("AddRotCam", 30f);
		laby.gameObject.SendMessage("RotCamFixe", 2f);
		laby.gameObject.SendMessage("PosCamFixe", 2f);
		Host.Play(10f);
		Assert.True(Quaternion.Angle(laby.cam.transform.rotation, Quaternion.Euler(0f, 120f, 0f)) <= 1f);
		Assert.True(Vector3.Distance(laby.cam.transform.position, laby.transform.position) <= 1f);
		Assert.False(laby.camLab.freePos || laby.camLab.freeRot);

		// vieuxFin was created hidden, so its being active here shows FinLaby turned it on.
		laby.gameObject.SendMessage("DeletePieceBlanche");
		laby.gameObject.SendMessage("FinLaby");
		Assert.True(!laby.salleBlanche.activeSelf && laby.vieuxFin.activeSelf);
	}

	[Fact]
	public void CameraRigsEaseOntoTheirTargetUnlessFree()
	{
		// The rig keeps a 90 degree offset and a fixed rotation, so after the target turns to yaw
		// 45 the rig should settle at 135 while the terrain camera matches the target's own
		// rotation.
		GameObject cible = new GameObject("cible");
		CameraLabyrinthe rig = Make<CameraLabyrinthe>("rig", r =>
		{
			r.objCam = cible;
			r.freeRot = false;
			r.addRot = 90f;
		});
		CameraTerrain terrain = Make<CameraTerrain>("terrain", t => t.objCam = cible);
		// A rig made without an objCam is expected to switch itself off.
		Assert.False(Make<CameraLabyrinthe>("sansCible").enabled);
		Host.Frame();
		cible.transform.position = new Vector3(10f, 0f, 0f);
		cible.transform.eulerAngles = new Vector3(0f, 45f, 0f);
		Host.Play(20f);
		Assert.True(Vector3.Distance(rig.transform.position, cible.transform.position) < 0.5f);
		Assert.True(Quaternion.Angle(rig.transform.rotation, Quaternion.Euler(0f, 135f, 0f)) < 1f);
		Assert.True(Quaternion.Angle(terrain.transform.rotation, cible.transform.rotation) < 1f);

		// With freePos set, the rig must stay beyond x = 9 for two seconds while the terrain
		// camera follows the target back to the origin.
		rig.freePos = true;
		cible.transform.position = Vector3.zero;
		Host.Play(2f);
		Assert.True(rig.transform.position.x > 9f && terrain.transform.position.x < 1f);
	}

	[Fact]
	public void BabyFadesDimsFollowsItsTargetAndItsBubbleSwaps()
	{
		TargetBebe cible = Make<TargetBebe>("cible", b =>
		{
			b.matBebe = new Material();
			b.bebe = new GameObject("bebe");
			b.anim = Anim("bebeAnim");
			b.lightBebe = Add<Light>("lumiere");
			b.alphaBebe = 0.5f;
			b.lightBebePower = 1f;
			b.play = true;
		});
		// dimPower is private, so it is set by reflection, as a scene would.
		Serialized(cible, "dimPower", true);
		bebeFollow bebe = Add<bebeFollow>("suiveur");
		bebe.target = cible.gameObject;
		bebe.acceleration = 1f;
		bebe.play = true;
		// A second Animator on the target itself; the check at 10.2 s expects it to play as well
		// as the baby's own anim.
		cible.gameObject.AddComponent<Animator>();
		cible.transform.position = new Vector3(0f, 0f, 10f);
		cible.transform.eulerAngles = new Vector3(0f, 30f, 0f);
		// At 9.2 s the alpha equals alphaBebe, the baby is scaled to 1.5 and the light is still at
		// its full power of 1; one second later the light is at half, 0.5.
		Host.Play(9.2f);
		Assert.True(cible.matBebe.GetFloat("_alpha") == 0.5f && cible.bebe.transform.localScale.x == 1.5f && cible.anim.GetBool("play"));
		Assert.Equal(1f, cible.lightBebe.intensity);
		Host.Play(1f);
		Assert.Equal(0.5f, cible.lightBebe.intensity);
		Assert.True(cible.GetComponent<Animator>().GetBool("play") && Vector3.Distance(bebe.transform.position, cible.transform.position) < 0.1f);
		// Precision 2 means the follower's yaw must match the target's 30 degrees to two decimal
		// places.
		Assert.Equal(30f, bebe.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void CharactersPlayWhileThePlayerPassesThenLeave()
	{
		// The player is told apart by its Player tag.
		Collider joueur = Collider("joueur", "Player");
		vieux1 v1 = Make<vieux1>("v1", v => { v.anim = Anim("a1"); v.wait = 1f; });
		vieux2 v2 = Make<vieux2>("v2", v => { v.anim = Anim("a2"); v.wait = 1f; v.vieux = Hidden("vieux"); });
		arches arche = Make<arches>("arche", a => a.anim = Anim("a3"));
		animationSalleBlanche salle = Make<animationSalleBlanche>("salle", s => s.gameObject.AddComponent<Animator>());
		GameObject[] triggers = { v1.gameObject, v2.gameObject, arche.gameObject };
		// On entry the arch plays at once, while each old man waits its one second before playing.
		foreach (GameObject g in triggers)
		{
			g.SendMessage("OnTriggerEnter", joueur);
		}
		Assert.True(arche.anim.GetBool("play") && !v1.anim.GetBool("play"));
		// At 1.1 s both old men play; at 2.1 s both have stopped.
		Host.Play(1.1f);
		Assert.True(v1.anim.GetBool("play") && v2.anim.GetBool("play"));
		Host.Play(1f);
		Assert.False(v1.anim.GetBool("play") || v2.anim.GetBool("play"));

		// On exit the first old man's object is deactivated and the arch stops; 3.1 s later the
		// second script is expected destroyed, which Unity's == null reports, and its hidden vieux
		// shown.
		foreach (GameObject g in triggers)
		{
			g.SendMessage("OnTriggerExit", joueur);
		}
		Assert.False(v1.gameObject.activeSelf || arche.anim.GetBool("play"));
		Host.Play(3.1f);
		Assert.True(v2.vieux.activeSelf && v2 == null);

		// B starts the white room animation, which is expected to be off again after 4.1 s.
		Host.Press(KeyCode.B);
		Host.Frame();
		Assert.True(salle.anim.GetBool("play"));
		Host.Play(4.1f);
		Assert.False(salle.anim.GetBool("play"));
	}

	[Fact]
	public void ChasersKeepTheirGapUntilTheAttackEndsThenTheLightFades()
	{
		// The camera sits at alpha 20, so the first chaser should sit at 20 + 5 = 25 and the final
		// chaser at 20 - 3 = 17.
		MegaPathFollow cam = Add<MegaPathFollow>("cam");
		cam.alpha = 20f;
		Poursuite poursuite = Make<Poursuite>("poursuite", p =>
		{
			p.cam = cam;
			p.perso = Add<MegaPathFollow>("perso");
			p.addAlpha = 5f;
		});
		Flash(null);
		lightSpots spot = Make<lightSpots>("spot", s =>
		{
			s.gameObject.AddComponent<LightShafts>();
			s.parts = new GameObject[0];
		});
		PoursuiteFin fin = Make<PoursuiteFin>("fin", p =>
		{
			p.cam = cam;
			p.perso = Add<MegaPathFollow>("perso2");
			p.addAlpha = -3f;
			p.animPerso = Anim("animFin");
			p.bulleScript = Make<Bulle>("bulle", b =>
			{
				b.bulle1 = Hidden("bulle1");
				b.bulle1.AddComponent<MeshRenderer>();
				b.bulle2 = new GameObject("bulle2");
			});
			p.light = Add<LightShafts>("rayons");
			p.lightspot = spot;
		});
		Host.Frame();
		Assert.True(poursuite.perso.alpha == 25f && fin.perso.alpha == 17f);

		// The five events go in the story's order, and after them all three play bools are
		// expected set.
		foreach (string evenement in new[] { "DebutFin", "Attaque", "FinAttaque", "Eclater", "FinLight" })
		{
			fin.gameObject.SendMessage(evenement);
		}
		Assert.True(fin.animPerso.GetBool("play1") && fin.animPerso.GetBool("play2") && fin.animPerso.GetBool("play3"));
		// The camera jumps to 50, yet 0.6 s later the final chaser still stays at 17, so the gap
		// is no longer kept once the attack has ended.
		cam.alpha = 50f;
		Host.Play(0.6f);
		Assert.True(fin.perso.alpha == 17f && fin.bulleScript.bulle2.activeSelf && !fin.bulleScript.bulle1.activeSelf && spot.enabled);
		// By 2.1 s the spot is disabled and the shaft brightness has faded to about 0.95.
		Host.Play(1.5f);
		Assert.False(spot.enabled);
		Assert.InRange(fin.light.m_Brightness, 0.94f, 0.96f);
	}
}
