// Stand-in for the Unity engine (no engine is to be had here): game objects and their components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> pComponents = new List<Component>();
		internal bool pActiveSelf = true;
		internal bool pIsPrefab;
		string pName;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			pName = name;
			EngineHost.RegisterObject(this);
			EngineHost.CreateComponent(this, typeof(Transform));
		}

		public override string name { get { return pName; } set { pName = value; } }

		public Transform transform { get { return (Transform)pComponents[0]; } }

		public GameObject gameObject { get { return this; } }

		public int layer { get; set; }

		public bool activeSelf { get { return pActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.pParent)
				{
					if (!t.gameObject.pActiveSelf) return false;
				}
				return !pDestroyed;
			}
		}

		public void SetActive(bool value)
		{
			// Deactivating only clears the flag here; Unity also calls OnDisable on the object's
			// enabled behaviours.
			if (pActiveSelf == value) return;
			pActiveSelf = value;
			if (value && activeInHierarchy) EngineHost.AwakeHierarchy(this);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in pComponents)
			{
				if (c is T t && !c.pDestroyed) return t;
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in pComponents)
			{
				if (type.IsInstanceOfType(c) && !c.pDestroyed) return c;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
			}
			Component c = EngineHost.CreateComponent(this, type);
			EngineHost.FillSerializedDefaults(c);
			if (activeInHierarchy) EngineHost.AwakeComponent(c);
			return c;
		}

		/// <summary>The first active scene object of that name, or null.</summary>
		public static GameObject Find(string name) { return EngineHost.FindObject(name); }
	}

	public class Component : Object
	{
		internal GameObject pGameObject;
		internal long pOrder;
		internal bool pAwoken;
		internal bool pStarted;

		public GameObject gameObject { get { return pGameObject; } }

		public Transform transform { get { return pGameObject.transform; } }

		public override string name { get { return pGameObject.name; } set { pGameObject.name = value; } }

		public T GetComponent<T>() { return pGameObject.GetComponent<T>(); }

		public Component GetComponent(Type type) { return pGameObject.GetComponent(type); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain flag here: changing it calls nothing, while Unity calls OnEnable or OnDisable
		/// when it changes.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour { }
}
