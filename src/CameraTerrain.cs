using UnityEngine;

public class CameraTerrain : MonoBehaviour {


	public GameObject objCam;

	public float speedPos = 1;
	public float speedRot = 1;
	// Use this for initialization
	void Start () {
		Vector3 posCam = objCam.transform.position;
		transform.position = new Vector3(posCam.x,posCam.y,posCam.z);
		Vector3 rotCam = objCam.transform.eulerAngles;
		transform.eulerAngles = rotCam;


	
	}

	void LateUpdate () {
		Vector3 posA = transform.position;
		Vector3 posB = objCam.transform.position;

		float dist = Vector3.Distance(posA,posB);
		// Lerp factor scales with distance, so it catches up faster the further behind it is; a
		// factor above 1 is clamped and snaps.
		transform.position = Vector3.Lerp(posA,posB,Time.deltaTime*dist*speedPos);

		Quaternion rotA= transform.rotation;
		Quaternion rotB = objCam.transform.rotation;

		float angle = Quaternion.Angle(rotA,rotB);
		// Same for rotation, scaled by the angle gap in degrees.
		transform.rotation = Quaternion.Lerp(rotA,rotB,Time.deltaTime*angle*speedRot);

	
	}
}
