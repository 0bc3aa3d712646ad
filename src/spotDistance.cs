/*
 * Slides a spotlight to the nearest surface ahead. TestColl launches a testCollision projectile
 * forward every 0.05 s, and each hit reaches CalculDist, which stores that hit's distance and
 * point. Update eases the light's local Z toward that distance minus recul, capped at distanceMax,
 * switches the cone angle, and drifts focusObj toward the hit point.
 */
using System.Collections;
using UnityEngine;

public class spotDistance : MonoBehaviour
{
	public GameObject lightObj;

	[SerializeField]
	private spotLight lightSpot;

	public GameObject testCollision;

	public float distanceMax;

	public float smoothLight = 2f;

	public float recul;

	[SerializeField]
	private float minAngle = 80f;

	[SerializeField]
	private float maxAngle = 130f;

	private float actualDistZ;

	/// <summary>
	/// These fields are static so projectiles can report without a reference; a second instance
	/// overwrites them in its Awake.
	/// </summary>
	private static GameObject thisGameobject;

	private static float prevTimeTouch;

	private static float targetDist = float.PositiveInfinity;

	public GameObject focusObj;

	public static Vector3 posFocus;

	public GameObject[] cams;

	private void Awake()
	{
		StartCoroutine("TestColl");
		thisGameobject = gameObject;
		// Touch times count from the level's start, so a new level starts with no hit.
		prevTimeTouch = 0f;
		targetDist = float.PositiveInfinity;
	}

	public static void CalculDist(Vector3 posCollider, float timeTouch)
	{
		// Only newer hits count; a report timed 3.2 s after one at 3.4 s is ignored.
		if (timeTouch > prevTimeTouch)
		{
			targetDist = Vector3.Distance(posCollider, thisGameobject.transform.position);
			prevTimeTouch = timeTouch;
			posFocus = posCollider;
		}
	}

	private void Update()
	{
		// With distanceMax 10 and recul 1, a target of 6 eases Z toward 5 with minAngle. An
		// infinite target, meaning no hit yet, eases Z toward 10 with maxAngle.
		if (targetDist - recul < distanceMax)
		{
			actualDistZ = Mathf.Lerp(actualDistZ, targetDist - recul, Time.deltaTime * smoothLight);
			lightSpot.SpotAngle = minAngle;
		}
		else
		{
			actualDistZ = Mathf.Lerp(actualDistZ, distanceMax, Time.deltaTime * smoothLight);
			lightSpot.SpotAngle = maxAngle;
		}
		if (lightObj != null)
		{
			lightObj.transform.localPosition = new Vector3(0f, 0f, actualDistZ);
		}
		if (focusObj != null)
		{
			Vector3 posFocusObj = focusObj.transform.position;
			posFocusObj = Vector3.Lerp(posFocusObj, posFocus, Time.deltaTime * 8f);
			focusObj.transform.position = new Vector3(posFocusObj.x, posFocusObj.y, posFocusObj.z);
		}
	}

	private IEnumerator TestColl()
	{
		while (true)
		{
			GameObject objCollision = Instantiate(testCollision, transform.position, Quaternion.identity) as GameObject;
			// Parenting with zero local angles makes the local-Z force push along this object's
			// forward axis.
			objCollision.transform.SetParent(transform);
			objCollision.transform.localEulerAngles = Vector3.zero;
			Rigidbody objRigid = objCollision.GetComponent<Rigidbody>();
			objRigid.AddRelativeForce(0f, 0f, 5000f);
			yield return new WaitForSeconds(0.05f);
		}
	}
}
