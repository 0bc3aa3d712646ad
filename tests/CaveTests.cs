using UnityEngine;
using Xunit;

public class CaveTests : World
{
	[Fact]
	public void CamEnteringLightsTheCaveShowsPapaAndRestartsTheCartFiveSecondsLater()
	{
		MegaShapeLine route = new GameObject("route").AddComponent<MegaShapeLine>();
		route.points = new[] { Vector3.zero, new Vector3(0f, 0f, 1000f) };
		MegaPathFollow chariot = new GameObject("chariot").AddComponent<MegaPathFollow>();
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

		cave.gameObject.SendMessage("OnTriggerEnter", Collider("Autre"));
		Assert.False(papa.activeSelf);
		Assert.Equal(0f, light.intensity);

		cave.gameObject.SendMessage("OnTriggerEnter", Collider("Cam"));
		Host.Frame();
		Assert.True(papa.activeSelf);
		Assert.True(chariot.alpha < 0.01f);
		Host.Play(4.5f);
		Assert.True(chariot.alpha < 0.01f && chariot.speed < 0.001f);
		Assert.InRange(light.intensity, 0.7f, 1f);

		Host.Play(3f);
		Assert.True(chariot.speed > 0.005f);
	}
}
