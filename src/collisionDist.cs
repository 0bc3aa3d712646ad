/*
 * A projectile that reports its first hit: it passes the first contact point and the level time to
 * spotDistance.CalculDist, then destroys itself. If nothing is hit, it is destroyed once its timer
 * passes 10 seconds.
 */
using UnityEngine;

public class collisionDist : MonoBehaviour
{
	public SphereCollider collid;

	public float scaleMax = 1f;

	public float scaleSmooth = 1f;
	
	private float timer;
	
	private float scaleTemp;

	private void Update()
	{
		timer += Time.deltaTime;
		if (timer > 10f)
		{
			Destroy(gameObject);
		}
		else if (scaleTemp < scaleMax)
		{
			scaleTemp += Time.deltaTime * scaleSmooth;
		}
	}

	private void OnCollisionEnter(Collision obj)
	{
		ContactPoint contactPoint = obj.contacts[0];
		spotDistance.CalculDist(contactPoint.point, Time.timeSinceLevelLoad);
		Destroy(gameObject);
	}
}
