/*
 * Tests the cart manager on a path follower. Cart builds a route, a follower and two cameras with
 * motion blur, then the tests check how speed is gained, lost and capped on slopes, how the field
 * of view and blur follow speed and head turn, and how the cart brakes past alpha 90.
 */
using UnityEngine;
using Xunit;

public class RideTests : World
{
	/// <summary>
	/// The first frame lets the scripts start before alpha is set; the second applies the new
	/// position.
	/// </summary>
	static Gestionnaire Cart(float alpha, params Vector3[] points)
	{
		MegaShapeLine route = Add<MegaShapeLine>("route");
		route.points = points;
		MegaPathFollow follow = Add<MegaPathFollow>("chariot");
		follow.target = route;
		Gestionnaire gestion = follow.gameObject.AddComponent<Gestionnaire>();
		gestion.objFov = new GameObject("tete");
		gestion.cameras = new[] { Camera("camera1"), Camera("camera2") };
		Host.Frame();
		follow.alpha = alpha;
		Host.Frame();
		return gestion;
	}

	static GameObject Camera(string name)
	{
		GameObject camera = new GameObject(name);
		camera.AddComponent<Camera>();
		camera.AddComponent<AmplifyMotionEffect>();
		return camera;
	}

	[Fact]
	public void DescentsAddSpeedClimbsAndFrictionTakeItAwayUnderTheCap()
	{
		// The route drops from a height of 100000 to 0 at z = 10 and climbs back, so the cart
		// gains speed on the way down and loses it on the way up.
		Gestionnaire gestion = Cart(45f, new Vector3(0f, 100000f, 0f), new Vector3(0f, 0f, 10f), new Vector3(0f, 100000f, 20f));
		MegaPathFollow follow = gestion.GetComponent<MegaPathFollow>();
		gestion.speedAccumulate = 1f;
		gestion.frottements = 0.001f;
		float highest = 0f;
		// The loop stops once the speed falls to minSpeed, or after 1000 frames.
		for (int i = 0; i < 1000 && gestion.speedAccumulate > gestion.minSpeed; i++)
		{
			float y = gestion.transform.position.y;
			float before = gestion.speedAccumulate;
			Host.Frame();
			// Each frame's gain is the height lost divided by acceleration, counted only while the
			// speed after friction is under limitSpeedAccumulate; the friction of 0.001 is taken
			// every frame, and a climb gives a negative gain.
			float gain = before - 0.001f < gestion.limitSpeedAccumulate ? (y - gestion.transform.position.y) / gestion.acceleration : 0f;
			Assert.Equal(gain - 0.001f, gestion.speedAccumulate - before, 1E-4f);
			// The speed applied to the follower is capped at 1.4.
			Assert.Equal(System.Math.Min(gestion.speedAccumulate, 1.4f), gestion.speed, 1E-5f);
			highest = System.Math.Max(highest, gestion.speedAccumulate);
		}
		// The cart must get past alpha 50 with a peak speed above 4.9.
		Assert.True(follow.alpha > 50f && highest > 4.9f);
	}

	[Fact]
	public void FieldOfViewAndBlurFollowSpeedAndViewThenTheCartBrakesToZeroAndBSendsItBack()
	{
		Gestionnaire gestion = Cart(88f, Vector3.zero, new Vector3(0f, 0f, 1000f));
		MegaPathFollow follow = gestion.GetComponent<MegaPathFollow>();
		gestion.speedAccumulate = 1f;
		gestion.coefFov = 10f;
		gestion.mincoefFov = 0.5f;
		Camera camera = gestion.cameras[1].GetComponent<Camera>();
		AmplifyMotionEffect blur = gestion.cameras[1].GetComponent<AmplifyMotionEffect>();
		Host.Frame();
		// At the start, with speed 1, the field of view is 121 and the blur is at 1.
		Assert.True(camera.fieldOfView == 121f && blur.MotionScale == 1f);
		// Turning the head 60 degrees is expected to narrow the view to 116 and drop the blur to 0
		// at once; one frame later the blur is at mincoefFov, 0.5.
		gestion.objFov.transform.localEulerAngles = new Vector3(0f, 60f, 0f);
		Host.Frame();
		Assert.Equal(116f, gestion.cameras[0].GetComponent<Camera>().fieldOfView, 3);
		Assert.Equal(0f, blur.MotionScale);
		Host.Frame();
		Assert.Equal(0.5f, blur.MotionScale, 4);

		Host.Play(4f);
		Assert.InRange(follow.alpha, 91f, 93f);
		// Past alpha 90 the speed falls linearly: at alpha 92 it is 1 - 2/10 = 0.8.
		Assert.Equal(1f - (follow.alpha - 90f) / 10f, gestion.speed, 4);
		Host.Play(30f);
		Assert.True(follow.alpha < 100f && gestion.speed < 0.1f);
		// B sends the cart back to alpha 0.
		Host.Press(KeyCode.B);
		Host.Frame();
		Assert.Equal(0f, follow.alpha);
	}
}
