// The engine stand-in's driver (not Unity API; the host's part): one frame at a time (1/30 s), a run of N seconds,
// the registries of scene builders and of prefabs, and a reset for tests. It calls the scripts' messages by name,
// runs their coroutines and invokes, the trigger physics, Destroy at the end of the frame and Application.LoadLevel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineDriver
	{
		class InvokeEntry
		{
			public MonoBehaviour owner;
			public string methodName;
			public float time;
			public float repeatRate;
		}

		class DestroyEntry
		{
			public Object target;
			public float time;
		}

		static List<GameObject> s_objects = new List<GameObject>();
		static List<Coroutine> s_coroutines = new List<Coroutine>();
		static List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static List<DestroyEntry> s_destroys = new List<DestroyEntry>();
		static Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static Dictionary<string, Func<GameObject>> s_prefabs = new Dictionary<string, Func<GameObject>>();
		static Dictionary<string, GameObject> s_prefabCache = new Dictionary<string, GameObject>();
		static Dictionary<string, MethodInfo> s_methods = new Dictionary<string, MethodInfo>();
		static HashSet<long> s_touching = new HashSet<long>();
		static string s_pendingLevel;
		static int s_deferAwake;

		internal static bool BuildingAsset;

		// ---- the host's part ----------------------------------------------------------------

		public static void RegisterScene(string name, Action build)
		{
			s_scenes[name] = build;
		}

		public static void RegisterPrefab(string path, Func<GameObject> build)
		{
			s_prefabs[path] = build;
			s_prefabCache.Remove(path);
		}

		// PlayerPrefs are kept in this file (read now, written on each change); null keeps them in memory
		public static void UsePlayerPrefsFile(string file)
		{
			PlayerPrefs.Open(file);
		}

		public static void Reset()
		{
			foreach (GameObject go in s_objects)
				MarkDestroyed(go);
			foreach (GameObject go in s_prefabCache.Values)
				MarkDestroyed(go);
			s_objects = new List<GameObject>();
			s_coroutines = new List<Coroutine>();
			s_invokes = new List<InvokeEntry>();
			s_destroys = new List<DestroyEntry>();
			s_scenes = new Dictionary<string, Action>();
			s_prefabs = new Dictionary<string, Func<GameObject>>();
			s_prefabCache = new Dictionary<string, GameObject>();
			s_touching = new HashSet<long>();
			s_pendingLevel = null;
			s_deferAwake = 0;
			BuildingAsset = false;
			Time.s_time = 0f;
			Time.s_frameCount = 0;
			Time.timeScale = 1f;
			Random.seed = 0;
			PlayerPrefs.Open(null);
			Application.s_loadedLevelName = "";
			Input.SetTouch(null);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.m_destroyed = true;
			foreach (Component c in go.m_components)
				c.m_destroyed = true;
			foreach (Transform child in go.transform.m_children)
				MarkDestroyed(child.gameObject);
		}

		/// <summary>
		/// No Unity counterpart: runs whole frames, enough to cover the seconds; with a step of
		/// 1/30, Run(1) gives ceil(30 - 0.0001) = 30 frames, the small subtraction keeping float
		/// rounding from adding a 31st.
		/// </summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / Time.Step - 1e-4);
			for (int i = 0; i < frames; i++)
				Step();
		}

		/// <summary>
		/// One frame of fixed length: Time moves by Time.deltaTime each call, not by the real clock
		/// as in Unity, and only Start, Update and LateUpdate are sent; Unity's FixedUpdate, OnGUI
		/// and rendering messages never arrive.
		/// </summary>
		public static void Step()
		{
			Time.s_frameCount++;
			Time.s_time += Time.deltaTime;

			List<MonoBehaviour> behaviours = LiveBehaviours();
			foreach (MonoBehaviour b in behaviours)
			{
				if (!b.m_started && b.isActiveAndEnabled && !b.m_destroyed)
				{
					b.m_started = true;
					Message(b, "Start", null);
				}
			}
			// Trigger checks run once a frame here, not on Unity's fixed physics step.
			Physics();
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.m_started && b.isActiveAndEnabled && !b.m_destroyed)
					Message(b, "Update", null);
			}
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour b in LiveBehaviours())
			{
				if (b.m_started && b.isActiveAndEnabled && !b.m_destroyed)
					Message(b, "LateUpdate", null);
			}
			EndOfFrame();
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_objects.ToArray())
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.m_components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.m_awoken && b.enabled)
						list.Add(b);
				}
			}
			return list;
		}

		static void EndOfFrame()
		{
			foreach (DestroyEntry entry in s_destroys.ToArray())
			{
				if (entry.time <= Time.time + 1e-5f)
				{
					s_destroys.Remove(entry);
					DestroyNow(entry.target);
				}
			}
			if (s_pendingLevel != null)
			{
				string level = s_pendingLevel;
				s_pendingLevel = null;
				LoadLevelNow(level);
			}
		}

		static void LoadLevelNow(string level)
		{
			Action build;
			if (!s_scenes.TryGetValue(level, out build))
			{
				Debug.LogError("Level '" + level + "' (-1) couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.transform.parent == null && !go.m_keepOnLoad && !go.m_destroyed)
					DestroyNow(go);
			}
			Application.s_loadedLevelName = level;
			s_deferAwake++;
			try
			{
				build();
			}
			finally
			{
				s_deferAwake--;
			}
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.transform.parent == null)
					AwakeTree(go, null);
			}
		}

		internal static void RequestLevel(string name)
		{
			s_pendingLevel = name;
		}

		internal static GameObject LoadPrefab(string path)
		{
			GameObject prefab;
			if (s_prefabCache.TryGetValue(path, out prefab) && prefab != null)
				return prefab;
			Func<GameObject> build;
			if (!s_prefabs.TryGetValue(path, out build))
				return null;
			prefab = BuildPrefab(build);
			s_prefabCache[path] = prefab;
			return prefab;
		}

		// a prefab (an asset, outside the scene) that a scene binds to a field
		public static GameObject BuildPrefab(Func<GameObject> build)
		{
			bool wasAsset = BuildingAsset;
			BuildingAsset = true;
			try
			{
				return build();
			}
			finally
			{
				BuildingAsset = wasAsset;
			}
		}

		// ---- objects ---------------------------------------------------------------------------

		internal static void AddObject(GameObject go)
		{
			if (!go.m_isAsset)
				s_objects.Add(go);
		}

		internal static GameObject[] SceneObjects()
		{
			return s_objects.ToArray();
		}

		internal static GameObject FindByPath(string path)
		{
			bool rootOnly = path.StartsWith("/");
			string[] parts = path.TrimStart('/').Split(new char[] { '/' }, 2);
			foreach (GameObject go in s_objects)
			{
				if (go.name != parts[0] || !go.activeInHierarchy || (rootOnly && go.transform.parent != null))
					continue;
				if (parts.Length == 1)
					return go;
				Transform t = go.transform.Find(parts[1]);
				if (t != null && t.gameObject.activeInHierarchy)
					return t.gameObject;
			}
			return null;
		}

		internal static void ComponentAdded(Component c)
		{
			GameObject go = c.gameObject;
			if (go.m_isAsset || s_deferAwake > 0 || !go.activeInHierarchy)
				return;
			AwakeComponent(c);
		}

		static void AwakeComponent(Component c)
		{
			c.m_awoken = true;
			Message(c, "Awake", null);
			Behaviour b = c as Behaviour;
			if (b != null && b.enabled && b.gameObject.activeInHierarchy && !b.m_destroyed)
				Message(c, "OnEnable", null);
		}

		// Awake (then OnEnable) for the components under go that are active and not yet awake; OnEnable for those enabled again
		static void AwakeTree(GameObject go, List<Behaviour> wereEnabled)
		{
			if (!go.activeInHierarchy || go.m_isAsset)
				return;
			foreach (Component c in go.m_components.ToArray())
			{
				if (c.m_destroyed)
					continue;
				if (!c.m_awoken)
					AwakeComponent(c);
				else if (wereEnabled != null && c is Behaviour && ((Behaviour)c).enabled && !wereEnabled.Contains((Behaviour)c))
					Message(c, "OnEnable", null);
			}
			foreach (Transform child in go.transform.m_children.ToArray())
				AwakeTree(child.gameObject, wereEnabled);
		}

		internal static List<Behaviour> ActiveBehaviours(GameObject go)
		{
			List<Behaviour> list = new List<Behaviour>();
			CollectActive(go, list);
			return list;
		}

		static void CollectActive(GameObject go, List<Behaviour> list)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.m_components)
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.m_awoken && b.enabled)
					list.Add(b);
			}
			foreach (Transform child in go.transform.m_children)
				CollectActive(child.gameObject, list);
		}

		internal static void ActivationChanged(GameObject go, List<Behaviour> wereEnabled)
		{
			if (go.m_isAsset)
				return;
			foreach (Behaviour b in wereEnabled)
			{
				if (!b.m_destroyed && !b.gameObject.activeInHierarchy)
				{
					Message(b, "OnDisable", null);
					if (b is MonoBehaviour)
						StopCoroutines((MonoBehaviour)b);
				}
			}
			if (s_deferAwake == 0)
				AwakeTree(go, wereEnabled);
		}

		internal static Object Clone(Object original)
		{
			GameObject source = original as GameObject;
			if (source == null && original is Component)
				source = ((Component)original).gameObject;
			if (source == null)
			{
				return original.CloneShallow();
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Component> copies = new List<Component>();
			bool wasAsset = BuildingAsset;
			BuildingAsset = false;
			s_deferAwake++;
			GameObject root;
			try
			{
				root = CopyTree(source, null, map, copies);
				root.name = source.name + "(Clone)";
				foreach (Component c in copies)
					RemapFields(c, map);
			}
			finally
			{
				s_deferAwake--;
				BuildingAsset = wasAsset;
			}
			if (s_deferAwake == 0)
				AwakeTree(root, null);
			if (original is Component)
				return map[original];
			return root;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> copies)
		{
			GameObject go = new GameObject(source.name);
			go.tag = source.tag;
			go.layer = source.layer;
			go.m_activeSelf = source.m_activeSelf;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null)
				go.transform.SetParentKeepLocal(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.m_components)
			{
				if (c is Transform || c.m_destroyed)
					continue;
				Component copy = (Component)c.CloneShallow();
				copy.m_gameObject = go;
				copy.m_awoken = false;
				if (copy is MonoBehaviour)
					((MonoBehaviour)copy).m_started = false;
				go.m_components.Add(copy);
				map[c] = copy;
				copies.Add(copy);
			}
			foreach (Transform child in source.transform.m_children)
				CopyTree(child.gameObject, go.transform, map, copies);
			return go;
		}

		// a field that pointed into the copied hierarchy points at the copy; arrays and lists are copied
		static void RemapFields(Component c, Dictionary<Object, Object> map)
		{
			// Only fields holding an Object directly, an array or a List<> are remapped;
			// references inside other objects, such as a nested class or a dictionary, are left as
			// they are, whereas Unity's Instantiate also remaps those its serializer reaches
			// inside nested serializable classes.
			for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = f.GetValue(c);
					if (value == null)
						continue;
					if (value is Object)
					{
						Object mapped;
						if (map.TryGetValue((Object)value, out mapped))
							f.SetValue(c, mapped);
					}
					else if (value is Array)
					{
						Array copy = (Array)((Array)value).Clone();
						if (typeof(Object).IsAssignableFrom(copy.GetType().GetElementType()))
						{
							for (int i = 0; i < copy.Length; i++)
							{
								Object item = copy.GetValue(i) as Object;
								Object mapped;
								if (!ReferenceEquals(item, null) && map.TryGetValue(item, out mapped))
									copy.SetValue(mapped, i);
							}
						}
						f.SetValue(c, copy);
					}
					else if (value is IList && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						IList copy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object item in (IList)value)
						{
							Object mapped;
							if (item is Object && map.TryGetValue((Object)item, out mapped))
								copy.Add(mapped);
							else
								copy.Add(item);
						}
						f.SetValue(c, copy);
					}
				}
			}
		}

		internal static void QueueDestroy(Object obj, float time)
		{
			s_destroys.Add(new DestroyEntry { target = obj, time = time });
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null)
				return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Behaviour b in ActiveBehaviours(go))
					Message(b, "OnDisable", null);
				DestroyTree(go);
				if (go.transform.m_parent != null)
					go.transform.m_parent.m_children.Remove(go.transform);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				if (c is Transform)
				{
					DestroyNow(c.gameObject);
					return;
				}
				Behaviour b = c as Behaviour;
				if (b != null && b.m_awoken && b.isActiveAndEnabled)
					Message(b, "OnDisable", null);
				if (c.m_awoken)
					Message(c, "OnDestroy", null);
				c.m_destroyed = true;
				c.gameObject.m_components.Remove(c);
				return;
			}
			obj.m_destroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			foreach (Transform child in go.transform.m_children.ToArray())
				DestroyTree(child.gameObject);
			foreach (Component c in go.m_components.ToArray())
			{
				if (c.m_awoken)
					Message(c, "OnDestroy", null);
				c.m_destroyed = true;
			}
			go.m_destroyed = true;
			s_objects.Remove(go);
		}

		// ---- messages ---------------------------------------------------------------------------

		// the most derived method of that name, the overload that takes the value (or none) first
		static MethodInfo FindMethod(Type type, string name, int argCount)
		{
			string key = type.FullName + "::" + name + "/" + argCount;
			MethodInfo found;
			if (s_methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					int count = m.GetParameters().Length;
					if (m.Name == name && count <= 1 && !m.IsGenericMethodDefinition && (found == null || count == argCount))
						found = m;
				}
			}
			s_methods[key] = found;
			return found;
		}

		// calls the method by name (private too), with the value when it takes one; null when there is none
		internal static object Call(Object target, string methodName, object value = null)
		{
			bool called;
			return Call(target, methodName, value, out called);
		}

		static object Call(Object target, string methodName, object value, out bool called)
		{
			called = false;
			MethodInfo m = FindMethod(target.GetType(), methodName, value == null ? 0 : 1);
			if (m == null)
				return null;
			called = true;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				if (value == null && pt.IsValueType)
					value = Activator.CreateInstance(pt);
				args[0] = value;
			}
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			catch (ArgumentException e)
			{
				Debug.LogError("Failed to call function " + methodName + " of class " + target.GetType().Name + ": " + e.Message);
			}
			return null;
		}

		// a message to one component: a method that returns IEnumerator starts as a coroutine, as in Unity
		internal static bool Message(Object target, string methodName, object value)
		{
			bool called;
			object result = Call(target, methodName, value, out called);
			IEnumerator routine = result as IEnumerator;
			if (routine != null && target is MonoBehaviour)
				StartCoroutine((MonoBehaviour)target, routine);
			return called;
		}

		// the message to every behaviour of an active object
		internal static bool Message(GameObject go, string methodName, object value)
		{
			if (!go.activeInHierarchy)
				return false;
			bool received = false;
			foreach (Component c in go.m_components.ToArray())
			{
				if (c is MonoBehaviour && !c.m_destroyed)
					received |= Message(c, methodName, value);
			}
			return received;
		}

		// ---- coroutines and invokes -------------------------------------------------------------

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine);
			if (co.Step())
				s_coroutines.Add(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_coroutines)
			{
				if (co.m_owner == (object)owner)
					co.m_done = true;
			}
			s_coroutines.RemoveAll(co => co.m_done);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (co.m_done)
					continue;
				if (co.m_owner.m_destroyed || !co.m_owner.gameObject.activeInHierarchy)
				{
					co.m_done = true;
					continue;
				}
				co.Step();
			}
			s_coroutines.RemoveAll(co => co.m_done);
		}

		internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
		{
			s_invokes.Add(new InvokeEntry { owner = owner, methodName = methodName, time = Time.time + time, repeatRate = repeatRate });
		}

		internal static void CancelInvokes(MonoBehaviour owner)
		{
			s_invokes.RemoveAll(e => e.owner == owner);
		}

		static void RunInvokes()
		{
			foreach (InvokeEntry e in s_invokes.ToArray())
			{
				if (e.owner.m_destroyed)
				{
					s_invokes.Remove(e);
					continue;
				}
				if (e.time > Time.time + 1e-5f || !s_invokes.Contains(e))
					continue;
				if (e.repeatRate < 0f)
					s_invokes.Remove(e);
				else
					e.time += Math.Max(e.repeatRate, Time.deltaTime);
				Message(e.owner, e.methodName, null);
			}
		}

		// ---- physics: trigger enter, stay and exit between overlapping colliders ----------------

		static void Physics()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in s_objects)
			{
				if (!go.activeInHierarchy)
					continue;
				foreach (Component c in go.m_components)
				{
					Collider col = c as Collider;
					if (col != null && col.enabled && !col.m_destroyed)
						colliders.Add(col);
				}
			}
			HashSet<long> touching = new HashSet<long>();
			List<Collider[]> events = new List<Collider[]>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Unlike Unity, no Rigidbody is needed on either collider for trigger
					// messages, overlap is tested on the axis-aligned bounds alone, and a pair
					// with no trigger gets no collision message at all.
					if ((!a.isTrigger && !b.isTrigger) || a.gameObject == b.gameObject || !a.bounds.Intersects(b.bounds))
						continue;
					long key = PairKey(a, b);
					touching.Add(key);
					events.Add(new Collider[] { a, b, s_touching.Contains(key) ? null : a });
				}
			}
			HashSet<long> before = s_touching;
			s_touching = touching;
			foreach (Collider[] e in events)
			{
				string message = e[2] == null ? "OnTriggerStay" : "OnTriggerEnter";
				Message(e[0].gameObject, message, e[1]);
				Message(e[1].gameObject, message, e[0]);
			}
			foreach (long key in before)
			{
				if (touching.Contains(key))
					continue;
				Collider a = FindCollider((int)(key >> 32), colliders), b = FindCollider((int)key, colliders);
				if (a != null && b != null)
				{
					Message(a.gameObject, "OnTriggerExit", b);
					Message(b.gameObject, "OnTriggerExit", a);
				}
			}
		}

		static long PairKey(Collider a, Collider b)
		{
			long ia = (uint)a.GetInstanceID(), ib = (uint)b.GetInstanceID();
			return ia < ib ? (ia << 32) | ib : (ib << 32) | ia;
		}

		static Collider FindCollider(int id, List<Collider> colliders)
		{
			foreach (Collider c in colliders)
			{
				if ((uint)c.GetInstanceID() == (uint)id)
					return c;
			}
			return null;
		}
	}
}
