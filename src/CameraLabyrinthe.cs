/*
 * Makes this object follow objCam every frame, easing its position and its rotation toward it
 * unless freePos or freeRot is set. The rotation target is objCam's rotation plus a yaw offset,
 * actualRot, which drifts toward addRot. Other scripts set those flags and addRot to take the
 * camera over and hand it back.
 */
using UnityEngine;

public class CameraLabyrinthe : MonoBehaviour {

	public bool freePos = false;
	public float speedPos = 1f;
	public float speedRot = 1f;
	public bool freeRot = true;
	public GameObject objCam;
	public float addRot;
	public float actualRot;

	void Awake()
	{
		if(objCam != null)
		{
			Vector3 objSpawn = objCam.transform.position;
			transform.position = new Vector3(objSpawn.x, objSpawn.y, objSpawn.z);
		}
		else
		{
			enabled = false;
		}

		if(!freeRot)
		{
			Vector3 targetRot = objCam.transform.eulerAngles;
			transform.eulerAngles = targetRot;
		}
	}
	
	void LateUpdate () {

		if(actualRot != addRot)
			{
				// Each frame covers a deltaTime share of the gap: from 0 toward 90 at 60 fps, the
				// first step lands near 1.5.
				actualRot = Mathf.Lerp(actualRot,addRot, Time.deltaTime);
			}

		if(!freeRot)
		{

			Quaternion rotCam = transform.rotation;
			Quaternion rotObj = objCam.transform.rotation;
			Quaternion rotObj2 = rotObj;
			rotObj2.eulerAngles = new Vector3(rotObj.eulerAngles.x,rotObj.eulerAngles.y + actualRot, rotObj.eulerAngles.z);
			float dist = Quaternion.Angle(rotCam, rotObj2);

			// Scaling by the angle still left makes large gaps close fast and small ones slowly.
			transform.rotation = Quaternion.Lerp(rotCam,rotObj2, Time.deltaTime * dist * speedRot);
		}

		if(!freePos)
		{
			Vector3 posCam = transform.position;
			Vector3 posObj = objCam.transform.position;
			float dist = Vector3.Distance(posCam,posObj);

			transform.position = Vector3.Lerp(posCam, posObj, Time.deltaTime * dist * speedPos);
		}
	}
}
