/*
 * Drives a MegaPathFollow with a speed built from height lost, and ties the cameras' field of view
 * and motion blur to that speed. LateUpdate turns each frame's drop in y into accumulated speed,
 * subtracts friction, caps it at limitSpeed and writes it to the path. Over the last
 * distanceFreinage of alpha it instead ramps the speed down to zero. FixedUpdate reads
 * speedAccumulate and objFov's yaw to set each camera's fieldOfView and AmplifyMotionEffect scale.
 */
using UnityEngine;
using System.Collections;

public class Gestionnaire : MonoBehaviour {

	public static GameObject maincam;
	public float limitSpeedAccumulate = 10f;
	public float frottements = 0.003f;
	public float minSpeed = 0.1f;
	public float smoothSpeed = 1f;
	public float acceleration = 70f;
	public float limitSpeed = 2f;
	public float distanceFreinage = 10f;
	public MegaShapeLine[] routes;
	public GameObject[] personnages;
	public GameObject[] cameras;
	MegaPathFollow actuelRoute;
	public Animator anim;
	public float speedAccumulate;
	public float speed;
	float previousY;
	float speedTemp;
	public GameObject objFov;
	public float minFov = 106f;
	public float actualFov = 106f;
	public float coefFov = 1f;
	public float mincoefFov;
	public float motionRatio = 1f;
	public float motionRotRatio = 1f;
	Vector3 lastRotationCam;
	public GameObject flashBlanc;
	public GameObject flashBlanc2;
	public bool finSalle2;

	void Start () {
		actuelRoute = GetComponent<MegaPathFollow>();
		Depart();
		// cameras[0] is read here, so cameras needs at least one entry.
		maincam = cameras[0];
	}

	IEnumerator Demarrage()
	{
		Attente();
		yield return new WaitForSeconds(5);
		Depart();
	}

	void Attente()
	{
		actuelRoute.alpha = 0;
		actuelRoute.speed = 0;
		actuelRoute.tangentDist = 200;
		acceleration = 2000f;
		smoothSpeed = 0.1f;
		minSpeed = 0f;
		frottements = 0f;
		limitSpeed = 1.4f;
		limitSpeedAccumulate = 5f;
		speedTemp = 0f;
	}

	void Depart()
	{
		Attente();
		minSpeed = 0.2f;
	}

	void LateUpdate () {

		if(Input.GetKeyDown(KeyCode.B))
		{
			actuelRoute.alpha = 0;
		}
		// With distanceFreinage 10, speed accumulates while alpha is below 90 and braking takes
		// over from 90 on.
		if(actuelRoute.alpha < 100 - distanceFreinage)
		{

		// Positive when the object moved down since the last frame, so descents add speed.
		float deltaY = previousY -  transform.position.y;

		if(speedAccumulate > minSpeed)
		{


			speedAccumulate -= frottements;

			if(speedAccumulate < limitSpeedAccumulate)
			{
				// For example, a drop of 1 unit with acceleration 70 adds about 0.014.
				speedAccumulate += deltaY / acceleration;
			}

			if(speedAccumulate > limitSpeed)
			{
				speed = limitSpeed;
			}
			else
			{
				speed = speedAccumulate;
			}
		}
		else
		{

			if(deltaY > 0)
				{
				if(speedAccumulate < limitSpeedAccumulate)
					speedAccumulate += deltaY / acceleration;
				}
				else
				{
					// When below minSpeed and not descending, speed eases back toward minSpeed.
					speedAccumulate = Mathf.Lerp(speedAccumulate,minSpeed , Time.deltaTime * smoothSpeed);
				}
			speed = speedAccumulate;
		}
		previousY = transform.position.y;
		}
		else
		{
			if(speedTemp == 0)
				{
					// The speed is latched once when braking starts, and Attente resets it to 0.
					speedTemp = speed;
					print("fin ");
					print(speed);
					print(speedTemp * (1 - (actuelRoute.alpha - (100 - distanceFreinage))/distanceFreinage));
				}

			// Linear ramp from the latched speed: with distanceFreinage 10 and alpha 95, the
			// factor is 1 - 5/10 = 0.5.
			speed = speedTemp * (1 - (actuelRoute.alpha - (100 - distanceFreinage))/distanceFreinage);
		}
		actuelRoute.speed = speed;
	}

	void FixedUpdate()
	{
		float addValue = objFov.transform.localEulerAngles.y;
		// 1 when objFov faces straight ahead or back, and 0 at a 90 degree yaw, so the FOV gain
		// and blur fade on side views.
		float signX = Mathf.Abs(Mathf.Cos(addValue * Mathf.Deg2Rad));

		actualFov = minFov + (speedAccumulate * coefFov) * (signX + mincoefFov);
		Vector3 lookdown = objFov.transform.localEulerAngles;

		// Per axis the shortest turn, so crossing 0/360 degrees counts as a small one.
		Vector3 deltaRotCam = new Vector3(Mathf.DeltaAngle(lastRotationCam.x, lookdown.x), Mathf.DeltaAngle(lastRotationCam.y, lookdown.y), Mathf.DeltaAngle(lastRotationCam.z, lookdown.z));

		float speedRotCam = Vector3.Magnitude(deltaRotCam);

		float ratioMotion = motionRatio - (speedRotCam * motionRotRatio);

		for(int i = 0; i < cameras.Length; i++)
		{
			Camera currentCam = cameras[i].GetComponent<Camera>();
			currentCam.fieldOfView = actualFov;
			AmplifyMotionEffect am = cameras[i].GetComponent<AmplifyMotionEffect>();

			if(ratioMotion >= 0)
			{
				am.MotionScale = ratioMotion * signX;
			}
			else
			{
				am.MotionScale = 0f;
			}

		}

		lastRotationCam = lookdown;
	}
}
