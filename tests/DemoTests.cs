/*
 * Xunit tests that build small scenes in code, drive them with key presses, clicks and played
 * time, and check the demo scripts by what they leave in the stub state. Each test adds objects,
 * sets public fields as a scene would, steps Host.Frame or Host.Play, then asserts on positions,
 * forces, flags and scales. Clones are found by name plus "(Clone)", and a destroyed object is
 * checked by comparing it with null.
 */
using ShatterToolkit;
using UnityEngine;
using Xunit;

public class DemoTests : World
{
	[Fact]
	public void ProbeThrustsBlowsUpOverItsDamageThresholdAndRespawns()
	{
		GameObject prefab = Host.Prefab("Probe");
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<ProbeController>();
		Add<PKFxFX>("fx").transform.parent = prefab.transform;
		ThrusterStart spawner = Add<ThrusterStart>("spawner");
		spawner.probe = prefab;
		spawner.transform.position = new Vector3(0f, 5f, 0f);
		LookAtProbe look = Add<LookAtProbe>("camera");
		look.gameObject.AddComponent<Camera>();
		look.transform.position = new Vector3(10f, 5f, 0f);
		Host.Press(KeyCode.Space);
		Host.Press(KeyCode.LeftArrow);
		Host.Frame();
		GameObject probe = GameObject.Find("Probe(Clone)");
		PKFxFX effet = probe.GetComponentInChildren<PKFxFX>();
		effet.StartEffect();
		Rigidbody corps = probe.GetComponent<Rigidbody>();
		Host.Frame();
		// With Space and the left arrow held, the stub Rigidbody sums an upward force of 50 and a
		// torque of 10 about Z; nothing simulates them, so the probe stays where it spawned.
		Assert.True(corps.force == new Vector3(0f, 50f, 0f) && corps.torque == new Vector3(0f, 0f, 10f));
		// The camera at (10, 5, 0) faces the probe at (0, 5, 0): (-10, 0, 0) normalized is (-1, 0,
		// 0).
		Assert.True(Vector3.Distance(look.transform.forward, new Vector3(-1f, 0f, 0f)) < 1E-4f);

		// The assert inside the loop shows the probe survives the hits at 4 and 5; the one after
		// the loop shows the third hit destroys it and stops its effect.
		foreach (float vitesse in new[] { 4f, 5f, 5f })
		{
			Assert.True(probe != null);
			probe.SendMessage("OnCollisionEnter", new Collision { relativeVelocity = new Vector3(0f, vitesse, 0f) });
			Host.Frame();
		}
		Assert.True(probe == null && !effet.running);
		Assert.Equal(new Vector3(0f, 5f, 0f), GameObject.Find("BlastFX(Clone)").transform.position);
		// 2.1 s is past the respawn delay, and the new probe's spawner points back at the same
		// ThrusterStart.
		Host.Play(2.1f);
		Assert.Same(spawner, GameObject.Find("Probe(Clone)").GetComponent<ProbeController>().spawner);
	}

