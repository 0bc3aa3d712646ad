// Stand-in for the Unity engine (UnityEngine): Host does the part of the program that loads the
// scripts. It plays frames in Unity's order, holds the input of the next frame, the scene list
// with a builder per scene, prefab assets and Resources paths, and clears the world between tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal sealed class Routine
		{
			public MonoBehaviour owner;
			public string method;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public readonly Coroutine handle = new Coroutine();
			public int frame;
			public double at;
			public bool endOfFrame;
			public Coroutine waitFor;
		}

		internal sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public int frame;
		}

		const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Object> doomed = new List<Object>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string, Type), MethodInfo> found = new Dictionary<(Type, string, Type), MethodInfo>();
		internal static string[] scenes = new string[0];
		internal static int? levelToLoad;
		internal static double now;
		internal static int frame;

		/// <summary>
		/// The scene list in build order, and what builds each scene when it is loaded.
		/// </summary>
		public static void Scenes(params string[] names)
		{
			scenes = names;
		}

		public static void Builder(string scene, Action build)
		{
			builders[scene] = build;
		}

		/// <summary>
		/// A GameObject that is an asset: outside the scene, no messages until it is instantiated.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name) { asset = true };
		}

		public static void Resource(string path, Object asset)
		{
			resources[path] = asset;
		}

		internal static Object Load(string path)
		{
			if (!resources.TryGetValue(path, out Object asset))
			{
				// A path with no asset gives a blank prefab named after the path. Unity's
				// Resources.Load returns null for a path with nothing under it.
				asset = resources[path] = Prefab(path);
			}
			return asset;
		}

		/// <summary>
		/// Pressed for the next frame, and held until Release.
		/// </summary>
		public static void Press(KeyCode key)
		{
			Input.down.Add(key);
			Input.held.Add(key);
		}

		public static void Release(KeyCode key)
		{
			Input.held.Remove(key);
		}

		/// <summary>
		/// A left click for the next frame, in screen pixels from the bottom left.
		/// </summary>
		public static void Click(Vector2 position)
		{
			Input.click = true;
			Input.mousePosition = new Vector3(position.x, position.y, 0f);
		}

		public static void Clear()
		{
			objects.Clear();
			invokes.Clear();
			doomed.Clear();
			routines.Clear();
			resources.Clear();
			builders.Clear();
			scenes = new string[0];
			levelToLoad = null;
			now = 0;
			frame = 0;
			Time.deltaTime = Time.time = Time.timeSinceLevelLoad = 0f;
			Application.loadedLevel = 0;
			Input.held.Clear();
			Input.mousePosition = Vector3.zero;
			EndInput();
		}

		public static void Play(float seconds, float deltaTime = 0.02f)
		{
			for (double end = now + seconds - deltaTime / 2; now < end; )
			{
				Frame(deltaTime);
			}
		}

		public static void Frame(float deltaTime = 0.02f)
		{
			frame++;
			now += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)now;
			Time.timeSinceLevelLoad += deltaTime;
			foreach (MonoBehaviour b in Behaviours())
			{
				if (!b.started && Runs(b))
				{
					b.started = true;
					Message(b, "Start", null);
				}
			}
			// FixedUpdate runs exactly once per frame here, before Update. Unity instead runs it
			// on its own fixed timestep, zero or several times per frame.
			Each("FixedUpdate");
			Each("Update");
			foreach (Routine r in routines.ToArray())
			{
				if (!r.endOfFrame && frame > r.frame && now >= r.at && (r.waitFor == null || r.waitFor.done))
				{
					Step(r);
				}
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (frame > i.frame && now >= i.at)
				{
					invokes.Remove(i);
					if (i.owner)
					{
						Call(i.owner, i.method, null);
					}
				}
			}
			Each("LateUpdate");
			Each("OnGUI");
			foreach (Routine r in routines.ToArray())
			{
				if (r.endOfFrame)
				{
					Step(r);
				}
			}
			foreach (Object o in doomed.ToArray())
			{
				Kill(o);
			}
			doomed.Clear();
			if (levelToLoad != null)
			{
				LoadLevel(levelToLoad.Value);
			}
			StopInactiveRoutines();
			routines.RemoveAll(r => r.handle.done);
			EndInput();
		}

		static void EndInput()
		{
			Input.down.Clear();
			Input.click = false;
		}

		static void LoadLevel(int level)
		{
			levelToLoad = null;
			foreach (GameObject g in objects.ToArray())
			{
				if (g.transform.parent == null && !g.asset && !g.keep)
				{
					Kill(g);
				}
			}
			List<MonoBehaviour> survivors = Behaviours();
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0f;
			if (builders.TryGetValue(scenes[level], out Action build))
			{
				build();
			}
			foreach (MonoBehaviour b in survivors)
			{
				Message(b, "OnLevelWasLoaded", level);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject g in objects.ToArray())
			{
				if (g.activeInHierarchy)
				{
					foreach (Component c in g.components)
					{
						if (c is MonoBehaviour b)
						{
							all.Add(b);
						}
					}
				}
			}
			return all;
		}

		static bool Runs(MonoBehaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started && Runs(b))
				{
					Message(b, message, null);
				}
			}
		}

		static void Kill(Object o)
		{
			if (o is GameObject g)
			{
				if (g.destroyed)
				{
					return;
				}
				g.transform.Link(null);
				objects.Remove(g);
				g.destroyed = true;
				foreach (Component c in g.components)
				{
					c.destroyed = true;
				}
				foreach (Transform child in g.transform.children.ToArray())
				{
					Kill(child.gameObject);
				}
			}
			else if (o is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		internal static void Awake(MonoBehaviour b)
		{
			b.awoken = true;
			Message(b, "Awake", null);
		}

		/// <summary>
		/// Awake for every script that has not had it, once its object is active in the scene.
		/// </summary>
		internal static void Wake(GameObject g)
		{
			if (!g.activeInHierarchy)
			{
				return;
			}
			foreach (Component c in g.components.ToArray())
			{
				if (c is MonoBehaviour b && !b.awoken)
				{
					Awake(b);
				}
			}
			foreach (Transform child in g.transform.children.ToArray())
			{
				Wake(child.gameObject);
			}
		}

		/// <summary>
		/// A message method that returns IEnumerator runs as a coroutine, as Unity does.
		/// </summary>
		internal static void Message(MonoBehaviour b, string method, object value)
		{
			if (Call(b, method, value) is IEnumerator routine)
			{
				StartRoutine(b, routine);
			}
		}

		/// <summary>
		/// Calls a method by name, private or inherited, with the value if it takes one; an
		/// exception is printed and the frame goes on, as in Unity.
		/// </summary>
		internal static object Call(MonoBehaviour b, string method, object value)
		{
			var key = (b.GetType(), method, value?.GetType());
			if (!found.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = b.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo candidate in t.GetMethods(Methods))
					{
						ParameterInfo[] p = candidate.GetParameters();
						if (candidate.Name == method && (p.Length == 0 || p.Length == 1 && p[0].ParameterType.IsInstanceOfType(value)))
						{
							m = m == null || p.Length == 1 ? candidate : m;
						}
					}
				}
				found[key] = m;
			}
			if (m == null)
			{
				return null;
			}
			try
			{
				return m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
				return null;
			}
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method = null)
		{
			if (routine == null || !owner.gameObject.activeInHierarchy)
			{
				Console.Error.WriteLine("Coroutine couldn't be started on " + owner.name);
				return null;
			}
			Routine r = new Routine { owner = owner, method = method };
			r.stack.Push(routine);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		/// <summary>
		/// Runs a coroutine up to its next yield; a nested IEnumerator runs inside it.
		/// </summary>
		static void Step(Routine r)
		{
			if (r.handle.done)
			{
				return;
			}
			while (r.stack.Count > 0)
			{
				IEnumerator e = r.stack.Peek();
				bool more;
				try
				{
					more = e.MoveNext();
				}
				catch (Exception ex)
				{
					Console.Error.WriteLine(ex);
					break;
				}
				if (!more)
				{
					r.stack.Pop();
					continue;
				}
				if (e.Current is IEnumerator nested)
				{
					r.stack.Push(nested);
					continue;
				}
				r.frame = frame;
				r.endOfFrame = e.Current is WaitForEndOfFrame;
				r.waitFor = e.Current as Coroutine;
				r.at = e.Current is WaitForSeconds wait ? now + wait.seconds : 0;
				return;
			}
			r.handle.done = true;
		}

		internal static void StopRoutines(Predicate<Routine> stops)
		{
			foreach (Routine r in routines)
			{
				if (stops(r))
				{
					r.handle.done = true;
				}
			}
		}

		internal static void StopInactiveRoutines()
		{
			StopRoutines(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
		}

		/// <summary>
		/// Instantiate: copies the object with its children and components, points references
		/// inside the copied hierarchy at the copies, then runs Awake.
		/// </summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue)
			{
				copy.transform.position = position.Value;
				copy.transform.rotation = rotation;
			}
			foreach (Object o in map.Values)
			{
				if (o is Component c && !(c is Transform))
				{
					Remap(c, map);
				}
			}
			Wake(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.Link(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (!(c is Transform))
				{
					Component k = c.Copy();
					k.gameObject = copy;
					copy.components.Add(k);
					map[c] = k;
				}
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(Methods))
				{
					object value = f.GetValue(c);
					if (value is Array array)
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							copy.SetValue(Remapped(copy.GetValue(i), map), i);
						}
						f.SetValue(c, copy);
					}
					else
					{
						f.SetValue(c, Remapped(value, map));
					}
				}
			}
		}

		static object Remapped(object value, Dictionary<Object, Object> map)
		{
			return value is Object o && map.TryGetValue(o, out Object copy) ? copy : value;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float timeSinceLevelLoad { get; internal set; }
	}

	public enum KeyCode
	{
		/// <summary>
		/// The members take the values 0 to 7 here, unlike Unity's KeyCode, where Return is 13 and
		/// Space is 32, so casts between ints and keys differ.
		/// </summary>
		Return,
		Space,
		B,
		U,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static bool click;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKey(string name)
		{
			return held.Contains((KeyCode)Enum.Parse(typeof(KeyCode), name, true));
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			// Only the left button (0) is ever reported down here, unlike Unity, which also
			// reports buttons 1 and 2.
			return button == 0 && click;
		}
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName
		{
			get { return loadedLevel < Host.scenes.Length ? Host.scenes[loadedLevel] : ""; }
		}

		/// <summary>
		/// Loads at the end of the frame; a scene outside the host's list is an error and nothing
		/// changes.
		/// </summary>
		public static void LoadLevel(int index)
		{
			if (index < 0 || index >= Host.scenes.Length)
			{
				Console.Error.WriteLine("Level " + index + " couldn't be loaded: it is not in the scene list");
				return;
			}
			Host.levelToLoad = index;
		}

		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(Host.scenes, name);
			if (index < 0)
			{
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded: it is not in the scene list");
				return;
			}
			Host.levelToLoad = index;
		}
	}

	public static class Screen
	{
		public static int width
		{
			// The size is fixed at 1280 by 720 here, while Unity reports the actual size of the
			// screen or window.
			get { return 1280; }
		}

		public static int height
		{
			get { return 720; }
		}
	}

	public static class GUI
	{
		/// <summary>
		/// True when this frame's click lies in the rect; GUI's y is counted from the top.
		/// </summary>
		public static bool Button(Rect position, string text)
		{
			Vector3 mouse = Input.mousePosition;
			return Input.click && position.Contains(new Vector2(mouse.x, Screen.height - mouse.y));
		}

		/// <summary>
		/// This draws nothing, unlike Unity, which draws the texture in the rect.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}

	public static class Resources
	{
		/// <summary>
		/// The asset the host put under that path, else a blank placeholder named after it.
		/// </summary>
		public static Object Load(string path)
		{
			return Host.Load(path);
		}
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest active sphere collider that the ray meets within the distance.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (GameObject g in Host.objects)
			{
				// Only sphere colliders can be hit here; Unity's Raycast tests colliders of every
				// shape.
				SphereCollider s = g.GetComponent<SphereCollider>();
				if (s == null || !s.enabled || !g.activeInHierarchy)
				{
					continue;
				}
				Vector3 toOrigin = ray.origin - g.transform.position;
				float b = Vector3.Dot(toOrigin, ray.direction);
				float disc = b * b - Vector3.Dot(toOrigin, toOrigin) + s.radius * s.radius;
				float distance = -b - (float)Math.Sqrt(disc);
				if (disc >= 0 && distance >= 0 && distance <= maxDistance && (!hit || distance < hitInfo.distance))
				{
					hit = true;
					hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, distance = distance };
				}
			}
			return hit;
		}
	}
}
