using UnityEngine;

//Script Contrôle le Sonde
public class ProbeController : MonoBehaviour {

	public Rigidbody rb;
	private float damage;
	public ThrusterStart spawner;

	void OnCollisionEnter(Collision cl){ //Qd Il touche un objet

		// Only impacts faster than 4.2 add damage, by their speed; damage above 8 destroys the
		// probe.
		if(cl.relativeVelocity.magnitude>4.2){ //Augmente les dégâts
		damage += cl.relativeVelocity.magnitude;
		}
	}
	// Use this for initialization
	void Start () {
	rb=gameObject.GetComponent<Rigidbody> ();
	}
	
	// A click is read each frame, since FixedUpdate misses frames without a physics step; it
	// forces damage to 10, above the threshold, so the probe blows up at the next step.
	void Update () {
		if ( Input.GetMouseButtonDown(0) ){ //Met les dégâts à 10
			damage = 10;
		}
	}

	// Update is called once per frame
	void FixedUpdate () {
		if(Input.GetKey ("space")){ //Si Presse espace 
		rb.AddForce(transform.up*50);
		}
		if(Input.GetKey (KeyCode.LeftArrow)){ //Gauche
			rb.AddRelativeTorque(0,0,10);
		}
		if(Input.GetKey (KeyCode.RightArrow)){ //Droite
			rb.AddRelativeTorque(0,0,-10);
		}
		if(Input.GetKey (KeyCode.UpArrow)){ //Haut
			rb.AddRelativeTorque(10,0,0);
		}
		if(Input.GetKey (KeyCode.DownArrow)){ //Bas
			rb.AddRelativeTorque(-10,0,0);
		}
		if(damage>8){ //Actif Flash
			GameObject FX=Resources.Load("BlastFX" )as GameObject;
			// The copy is placed at the probe; the loaded prefab itself is left as it is.
			Instantiate(FX, transform.position, FX.transform.rotation);

			// The spawner gets a new probe two seconds later, and the child effect is stopped
			// first.
			spawner.Invoke ("SpawnProbe", 2);

			GetComponentInChildren<PKFxFX>().StopEffect();
			Destroy (gameObject);
		}
	}
}
