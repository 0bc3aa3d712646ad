using System;
using System.Reflection;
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

	// An object holding a script whose fields are set before its Awake, as a scene sets them.
	protected static T Make<T>(string name, Action<T> set = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		T script = go.AddComponent<T>();
		set?.Invoke(script);
		go.SetActive(true);
		return script;
	}

	protected static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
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

	protected static DontDest Flash(GameObject sonFlash)
	{
		return Make<DontDest>("flashBlanc", d =>
		{
			d.gameObject.AddComponent<Animator>();
			d.sonFlash = sonFlash;
		});
	}

	protected static Animator Anim(string name)
	{
		return Add<Animator>(name);
	}

	protected static AudioClip Clip(float length)
	{
		return new AudioClip { length = length };
	}

	// A private field that the scene sets, as Unity sets serialized fields.
	protected static void Serialized(object script, string field, object value)
	{
		script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
	}
}
