using UnityEngine;
using System.Collections;

public class animationSalleBlanche : MonoBehaviour {

	public Animator anim;
	void Awake(){
		anim = GetComponent<Animator>();
	}
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.B)){
			anim.SetBool("play",true);
			// Each B press starts another Reset; overlapping presses can clear play early.
			StartCoroutine("Reset");
		}
	}

	IEnumerator Reset(){
		yield return new WaitForSeconds(4);
		anim.SetBool("play",false);
	}
}
