/*
 * Fades a LightShafts effect in when the player enters this trigger and sets its brightness by how
 * close the player is. Awake sets the sampling resolution, stores the starting brightness and
 * switches the effect off. A count of Player contacts means that only the first entry and the last
 * exit toggle the light and the particle parts. After an exit, Update keeps running while the last
 * brightness it read is above zero.
 */
using UnityEngine;
using System.Collections;

public class lightSpots : MonoBehaviour {

	int numCollid;

	int steps = 5;
	public int actualStep;
	int prevSteps = -1;

	LightShafts thisLight;

	float actualDist;
	float maxDist;

	bool isActive;

	GameObject player;

	public float enleverLight = 1f;
	public bool final;

	public GameObject[] parts;


	float initLightPower;
	float actualLightPower;

	lampe ampoule;

	float tempPw;

	bool visible;
	
	void Awake()
	{
		Destroy(thisLight);
		thisLight = GetComponent<LightShafts>();
		if(thisLight == null)
		{
			Destroy(this);
			return;
		}
		else if(!thisLight.enabled)
		{
			Destroy(thisLight);
		}
		if(!final)
		{
			ChangeResolution(8,512,128,128);
		}
		else
		{
			ChangeResolution(8,512,128,2048);
		}
		thisLight.UpdateShadowmap();
		initLightPower = thisLight.m_Brightness;
		ActiveUnactiveLight(false);
		thisLight.m_Brightness = 0f;
	}

	void OnTriggerEnter(Collider obj)
	{
		if(obj.tag == "Player")
		{
			if(numCollid == 0)
			{
				thisLight.m_Brightness = 0f;
				// maxDist is the entry distance, so the target brightness is 0 at the entry point
				// and full initLightPower at the centre.
				maxDist = Vector3.Distance(obj.transform.position,transform.position);
				player = obj.gameObject;
				isActive = true;
				ActiveUnactiveLight(true);
			}
			numCollid ++;
			
		}
	}

	void OnTriggerExit (Collider obj)
	{
				if(obj.tag == "Player")
				{
					numCollid --;
					if(numCollid == 0)
					{
						isActive = false;
						ActiveUnactiveLight(false);
					}
				}
	}

	void Update ()
	{
		if(isActive || tempPw > 0)
		{
			actualDist = Vector3.Distance(player.transform.position,transform.position);



			// For example, at half of maxDist with 5 steps the step is 2, and at the entry
			// distance it is 5.
			actualStep = (int)((actualDist / maxDist) * steps);

			// At a quarter of maxDist the target is 0.75 of initLightPower; beyond maxDist it
			// becomes negative.
			actualLightPower = initLightPower * ((maxDist - actualDist)/maxDist);

			tempPw = thisLight.m_Brightness;

			thisLight.m_Brightness = Mathf.Lerp(tempPw,actualLightPower, Time.deltaTime);
		}
	}

	void ChangeResolution(int i, int j, int k, int l)
	{
		thisLight.m_InterpolationStep = i;
		thisLight.m_ShadowmapRes = j;
		thisLight.m_EpipolarSamples = k;
		thisLight.m_EpipolarLines = l;
	}

	/// <summary>
	/// Maps the distance step to sampling settings and rebuilds the shadowmap. Step 5, the
	/// farthest, gets the lowest resolution, and values outside 1 to 5 keep the current settings.
	/// </summary>
	void ChangeSteps()
	{
		switch(actualStep)
		{
			case 5:
			ChangeResolution(8,128,128,128);
			break;
			case 4:
			ChangeResolution(8,256,256,256);
			break;
			case 3:
			ChangeResolution(8,256,256,256);
			break;
			case 2:
			ChangeResolution(8,256,256,256);
			break;
			case 1:
			ChangeResolution(8,256,256,256);
			break;
		}
		print("ouai" + actualStep);
		thisLight.UpdateShadowmap();

	}

	void ActiveUnactiveLight(bool activation) 
	{
		ActiveParts(activation);
		
		if(thisLight == null)
		{
			return;
		}

		if(!activation)
		{
			isActive = false;
			StartCoroutine("RemoveLight");
		}
		else
		{
			// A fade still running from the last exit would darken and disable the light again.
			StopCoroutine("RemoveLight");
			thisLight.enabled = activation;
		}
	}

	void OnBecameVisible()
	{
		visible = true;
		print("visible");
	}

	void OnBecameInvisible()
	{
		visible = false;
		print("invisible");
	}


	IEnumerator RemoveLight()
	{
		// Lowers brightness by 0.01 per frame, so a brightness of 1 fades over 100 frames.
		while(thisLight.m_Brightness > 0f)
		{
			thisLight.m_Brightness -= 0.01f;

			yield return null;
		}

		if(thisLight != null)
		{
			thisLight.m_Brightness = 0f;
			thisLight.enabled = false;
		}

	}

	void ActiveParts(bool isActive)
	{
		for(int i = 0;i < parts.Length; i++)
		{
			// Inactive parts are activated first so that emission can be set on each of them.
			if(!parts[i].activeInHierarchy)
			{
			parts[i].SetActive(true);
			}

			ParticleSystem part = parts[i].GetComponent<ParticleSystem>();
			part.enableEmission = isActive;
			
		}
		
	}

	void InitParts()
	{
		for(int i = 0;i < parts.Length; i++)
		{
			
			ParticleSystem part = parts[i].GetComponent<ParticleSystem>();
			part.enableEmission = isActive;
			
		}
	}

}
