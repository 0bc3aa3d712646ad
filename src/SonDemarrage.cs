using UnityEngine;

public class SonDemarrage : MonoBehaviour {
	public GameObject[] sons;


	void OnTriggerEnter(Collider obj){
		// Only the object tagged Player activates the sounds; other colliders are ignored.
		if(obj.tag == "Player"){
			print("hit");
			for(int i = 0;i<sons.Length;i++){
				sons[i].SetActive(true);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
