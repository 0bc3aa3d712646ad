/*
 * Gives a spotlight a lagging sway and a random tremble. Update tilts the local rotation by this
 * frame's change in world Euler angles times amplitudeRotation, eases it back toward identity, and
 * eases the cone toward SpotAngle, which spotDistance writes. In LateUpdate, an offset is added
 * that eases toward a random target, which ChangementTremblement replaces every
 * frequenceTremblement seconds.
 */
using System.Collections;
using UnityEngine;

public class spotLight : MonoBehaviour
{
	private Vector3 lastRot;

	public Light lightSpot;

	public float minSpotLight = 1f;

	public float minSpotLight2 = 1f;

	public float multipleSpotLight = 2f;

	public GameObject cam;

	public float speedDebut = 2f;

	public float speedFin = 1f;

	public float amplitudeRotation = 50f;

	private Vector2 targetAmplitude;

	private Vector2 actualAmplitude;

	public Vector2 amplitude = new Vector2(1f, 1f);

	public float vitesseTremblement = 1f;

	public float frequenceTremblement = 1f;

	private float spotAngle = 130f;

	[SerializeField]
	private float lerpSpeed = 1f;

	public static float distanceRangeLight = 0;
	
	public float SpotAngle
	{
		get
		{
			return spotAngle;
		}
		set
		{
			spotAngle = value;
		}
	}

	private void Start()
	{
		StartCoroutine("ChangementTremblement");
	}

	private void Update()
	{
		Vector3 eulerAngles = transform.eulerAngles;
		Vector3 deltaRot = eulerAngles - lastRot;
		Quaternion tiltedRot = Quaternion.Lerp(Quaternion.Euler(transform.localEulerAngles), Quaternion.Euler(deltaRot * amplitudeRotation), Time.deltaTime * speedDebut);
		transform.localRotation = Quaternion.Lerp(tiltedRot, Quaternion.identity, Time.deltaTime * speedFin);
		// Recorded before LateUpdate adds the tremble, so the next delta includes that tremble as
		// well as any parent motion.
		lastRot = transform.eulerAngles;
		lightSpot.spotAngle = Mathf.Lerp(lightSpot.spotAngle, spotAngle, Time.deltaTime * lerpSpeed);
		}

	private void LateUpdate()
	{
		// The offset is added every frame rather than set, so it builds up until Update's easing
		// toward identity pulls it back.
		actualAmplitude = Vector2.Lerp(actualAmplitude, targetAmplitude, Time.deltaTime * vitesseTremblement);
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.x += actualAmplitude.x;
		eulerAngles.y += actualAmplitude.y;
		transform.eulerAngles = eulerAngles;
	}

	private IEnumerator ChangementTremblement()
	{
		while (true)
		{
			targetAmplitude = new Vector2(Random.Range(-amplitude.x, amplitude.x), Random.Range(-amplitude.y, amplitude.y));
			yield return new WaitForSeconds(frequenceTremblement);
		}
	}
}
