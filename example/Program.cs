using UnityEngine;

/// <summary>
/// Does Unity's part: registers the scenes, builds the intro and the ride from the game's scripts
/// with their fields set as a scene would, plays frames with keys pressed and prints what happens.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Host.Scenes("Intro", "Cave", "Labyrinthe", "SalleBlanche", "Terrain", "Final");
		Host.Builder("Intro", BuildIntro);
		Application.LoadLevel("Intro");
		Host.Frame();

		Host.Press(KeyCode.Space);
		Host.Frame();
		GameObject texte = GameObject.Find("gestion").GetComponent<gestionnaireIntro>().texte;
		print("Space: text shown " + texte.activeSelf + ", music on " + (GameObject.Find("musique") != null));

		MegaPathFollow chariot = GameObject.Find("chariot").GetComponent<MegaPathFollow>();
		Gestionnaire gestion = chariot.GetComponent<Gestionnaire>();
		Camera camera = GameObject.Find("camera1").GetComponent<Camera>();
		for (int second = 1; second <= 20; second++)
		{
			Host.Play(1f);
			print(string.Format("{0,2} s: alpha {1,6:F2}  speed {2:F3}  height {3,6:F0}  field of view {4:F1}",
				second, chariot.alpha, gestion.speed, chariot.transform.position.y, camera.fieldOfView));
		}

		Host.Press(KeyCode.RightArrow);
		Host.Frame();
		print("Right arrow: level " + Application.loadedLevel + " (" + Application.loadedLevelName + ") loaded");
	}

	static void BuildIntro()
	{
		GameObject musique = new GameObject("musique");
		GameObject musique2 = new GameObject("musique2");
		musique.SetActive(false);
		musique2.SetActive(false);
		Make<SonAmbiance>("sons", s => s.musiques = new[] { musique, musique2 });
		Make<gestionnaireIntro>("gestion", g =>
		{
			g.animCam = new GameObject("cameraIntro").AddComponent<Animator>();
			g.texte = new GameObject("texte");
		});
		Make<SwitchGestion>("switch", s => s.tag = "switch");

		// The track runs flat, drops 20000 units, then climbs 8000 again.
		MegaShapeLine route = new GameObject("route").AddComponent<MegaShapeLine>();
		route.points = new[] { new Vector3(0f, 20000f, 0f), new Vector3(0f, 20000f, 100f), new Vector3(0f, 0f, 10100f), new Vector3(0f, 8000f, 38100f) };
		Make<Gestionnaire>("chariot", gestion =>
		{
			gestion.gameObject.AddComponent<MegaPathFollow>().target = route;
			gestion.objFov = new GameObject("tete");
			gestion.objFov.transform.parent = gestion.transform;
			gestion.coefFov = 20f;
			gestion.cameras = new[] { Camera("camera1", gestion.objFov), Camera("camera2", gestion.objFov) };
		});
	}

	/// <summary>
	/// An object holding a script whose fields are set before its Awake, as a scene sets them.
	/// </summary>
	static T Make<T>(string name, System.Action<T> set) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T script = go.AddComponent<T>();
		set(script);
		go.SetActive(true);
		return script;
	}

	static GameObject Camera(string name, GameObject tete)
	{
		GameObject camera = new GameObject(name);
		camera.AddComponent<Camera>();
		camera.AddComponent<AmplifyMotionEffect>();
		camera.transform.parent = tete.transform;
		return camera;
	}

	static void print(object message)
	{
		MonoBehaviour.print(message);
	}
}
