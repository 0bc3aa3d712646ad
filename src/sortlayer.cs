using UnityEngine;

public class sortlayer : MonoBehaviour 
{
	void Awake ()
	{
		Renderer r = GetComponent<Renderer>();
		// The cast applies before negation, so z truncates toward zero: z 3.7 gives order -3.
		r.sortingOrder = (int)gameObject.transform.position.z * -1;
		
	}
	
	// Update is called once per frame
	void Update () 
	{

	
	}
}
