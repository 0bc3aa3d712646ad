/*
 * Each frame, applies alphaBebe to the material's _alpha and to the scale (3 at alpha 1), and
 * applies lightBebePower to the light. With dimPower set, it starts DimRoutine after 9.3 seconds,
 * which lowers the power from 1 to 0.5 over 0.7 seconds.
 */
using UnityEngine;
using System.Collections;

public class TargetBebe : MonoBehaviour {
	
	public Material matBebe;
	public float alphaBebe = 1;
	
	public GameObject bebe;
	public Animator anim;
	public bool play;

	public Light lightBebe;

	public float lightBebePower;
	[SerializeField]
	private bool dimPower;
	[SerializeField]
	private float delta;

	void Awake()
	{
	}

	void Update () {
		matBebe.SetFloat("_alpha", alphaBebe);
		bebe.transform.localScale = new Vector3(3 * alphaBebe, 3 * alphaBebe, 3 * alphaBebe);
		
		if(play)
		{
			Anime();
		}



		lightBebe.intensity = lightBebePower;

		if(dimPower)
		{
			delta += Time.deltaTime;
			if(delta >= 9.3f)
			{
				dimPower = false;
				StartCoroutine(DimRoutine());
			}
		}
	}

	void Anime()
	{
		anim.SetBool("play",true);
	}

	IEnumerator DimRoutine()
	{
		float t = 0.7f;
		float maxI = 1;
		float minI = 0.5f;

		while(t > 0)
		{
			float lerp = t / 0.7f;
			lightBebePower = Mathf.Lerp(minI,maxI,lerp);
			yield return new WaitForEndOfFrame();
			t -= Time.deltaTime;
		}
		lightBebePower = minI;
	}
}