	[Fact]
	public void ClickFlashesWhereTheRayHitsWithin500()
	{
		GameObject camera = new GameObject("camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<RayMouseClick>().tex = new Texture();
		SphereCollider cible = Add<SphereCollider>("cible");
		cible.radius = 5f;
		cible.transform.position = new Vector3(0f, 0f, 100f);
		Host.Click(new Vector2(640f, 360f));
		Host.Frame();
		// The click sends a ray along +Z that meets the radius-5 sphere centred at z 100 on its
		// near side: 100 - 5 = 95.
		Assert.Equal(new Vector3(0f, 0f, 95f), GameObject.Find("BlastFX(Clone)").transform.position);
		Object.Destroy(GameObject.Find("BlastFX(Clone)"));
		// Now the near side lies 595 away, beyond the 500 reach, so no flash appears.
		cible.transform.position = new Vector3(0f, 0f, 600f);
		Host.Click(new Vector2(640f, 360f));
		Host.Frame();
		Assert.Null(GameObject.Find("BlastFX(Clone)"));
	}

	[Fact]
	public void DemoMoversOrbitSlideSpinFlickerAndExpire()
	{
		RotateAround orbite = Add<RotateAround>("orbite");
		orbite.center = new GameObject("centre").transform;
		orbite.tex = new Texture();
		orbite.speed = 90f;
		orbite.transform.position = new Vector3(10f, 0f, 0f);
		LighningMove glisse = Add<LighningMove>("glisse");
		glisse.tex = new Texture();
		glisse.movableObject = new GameObject("spot");
		AutoRotate tourne = Add<AutoRotate>("tourne");
		LightAnim anim = Add<LightAnim>("anim");
		anim.l = anim.gameObject.AddComponent<Light>();
		Suicide suicide = Add<Suicide>("suicide");
		suicide.life = 0.9f;
		Host.Press(KeyCode.LeftArrow);
		Host.Press(KeyCode.UpArrow);
		Host.Play(1f);
		// A quarter turn, at 90 degrees per second for one second, takes (10, 0, 0) around the
		// centre at the origin to (0, 0, -10).
		Assert.True(Vector3.Distance(orbite.transform.position, new Vector3(0f, 0f, -10f)) < 0.01f);
		// Left and up together move the spot 10 units along the diagonal: 10 / √2 ≈ 7.071 on each
		// axis.
		Assert.True(Vector3.Distance(glisse.movableObject.transform.position, new Vector3(-7.071f, 7.071f, 0f)) < 0.01f);
		Assert.Equal(25f, tourne.transform.eulerAngles.y, 2);
		Assert.InRange(anim.l.intensity, 0.1f, 0.67f);
		// A life of 0.9 s ends within the second played, and the destroyed script compares equal
		// to null.
		Assert.True(suicide == null);
	}

	[Fact]
	public void EffectRestartsOnTheButtonAndOnItsLoop()
	{
		EffectButton bouton = Add<EffectButton>("bouton");
		bouton.Fx = bouton.gameObject.AddComponent<PKFxFX>();
		PKFxFX boucle = Add<PKFxFX>("boucle");
		boucle.gameObject.AddComponent<TriggerEffect>();
		Host.Click(new Vector2(50f, 25f));
		Host.Play(1.2f);
		// The looping effect has not restarted by 1.2 s but has by 1.4 s.
		Assert.True(bouton.Fx.running && !boucle.running);
		Host.Play(0.2f);
		Assert.True(boucle.running);
	}

	[Fact]
	public void ShardsShrinkAndHideUnlessSparedOrTheRollFails()
	{
		DestroyMorceaux casse = Add<DestroyMorceaux>("casse");
		casse.pourcentDeleted = 100f;
		Collider morceau = Collider("morceau"), choc = Collider("choc"), joueur = Collider("joueur", "Player"), solide = Collider("solide", "Undrestroyable");
		foreach (Collider c in new[] { morceau, joueur, solide })
		{
			casse.gameObject.SendMessage("OnTriggerEnter", c);
		}
		casse.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = choc });
		Host.Frame();
		// With pourcentDeleted at 100, the plain shard is already shrinking after one frame, while
		// the Player and Undrestroyable ones are checked below as spared.
		Assert.InRange(morceau.transform.localScale.x, 0.1f, 0.99f);
		casse.pourcentDeleted = 0f;
		Collider chanceux = Collider("chanceux");
		casse.gameObject.SendMessage("OnTriggerEnter", chanceux);
		Host.Play(3f);
		Assert.False(morceau.gameObject.activeSelf || choc.gameObject.activeSelf);
		foreach (Collider c in new[] { joueur, solide, chanceux })
		{
			Assert.True(c.gameObject.activeSelf && c.transform.localScale.x == 1f);
		}
	}

	[Fact]
	public void PointInTriangleBothFormsRejectDegenerateAndWrongNormal()
	{
		Vector3 a = Vector3.zero, b = new Vector3(4f, 0f, 0f), c = new Vector3(0f, 4f, 0f), ligne = new Vector3(8f, 0f, 0f);
		Vector3 dedans = new Vector3(1f, 1f, 0f), dehors = new Vector3(3f, 3f, 0f), normale = Vector3.forward, envers = -normale, surLigne = Vector3.right;
		Assert.True(Tools.IsPointInsideTriangle(ref dedans, ref a, ref b, ref c) && Tools.IsPointInsideTriangle(ref dedans, ref a, ref b, ref c, ref normale));
		Assert.False(Tools.IsPointInsideTriangle(ref dehors, ref a, ref b, ref c) || Tools.IsPointInsideTriangle(ref dehors, ref a, ref b, ref c, ref normale) || Tools.IsPointInsideTriangle(ref dedans, ref a, ref b, ref c, ref envers));
		// a, b and ligne all lie on the X axis, so the triangle has no area and even a point on
		// that line counts as outside.
		Assert.False(Tools.IsPointInsideTriangle(ref surLigne, ref a, ref b, ref ligne) || Tools.IsPointInsideTriangle(ref surLigne, ref a, ref b, ref ligne, ref normale));
		Assert.Equal(b, new Edge(new Point { position = a }, new Point { position = b }).line);
	}
}
