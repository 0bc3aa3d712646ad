/*
 * Shrinks and then deactivates objects that touch this one, for a random share of contacts set by
 * pourcentDeleted. Objects tagged Undrestroyable or Player are spared. Trigger and collision
 * contacts use the same roll and start the same ReScale coroutine.
 */
using UnityEngine;
using System.Collections;

public class DestroyMorceaux : MonoBehaviour {

	bool test = false;

	public float pourcentDeleted = 50;

	void Start () {
	
	}
	
	void OnTriggerEnter (Collider obj) {

		float randomValue = Random.Range(0.0f,100.0f); 
		// Shrinks only when the roll is under pourcentDeleted, so 50 gives about half the hits.
		if( randomValue < pourcentDeleted)
		{
			if(obj.tag != "Undrestroyable" && obj.tag != "Player")
			{
				StartCoroutine("ReScale", obj.gameObject);
			}
		}
	}

	void OnCollisionEnter(Collision obj)
	{
		print(2);
		float randomValue = Random.Range(0.0f,100.0f); 
		if( randomValue < pourcentDeleted)
		{
			if(obj.collider.tag != "Undrestroyable" && obj.collider.tag != "Player")
			{
				StartCoroutine("ReScale", obj.collider.gameObject);
			}
		}
	}

	IEnumerator ReScale(GameObject obj)
	{
		Vector3 scale = obj.transform.localScale;

		while(scale.x > 0.1f)
		{
			// Each frame the scale shrinks by a 3·deltaTime share, so it decays geometrically. The
			// loop ends once x is 0.1 or below, or once the object has been deactivated elsewhere.
			scale = Vector3.Lerp(scale, Vector3.zero, Time.deltaTime * 3f);
			if(!obj.activeInHierarchy)
			{
				break;
			}
			obj.transform.localScale = new Vector3(scale.x,scale.y,scale.z);
			yield return null;
		}
		obj.SetActive(false);

	}

}
