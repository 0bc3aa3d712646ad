/*
 * While play is set, moves this object toward target at a rate, smooth, that grows every frame, so
 * it closes in faster over time.
 */
using UnityEngine;

public class bebeFollow : MonoBehaviour {

	MegaPathFollow path;

	public Animator anim;
	public GameObject target;
	public bool play;
	public float acceleration;
	public float smooth;
	

	void Update () {
		if(play)
		{
			Animator bebeAnim = target.GetComponent<Animator>();
			bebeAnim.SetBool("play",true);
			smooth += Time.deltaTime * acceleration;
			Vector3 bebePos = transform.position;

			bebePos = Vector3.Lerp(bebePos, target.transform.position, Time.deltaTime * smooth);

			transform.position = new Vector3(bebePos.x,bebePos.y,bebePos.z);

			Vector3 targetRot = target.transform.eulerAngles;
			// Rotation eases while smooth is under 2, gaining an extra half unit per second, and
			// after that copies the target's angles directly.
			if(smooth < 2f)
			{
				transform.eulerAngles = Vector3.Lerp(transform.eulerAngles,new Vector3(targetRot.x,targetRot.y,targetRot.z),Time.deltaTime * smooth);
				smooth += Time.deltaTime / 2f;
				}
			else
			{
				transform.eulerAngles = new Vector3(targetRot.x,targetRot.y,targetRot.z);
			}


		}

	}

	void Anime()
	{
		anim.SetBool("play",true);
	}


}
