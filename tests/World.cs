using System;
using UnityEngine;
using Xunit;

// The scripts share one static world, as in Unity: tests run one at a time from a clean start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class World
{
	protected World()
	{
		Host.Clear();
		UnityEngine.Random.InitState(7);
	}

	/// <summary>
	/// An object holding a script whose fields are set before its Awake, as a scene sets them.
	/// </summary>
	protected static T Make<T>(string name, Action<T> set = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T script = go.AddComponent<T>();
		set?.Invoke(script);
		go.SetActive(true);
		return script;
	}

	protected static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	protected static Collider Collider(string name, string tag = "Untagged")
	{
		return new GameObject(name) { tag = tag }.AddComponent<SphereCollider>();
	}
}
