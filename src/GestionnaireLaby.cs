/*
 * Runs the labyrinth sequence as timed coroutines. The baby animates, fades and drifts away; the
 * room animates; smoke and rocks emit; _fracture rises and resets; and the protective bubble
 * attaches to the camera and slides in. RotCamFixe and PosCamFixe ease cam onto this object's pose
 * and then clear camLab's freeRot or freePos. SecondPath moves the MegaPathFollow to paths[1] and
 * sets both flags.
 */
using UnityEngine;
using System.Collections;

public class GestionnaireLaby : MonoBehaviour {

	public GameObject salleBlanche;
	public Animator salleAnim;
	public Animator gestionaireAnim;
	public CameraLabyrinthe camLab;
	public GameObject cam;
	public Animator bebeAnim;
	public Material bebeMat;
	public GameObject bebe;

	public Material mat;
	public ParticleSystem fumeeSalle;
	public ParticleSystem rocksSalle;

	public GameObject bulleProtec;

	public GameObject musique;

	public MegaShapeLine[] paths;
	public GameObject vieuxFin;
	
	void Start () {
		bebeMat.SetFloat("_alpha",1f);
		StartCoroutine("BulleInside");
		FummeEmit(false);
		mat.SetFloat("_fracture", 0);
	}

	void AddRotCam (float angle)
	{
		camLab.addRot = angle;

	}
	

	IEnumerator BulleInside()
	{
		yield return new WaitForSeconds(10);
		bebeAnim.SetBool("play",true);
		yield return new WaitForSeconds(3.2f);
		StartCoroutine(FinBebeAlpha());
		StartCoroutine("LabyrintheBegin");
		bulleProtec.SetActive(true);

		// Setting parent keeps the bubble's world position, so its local offset is what the loop
		// below lerps to zero.
		bulleProtec.transform.parent = cam.transform;
		yield return new WaitForSeconds(0.125f);
		yield return new WaitForSeconds(2.875f);

		Vector3 posBulle = bulleProtec.transform.localPosition;
		
		// Only x is tested, so the slide ends once x reaches 0.01 whatever y and z are.
		while(posBulle.x > 0.01f)
		{
			posBulle = Vector3.Lerp(posBulle,Vector3.zero,Time.deltaTime * 2);
			bulleProtec.transform.localPosition = new Vector3(posBulle.x,posBulle.y,posBulle.z);
			yield return null;
		}
	}

	IEnumerator FinBebeAlpha()
	{
		StartCoroutine(FinBebeTranslate());
		yield return new WaitForSeconds(3f);
		// Lerp toward zero only gets close to 0 and can stall there, so the loop ends at 0.01.
		while(bebeMat.GetFloat("_alpha") > 0.01f)
		{
			float alpha = bebeMat.GetFloat("_alpha");
			alpha = Mathf.Lerp(alpha, 0f, Time.deltaTime * 4f);
			bebeMat.SetFloat("_alpha",alpha);
			bebe.transform.Translate(Vector3.forward * Time.deltaTime);

			yield return null;

		}
	}

	IEnumerator FinBebeTranslate()
	{
		yield return new WaitForSeconds(2.5f);
		float time = 0;
		while(time < 7f)
		{
			// Speed grows with elapsed time, so the baby backs away faster and faster for seven
			// seconds.
			bebe.transform.Translate(-Vector3.forward * Time.deltaTime * time);
			time += Time.deltaTime;
			yield return null;
		}
	}

	IEnumerator LabyrintheBegin()
	{
		salleAnim.SetBool("play",true);
		StartCoroutine(SharedChange());
		yield return new WaitForSeconds(2f);
		FummeEmit(true);
		yield return new WaitForSeconds(5f);
		FummeEmit(false);
		yield return new WaitForSeconds(1f);
		gestionaireAnim.SetBool("play",true);
	}

	IEnumerator SharedChange()
	{
		float change = 0;
		yield return new WaitForSeconds(2f);
		// _fracture climbs from 0 to about 1 in one second, holds for 20 seconds, then returns to
		// 0.
		while(change < 1)
		{
			mat.SetFloat("_fracture", change);
			change+= Time.deltaTime;
			yield return null;
		}
		yield return new WaitForSeconds(20f);
		mat.SetFloat("_fracture",0);
	}

	IEnumerator RotCamFixe (float ratio)
	{
		float time = 0f;
		Quaternion lastRotationCam = cam.transform.rotation;
		Quaternion objectifRotVieux = transform.rotation;


		// The target is this object's rotation plus camLab.addRot of yaw, and the loop runs until
		// the camera is within one degree of it.
		while(Quaternion.Angle(lastRotationCam,objectifRotVieux * Quaternion.Euler(new Vector3(0,camLab.addRot,0))) > 1)
		{
			lastRotationCam = cam.transform.rotation;
			objectifRotVieux = transform.rotation;
			Quaternion objectifRotVieux2 = objectifRotVieux;
		objectifRotVieux2.eulerAngles = new Vector3(objectifRotVieux.eulerAngles.x,objectifRotVieux.eulerAngles.y + camLab.addRot, objectifRotVieux.eulerAngles.z);
			float totalAngle = Quaternion.Angle(lastRotationCam,objectifRotVieux2);
			// time starts at 0 and grows by ratio per second, so the first frames barely move the
			// camera and the pull then strengthens.
			cam.transform.rotation = Quaternion.Lerp(lastRotationCam,objectifRotVieux2, Time.deltaTime * time);
		
			time += ratio * Time.deltaTime;
			yield return null;
		} 
		// Setting actualRot to addRot means CameraLabyrinthe will not ease the offset again when
		// it resumes.
		camLab.actualRot = camLab.addRot;
		camLab.freeRot = false;
	}

	IEnumerator PosCamFixe(float ratio) 
	{
		float time = 0f;
		while(Vector3.Distance(cam.transform.position, transform.position) > 1)
		{
			Vector3 tempPos = Vector3.Lerp(cam.transform.position,  transform.position, Time.deltaTime * time);

			cam.transform.position = new Vector3(tempPos.x, tempPos.y, tempPos.z);
			
			time += Time.deltaTime * ratio;
			yield return null;
		}
		// Within one unit, position following returns to CameraLabyrinthe.
		camLab.freePos = false;
		print("fin");
	}

	void FummeEmit(bool isEmit)
	{
		fumeeSalle.enableEmission = isEmit;
		rocksSalle.enableEmission = isEmit;
	}

	void DeletePieceBlanche()
	{
		salleBlanche.SetActive(false);
	}


	void SecondPath()
	{
		MegaPathFollow path = GetComponent<MegaPathFollow>();
		path.target = paths[1];
		path.alpha = 0;
		// Resetting alpha and position restarts the follower at the beginning of the new shape.
		path.SetPos(0f);
		gestionaireAnim.SetBool("play2", true);
		CamLabFreePos();
		CamLabFreeRot();
	}

	void CamLabFreeRot()
	{
		camLab.freeRot = true;
	}

	void CamLabFreePos()
	{
		camLab.freePos = true;
	}

	IEnumerator FinLaby()
	{
		vieuxFin.SetActive(true);
		yield return null;
	}
}
