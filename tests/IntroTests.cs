using UnityEngine;
using Xunit;

public class IntroTests : World
{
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
				g.animCam = new GameObject("camera").AddComponent<Animator>();
			});
		});
		Application.LoadLevel("Intro");
		Host.Frame();
		GameObject texte = GameObject.Find("texte");

		Host.Press(KeyCode.Space);
		Host.Frame();

		Assert.False(texte.activeSelf);
		Assert.True(GameObject.Find("camera").GetComponent<Animator>().GetBool("play"));
		Assert.NotNull(GameObject.Find("musique1"));
		Assert.NotNull(GameObject.Find("musique2"));

		Host.Press(KeyCode.U);
		Host.Frame();

		Assert.True(texte == null);
		Assert.True(GameObject.Find("texte").activeSelf);
		Assert.Null(GameObject.Find("musique1"));
	}
}
