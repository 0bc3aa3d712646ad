using UnityEngine;

//Détruit Un objet après un certain temps
public class Suicide : MonoBehaviour {

	public float life = 5; //temps que l’objet est vivant
	private float timer =0;

	// Use this for initialization
	void Start () {
	
	}
	
	
	void Update () {
		timer+=Time.deltaTime;
		// Destroyed on the first frame whose summed time reaches life seconds.
		if(timer>=life){
		Destroy (gameObject);
		}
	}
}
