/*
 * Checks the light scripts and the render setup scripts. lightSpots is tested for a shaft that
 * brightens as the player comes near and fades after exit. spotDistance is tested for a light set
 * by a projectile it fires. A further test covers components that set the camera depth mode, copy
 * lightmaps, set the sorting order, track visibility and keep an object across a load.
 */
using UnityEngine;
using Xunit;

public class LightTests : World
{
	[Fact]
	public void LightShaftRisesWithThePlayersNearnessFadesAfterExitAndNeedsLightShafts()
	{
		GameObject part = Hidden("part");
		ParticleSystem particules = part.AddComponent<ParticleSystem>();
		lightSpots spot = Make<lightSpots>("spot", s =>
		{
			s.gameObject.AddComponent<LightShafts>();
			s.parts = new[] { part };
		});
		// A spot without a LightShafts component is expected to destroy itself within the first
		// second.
		lightSpots sans = Make<lightSpots>("sans", s => s.parts = new GameObject[0]);
		LightShafts rayons = spot.GetComponent<LightShafts>();
		Host.Play(1f);
		Assert.True(sans == null);
		// Before the player comes, the shaft is dark and disabled and its particle object is
		// active but not emitting.
		Assert.True(rayons.m_Brightness == 0f && !rayons.enabled && part.activeSelf && !particules.enableEmission);

		Collider joueur = Collider("joueur", "Player");
		// The player enters at x = 10, then stands at x = 5; five seconds later the brightness is
		// expected between 0.45 and 0.5.
		joueur.transform.position = new Vector3(10f, 0f, 0f);
		spot.gameObject.SendMessage("OnTriggerEnter", joueur);
		joueur.transform.position = new Vector3(5f, 0f, 0f);
		Host.Play(5f);
		Assert.True(rayons.enabled && particules.enableEmission);
		Assert.InRange(rayons.m_Brightness, 0.45f, 0.5f);

		joueur.transform.position = new Vector3(20f, 0f, 0f);
		// The player leaves to x = 20, and three seconds later the shaft and the particles are
		// off.
		spot.gameObject.SendMessage("OnTriggerExit", joueur);
		Host.Play(3f);
		Assert.True(!rayons.enabled && rayons.m_Brightness <= 0f && !particules.enableEmission);
	}

	[Fact]
	public void SpotLightSitsBeforeTheNewestHitNarrowElseFarAndWide()
	{
		GameObject test = Host.Prefab("test");
		test.AddComponent<Rigidbody>();
		test.AddComponent<collisionDist>();
		spotLight lumiere = Make<spotLight>("lumiere", s => s.lightSpot = s.gameObject.AddComponent<Light>());
		spotDistance spot = Make<spotDistance>("spot", s =>
		{
			s.testCollision = test;
			s.lightObj = new GameObject("lightObj");
			s.distanceMax = 20f;
			s.recul = 2f;
			s.smoothLight = 5f;
			Serialized(s, "lightSpot", lumiere);
		});
		Host.Play(2f);
		GameObject tir = GameObject.Find("test(Clone)");
		// The spawned copy is pushed with a z force of 5000; with no hit yet, the light sits at
		// distanceMax 20 with a wide 130 degree angle.
		Assert.True(tir.GetComponent<Rigidbody>().force.z == 5000f && lumiere.SpotAngle == 130f);
		Assert.Equal(20f, spot.lightObj.transform.localPosition.z, 1);

		// A hit at z = 12 puts the light at 12 - recul 2 = 10 with an 80 degree angle, and the
		// projectile is destroyed.
		tir.SendMessage("OnCollisionEnter", new Collision { contacts = new[] { new ContactPoint { point = new Vector3(0f, 0f, 12f) } } });
		Host.Play(5f);
		Assert.True(tir == null && lumiere.SpotAngle == 80f);
		Assert.Equal(10f, spot.lightObj.transform.localPosition.z, 1);
		Assert.Equal(80f, lumiere.lightSpot.spotAngle, 0);

		// A later call at z = 50 must leave the light at 10.
		spotDistance.CalculDist(new Vector3(0f, 0f, 50f), 1f);
		Host.Play(1f);
		Assert.Equal(10f, spot.lightObj.transform.localPosition.z, 1);
	}

	[Fact]
	public void RenderSetupScriptsSetDepthLightmapsSortingAndVisibility()
	{
		Host.Scenes("A", "B");
		Camera profondeur = Add<Camera>("c1");
		profondeur.gameObject.AddComponent<CameraDepth>();
		Camera forward = Add<Camera>("c2");
		forward.gameObject.AddComponent<EnableCameraDepthInForward>();
		MeshRenderer cuit = Add<MeshRenderer>("cuit");
		// The lightmap index and scale offset are expected to be copied onto the second renderer.
		cuit.lightmapIndex = 3;
		cuit.lightmapScaleOffset = new Vector4(0.5f, 0.5f, 0.25f, 0f);
		MeshRenderer copie = Add<MeshRenderer>("copie");
		copie.gameObject.AddComponent<SetLightmapsManually>().targetLightMap = cuit.gameObject;
		MeshRenderer trie = Make<sortlayer>("trie", s =>
		{
			s.gameObject.AddComponent<MeshRenderer>();
			// At z = 3.7 the sorting order is expected to be -3.
			s.transform.position = new Vector3(0f, 0f, 3.7f);
		}).GetComponent<MeshRenderer>();
		lampe ampoule = Add<lampe>("lampe");
		GameObject garde = new GameObject("garde");
		garde.AddComponent<DontDestroyThis>();
		Host.Frame();
		Assert.True(profondeur.depthTextureMode == DepthTextureMode.Depth && forward.depthTextureMode == DepthTextureMode.Depth);
		Assert.True(copie.lightmapIndex == 3 && copie.lightmapScaleOffset.z == 0.25f && trie.sortingOrder == -3);
		ampoule.gameObject.SendMessage("OnBecameVisible");
		Assert.True(ampoule.visible);
		ampoule.gameObject.SendMessage("OnBecameInvisible");
		// DestroyObj deactivates the lamp's object.
		ampoule.gameObject.AddComponent<ActiveFalse>().DestroyObj();
		Assert.False(ampoule.visible || ampoule.gameObject.activeSelf);

		// Loading B destroys the scene renderer but keeps the object marked DontDestroyThis.
		Application.LoadLevel("B");
		Host.Frame();
		Assert.True(garde != null && cuit == null);
	}
}
