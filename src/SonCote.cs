using UnityEngine;

public class SonCote : MonoBehaviour {

	public SonComponent[] listSons;

	[System.Serializable]
	public class SonComponent{
		public GameObject[] audioGameObject;
		public string tag;
		public Vector3 pos;
	}
	public MegaPathFollow megaCam;

	private SphereCollider col;
	private float currentVitesse;

	private Vector3 lastPos;
	

	public float ratioCollider = 1;

	private float dist;
	private float smoothdist;

	public float volume = 0.3f;

	// Use this for initialization
	void Start () {
		lastPos = transform.position;
		col = GetComponent<SphereCollider>();
	}
	
	// Update is called once per frame
	void Update () {
		// Distance moved since last frame, so the trigger radius grows with the object's speed.
		dist = Vector3.Distance(lastPos,transform.position);
		// Lerp by deltaTime eases the radius toward the new distance instead of jumping each
		// frame.
		smoothdist = Mathf.Lerp(smoothdist,dist,Time.deltaTime);
		col.radius = smoothdist * ratioCollider;
		lastPos = transform.position;
	}

	void OnTriggerEnter(Collider obj){
		for(int i = 0;i<listSons.Length;i++){
			if(listSons[i].tag == obj.tag){
				// Random.Range with int bounds excludes the upper bound, so any clip in the array
				// can be picked; an empty array here throws.
				GameObject son = Instantiate(listSons[i].audioGameObject[Random.Range(0,listSons[i].audioGameObject.Length)],obj.transform.position,Quaternion.identity) as GameObject;
				son.transform.position += listSons[i].pos;
				sonCoteExit sonExit = son.AddComponent<sonCoteExit>();
				// The spawned sound's range matches the trigger radius at the moment of contact.
				sonExit.dist = smoothdist * ratioCollider;
				sonExit.volume = volume;
			}
		}

	}
}
