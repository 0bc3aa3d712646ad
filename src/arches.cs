using UnityEngine;

public class arches : MonoBehaviour {

	public Animator anim;

	void OnTriggerEnter(Collider obj){
		if(obj.tag == "Player"){
			// Animation plays only while the Player stays inside the trigger.
			anim.SetBool("play",true);
		}
	}

	void OnTriggerExit(Collider obj){
		if(obj.tag == "Player"){
			anim.SetBool("play",false);
		}
	}
	
}
