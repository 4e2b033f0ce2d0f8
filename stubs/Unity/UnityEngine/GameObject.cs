// Stand-in for UnityEngine.GameObject (not Unity): components, activation, tags, layers, messages and the searches by name or tag.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_isAsset;
		internal bool m_keepOnLoad;
		Transform m_transform;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			m_isAsset = EngineDriver.BuildingAsset;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			EngineDriver.AddObject(this);
		}

		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components)
				AddComponent(t);
		}

		public Transform transform
		{
			get { return m_transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_activeSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!m_activeSelf || m_destroyed)
					return false;
				Transform parent = m_transform.parent;
				return parent == null || parent.gameObject.activeInHierarchy;
			}
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
				return;
			List<Behaviour> wereEnabled = EngineDriver.ActiveBehaviours(this);
			m_activeSelf = value;
			EngineDriver.ActivationChanged(this, wereEnabled);
		}

		public void SetActiveRecursively(bool state)
		{
			List<Behaviour> wereEnabled = EngineDriver.ActiveBehaviours(this);
			SetSelfRecursively(state);
			EngineDriver.ActivationChanged(this, wereEnabled);
		}

		void SetSelfRecursively(bool state)
		{
			m_activeSelf = state;
			foreach (Transform child in m_transform.m_children.ToArray())
				child.gameObject.SetSelfRecursively(state);
		}

		public bool CompareTag(string value)
		{
			return tag == value;
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.m_gameObject = this;
			m_components.Add(c);
			EngineDriver.ComponentAdded(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
			{
				if (type.IsInstanceOfType(c) && !c.m_destroyed)
					return c;
			}
			return null;
		}

		public T GetComponent<T>() where T : Component
		{
			return GetComponent(typeof(T)) as T;
		}

		public Component[] GetComponents(Type type)
		{
			List<Component> list = new List<Component>();
			foreach (Component c in m_components)
			{
				if (type.IsInstanceOfType(c) && !c.m_destroyed)
					list.Add(c);
			}
			return list.ToArray();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return Array.ConvertAll(GetComponents(typeof(T)), c => (T)c);
		}

		public Component GetComponentInChildren(Type type)
		{
			if (!activeInHierarchy)
				return null;
			Component c = GetComponent(type);
			if (c != null)
				return c;
			foreach (Transform child in m_transform.m_children)
			{
				c = child.gameObject.GetComponentInChildren(type);
				if (c != null)
					return c;
			}
			return null;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			return GetComponentInChildren(typeof(T)) as T;
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> list = new List<Component>();
			CollectInChildren(type, includeInactive, list);
			return list.ToArray();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)c);
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			return GetComponentsInChildren<T>(false);
		}

		void CollectInChildren(Type type, bool includeInactive, List<Component> list)
		{
			if (!includeInactive && !activeInHierarchy)
				return;
			list.AddRange(GetComponents(type));
			foreach (Transform child in m_transform.m_children)
				child.gameObject.CollectInChildren(type, includeInactive, list);
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = EngineDriver.Message(this, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
		}

		public void BroadcastMessage(string methodName)
		{
			BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, object value)
		{
			BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			BroadcastMessage(methodName, null, options);
		}

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = Broadcast(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("BroadcastMessage " + methodName + " has no receiver! (" + name + ")");
		}

		bool Broadcast(string methodName, object value)
		{
			if (!activeInHierarchy)
				return false;
			bool received = EngineDriver.Message(this, methodName, value);
			foreach (Transform child in m_transform.m_children.ToArray())
				received |= child.gameObject.Broadcast(methodName, value);
			return received;
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject Find(string name)
		{
			return EngineDriver.FindByPath(name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectWithTag(tag);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] all = FindGameObjectsWithTag(tag);
			return all.Length > 0 ? all[0] : null;
		}

		/// <summary>
		/// A tag that no active object carries gives an empty array here, and no tag is ever
		/// checked for being defined; Unity throws when the tag is not defined in its tag manager.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> list = new List<GameObject>();
			foreach (GameObject go in EngineDriver.SceneObjects())
			{
				if (go.tag == tag && go.activeInHierarchy)
					list.Add(go);
			}
			return list.ToArray();
		}
	}
}
