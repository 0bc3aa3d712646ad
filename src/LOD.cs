using UnityEngine;

public class LOD : MonoBehaviour {

	// Use this for initialization
	void Start () {
		LODGroup group = GetComponent<LODGroup>();
		for(int i = 0;i<group.lodCount;i++){
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
