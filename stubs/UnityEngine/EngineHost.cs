// Stand-in for the Unity engine (no engine is to be had here): the scene, the life cycle of its
// components, prefabs and Resources, and the frame loop. The host (the player, or a test) builds
// the scene inside BeginBuild/EndBuild, registers prefabs, and calls Step once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<Component> sComponents = new List<Component>();
		static readonly List<Component> sAwakeQueue = new List<Component>();
		static readonly List<KeyValuePair<Object, float>> sDestroys = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, GameObject> sPrefabs = new Dictionary<string, GameObject>();
		static readonly List<string> sLayers = new List<string>();
		static readonly HashSet<long> sContacts = new HashSet<long>();
		static readonly Dictionary<(Type, string), MethodInfo> sMessages = new Dictionary<(Type, string), MethodInfo>();
		static int sBuildDepth;
		static long sOrder;

		/// <summary>Exceptions thrown by the scripts' messages: the engine logs them and goes on.</summary>
		public static readonly List<string> Errors = new List<string>();

		// ---------------------------------------------------------------- host calls

		/// <summary>Clears the whole scene and the stand-in's own static state.</summary>
		public static void Reset()
		{
			foreach (GameObject o in sObjects) o.pDestroyed = true;
			foreach (Component c in sComponents) c.pDestroyed = true;
			foreach (GameObject p in sPrefabs.Values) MarkDestroyed(p);
			sObjects.Clear();
			sComponents.Clear();
			sAwakeQueue.Clear();
			sDestroys.Clear();
			sPrefabs.Clear();
			sLayers.Clear();
			sContacts.Clear();
			Errors.Clear();
			sBuildDepth = 0;
			Time.Reset();
			Input.Reset();
			Random.Reset();
			Application.Reset();
			SystemInfo.deviceType = DeviceType.Handheld;
		}

		/// <summary>While building, Awakes wait until EndBuild, then run in creation order.</summary>
		public static void BeginBuild() { sBuildDepth++; }

		public static void EndBuild()
		{
			if (--sBuildDepth > 0) return;
			List<Component> lQueue = sAwakeQueue.OrderBy(c => c.pOrder).ToList();
			sAwakeQueue.Clear();
			foreach (Component c in lQueue) AwakeComponent(c);
		}

		/// <summary>Takes a built hierarchy out of the scene: it becomes a prefab to instantiate.</summary>
		public static GameObject MakePrefab(GameObject aRoot)
		{
			foreach (GameObject o in Hierarchy(aRoot))
			{
				o.pIsPrefab = true;
				sObjects.Remove(o);
				foreach (Component c in o.pComponents)
				{
					sComponents.Remove(c);
					sAwakeQueue.Remove(c);
				}
			}
			return aRoot;
		}

		/// <summary>Makes a prefab that Resources.Load finds under that path.</summary>
		public static void RegisterPrefab(string aPath, GameObject aRoot) { sPrefabs[aPath] = MakePrefab(aRoot); }

		public static void DeclareLayer(string aName) { if (!sLayers.Contains(aName)) sLayers.Add(aName); }

		/// <summary>Runs one frame: pending Starts, Updates, trigger contacts, LateUpdates, destroys.</summary>
		public static void Step()
		{
			Time.BeginFrame();
			for (bool lAny = true; lAny; )
			{
				lAny = false;
				foreach (MonoBehaviour b in Behaviours())
				{
					if (b.pAwoken && !b.pStarted && IsLive(b))
					{
						b.pStarted = true;
						Send(b, "Start");
						lAny = true;
					}
				}
			}
			SendToStarted("Update");
			TriggerContacts();
			SendToStarted("LateUpdate");
			ProcessDestroys();
			Input.EndFrame();
		}

		/// <summary>Live scene objects, in creation order.</summary>
		public static IEnumerable<GameObject> SceneObjects() { return sObjects.Where(o => !o.pDestroyed).ToList(); }

		/// <summary>Live components of that type on active scene objects, in creation order.</summary>
		public static List<T> FindAll<T>() where T : Component
		{
			return sComponents.OfType<T>().Where(c => !c.pDestroyed && c.gameObject.activeInHierarchy).ToList();
		}

		// ---------------------------------------------------------------- engine internals

		internal static IEnumerable<Component> SceneComponents() { return sComponents; }

		internal static void RegisterObject(GameObject aObject) { sObjects.Add(aObject); }

		internal static Component CreateComponent(GameObject aObject, Type aType)
		{
			Component c = (Component)Activator.CreateInstance(aType, true);
			c.pGameObject = aObject;
			c.pOrder = ++sOrder;
			aObject.pComponents.Add(c);
			if (!aObject.pIsPrefab) sComponents.Add(c);
			return c;
		}

		/// <summary>Arrays, lists and serializable classes in serialized fields are never null.</summary>
		internal static void FillSerializedDefaults(object aTarget)
		{
			foreach (FieldInfo f in SerializedFields(aTarget.GetType()))
			{
				if (f.GetValue(aTarget) != null) continue;
				Type t = f.FieldType;
				if (t.IsArray) f.SetValue(aTarget, Array.CreateInstance(t.GetElementType(), 0));
				else if (IsList(t) || IsSerializableClass(t)) f.SetValue(aTarget, Activator.CreateInstance(t));
			}
		}

		internal static void AwakeComponent(Component c)
		{
			if (c.pAwoken || c.pDestroyed || c.pGameObject.pIsPrefab) return;
			if (sBuildDepth > 0)
			{
				if (!sAwakeQueue.Contains(c)) sAwakeQueue.Add(c);
				return;
			}
			c.pAwoken = true;
			if (c is MonoBehaviour) Send(c, "Awake");
		}

		/// <summary>Awakes what was waiting on an object that has just become active.</summary>
		internal static void AwakeHierarchy(GameObject aObject)
		{
			foreach (GameObject o in Hierarchy(aObject))
			{
				if (!o.activeInHierarchy) continue;
				foreach (Component c in o.pComponents.ToList()) AwakeComponent(c);
			}
		}

		internal static GameObject FindObject(string aName)
		{
			return sObjects.FirstOrDefault(o => !o.pDestroyed && o.name == aName && o.activeInHierarchy);
		}

		internal static int LayerIndex(string aName)
		{
			int i = sLayers.IndexOf(aName);
			return i < 0 ? -1 : 8 + i;
		}

		internal static Object LoadPrefab(string aPath)
		{
			return sPrefabs.TryGetValue(aPath, out GameObject p) ? p : null;
		}

		internal static void ScheduleDestroy(Object aObject, float aDelay)
		{
			if (aObject == null) return;
			sDestroys.Add(new KeyValuePair<Object, float>(aObject, Time.time + aDelay));
		}

		static void ProcessDestroys()
		{
			List<KeyValuePair<Object, float>> lDue = sDestroys.Where(d => d.Value <= Time.time).ToList();
			foreach (KeyValuePair<Object, float> d in lDue)
			{
				sDestroys.Remove(d);
				DestroyNow(d.Key);
			}
			if (lDue.Count > 0)
			{
				sObjects.RemoveAll(o => o.pDestroyed);
				sComponents.RemoveAll(c => c.pDestroyed);
			}
		}

		static void DestroyNow(Object aObject)
		{
			// No message is sent to a destroyed behaviour here, whereas Unity sends OnDestroy to
			// each MonoBehaviour it destroys.
			if (aObject.pDestroyed) return;
			if (aObject is GameObject go)
			{
				Transform lParent = go.transform.pParent;
				if (lParent != null) lParent.pChildren.Remove(go.transform);
				MarkDestroyed(go);
			}
			else if (aObject is Component c)
			{
				c.pDestroyed = true;
				c.pGameObject.pComponents.Remove(c);
			}
			else aObject.pDestroyed = true;
		}

		static void MarkDestroyed(GameObject aRoot)
		{
			foreach (GameObject o in Hierarchy(aRoot))
			{
				o.pDestroyed = true;
				foreach (Component c in o.pComponents) c.pDestroyed = true;
			}
		}

		static List<GameObject> Hierarchy(GameObject aRoot)
		{
			List<GameObject> lAll = new List<GameObject> { aRoot };
			for (int i = 0; i < lAll.Count; i++)
			{
				foreach (Transform t in lAll[i].transform.pChildren) lAll.Add(t.gameObject);
			}
			return lAll;
		}

		static bool IsLive(Behaviour b)
		{
			return !b.pDestroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Behaviours() { return sComponents.OfType<MonoBehaviour>().ToList(); }

		static void SendToStarted(string aMessage)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.pStarted && IsLive(b)) Send(b, aMessage);
			}
		}

		/// <summary>Calls a message method found by name, private or public, as the engine does.</summary>
		static void Send(Component aTarget, string aMessage, params object[] aArgs)
		{
			MethodInfo m = FindMessage(aTarget.GetType(), aMessage, aArgs.Length);
			if (m == null) return;
			try
			{
				m.Invoke(aTarget, aArgs.Length == 0 ? null : aArgs);
			}
			catch (TargetInvocationException e)
			{
				Exception lInner = e.InnerException ?? e;
				string lLine = "[exception] " + aTarget.GetType().Name + "." + aMessage + ": " + lInner.GetType().Name + ": " + lInner.Message
					+ Environment.NewLine + lInner.StackTrace;
				Errors.Add(lLine);
				Debug.Log(lLine);
			}
		}

		static MethodInfo FindMessage(Type aType, string aName, int aArgCount)
		{
			if (sMessages.TryGetValue((aType, aName), out MethodInfo lFound)) return lFound;
			for (Type t = aType; lFound == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				lFound = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == aName && m.GetParameters().Length == aArgCount);
			}
			sMessages[(aType, aName)] = lFound;
			return lFound;
		}

		/// <summary>Boxes of enabled BoxColliders on active objects that start to overlap.</summary>
		static void TriggerContacts()
		{
			List<BoxCollider> lColliders = sComponents.OfType<BoxCollider>()
				.Where(c => !c.pDestroyed && c.enabled && c.gameObject.activeInHierarchy).ToList();
			List<Vector3[]> lBoxes = lColliders.Select(WorldBox).ToList();
			HashSet<long> lNow = new HashSet<long>();
			List<KeyValuePair<BoxCollider, BoxCollider>> lEnter = new List<KeyValuePair<BoxCollider, BoxCollider>>();
			for (int i = 0; i < lColliders.Count; i++)
			{
				for (int j = i + 1; j < lColliders.Count; j++)
				{
					if (lColliders[i].gameObject == lColliders[j].gameObject || !Overlap(lBoxes[i], lBoxes[j])) continue;
					long lKey = Math.Min(lColliders[i].pOrder, lColliders[j].pOrder) << 32 | Math.Max(lColliders[i].pOrder, lColliders[j].pOrder);
					lNow.Add(lKey);
					if (!sContacts.Contains(lKey)) lEnter.Add(new KeyValuePair<BoxCollider, BoxCollider>(lColliders[i], lColliders[j]));
				}
			}
			sContacts.Clear();
			sContacts.UnionWith(lNow);
			foreach (KeyValuePair<BoxCollider, BoxCollider> p in lEnter)
			{
				SendTrigger(p.Key, p.Value);
				SendTrigger(p.Value, p.Key);
			}
		}

		static void SendTrigger(Collider aSelf, Collider aOther)
		{
			foreach (MonoBehaviour b in aSelf.gameObject.pComponents.OfType<MonoBehaviour>().ToList())
			{
				if (IsLive(b)) Send(b, "OnTriggerEnter", aOther);
			}
		}

		static Vector3[] WorldBox(BoxCollider c)
		{
			Vector3 lScale = c.transform.lossyScale;
			Vector3 lHalf = new Vector3(Math.Abs(c.size.x * lScale.x), Math.Abs(c.size.y * lScale.y), Math.Abs(c.size.z * lScale.z)) / 2f;
			// The box stays axis-aligned here: rotation moves its centre but does not turn it,
			// whereas Unity tests the rotated box.
			Vector3 lCenter = c.transform.TransformPoint(c.center);
			return new[] { lCenter - lHalf, lCenter + lHalf };
		}

		static bool Overlap(Vector3[] a, Vector3[] b)
		{
			return a[0].x <= b[1].x && b[0].x <= a[1].x && a[0].y <= b[1].y && b[0].y <= a[1].y && a[0].z <= b[1].z && b[0].z <= a[1].z;
		}

		// ---------------------------------------------------------------- Instantiate

		/// <summary>
		/// A fresh copy of a game object's hierarchy (or of the one a component is on): serialized
		/// fields are copied, and references into the copied hierarchy point into the new one.
		/// </summary>
		internal static Object Clone(Object aOriginal)
		{
			GameObject lRoot = aOriginal is Component oc ? oc.gameObject : (GameObject)aOriginal;
			Dictionary<Object, Object> lMap = new Dictionary<Object, Object>();
			BeginBuild();
			GameObject lCopy = CloneObject(lRoot, null, lMap);
			lCopy.name = lRoot.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> p in lMap.ToList())
			{
				if (p.Key is Component && !(p.Key is Transform)) CopyFields(p.Key, p.Value, lMap);
			}
			foreach (KeyValuePair<Object, Object> p in lMap)
			{
				if (p.Value is GameObject o && o.activeInHierarchy) foreach (Component c in o.pComponents) AwakeComponent(c);
			}
			EndBuild();
			return lMap[aOriginal];
		}

		static GameObject CloneObject(GameObject aSource, Transform aParent, Dictionary<Object, Object> aMap)
		{
			GameObject lCopy = new GameObject(aSource.name);
			lCopy.layer = aSource.layer;
			lCopy.pActiveSelf = aSource.pActiveSelf;
			Transform t = lCopy.transform;
			t.pParent = aParent;
			if (aParent != null) aParent.pChildren.Add(t);
			t.localPosition = aSource.transform.localPosition;
			t.localRotation = aSource.transform.localRotation;
			t.localScale = aSource.transform.localScale;
			aMap[aSource] = lCopy;
			aMap[aSource.transform] = t;
			foreach (Component c in aSource.pComponents)
			{
				if (!(c is Transform)) aMap[c] = CreateComponent(lCopy, c.GetType());
			}
			foreach (Transform child in aSource.transform.pChildren) CloneObject(child.gameObject, t, aMap);
			return lCopy;
		}

		static void CopyFields(object aSource, object aTarget, Dictionary<Object, Object> aMap)
		{
			foreach (FieldInfo f in SerializedFields(aSource.GetType()))
			{
				f.SetValue(aTarget, CopyValue(f.GetValue(aSource), f.FieldType, aMap));
			}
			if (aSource is Behaviour sb) ((Behaviour)aTarget).enabled = sb.enabled;
			if (aSource is Renderer sr) ((Renderer)aTarget).enabled = sr.enabled;
			if (aSource is Collider sc) ((Collider)aTarget).enabled = sc.enabled;
			CopyProperties(aSource, aTarget);
		}

		/// <summary>The stand-in's own components keep their state in properties.</summary>
		static void CopyProperties(object aSource, object aTarget)
		{
			if (aSource is MonoBehaviour) return;
			foreach (PropertyInfo p in aSource.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
			{
				if (p.CanRead && p.CanWrite && p.DeclaringType != typeof(Object) && p.DeclaringType != typeof(Component))
				{
					p.SetValue(aTarget, p.GetValue(aSource));
				}
			}
		}

		static object CopyValue(object aValue, Type aType, Dictionary<Object, Object> aMap)
		{
			if (aValue == null) return null;
			if (aValue is Object o) return aMap.TryGetValue(o, out Object lMapped) ? lMapped : o;
			if (aValue is Array arr)
			{
				Array lCopy = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
				for (int i = 0; i < arr.Length; i++) lCopy.SetValue(CopyValue(arr.GetValue(i), null, aMap), i);
				return lCopy;
			}
			if (IsList(aValue.GetType()))
			{
				IList lCopy = (IList)Activator.CreateInstance(aValue.GetType());
				foreach (object e in (IList)aValue) lCopy.Add(CopyValue(e, null, aMap));
				return lCopy;
			}
			if (IsSerializableClass(aValue.GetType()))
			{
				object lCopy = Activator.CreateInstance(aValue.GetType(), true);
				CopyFields(aValue, lCopy, aMap);
				return lCopy;
			}
			return aValue;
		}

		static IEnumerable<FieldInfo> SerializedFields(Type aType)
		{
			for (Type t = aType; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly
						&& !typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						yield return f;
					}
				}
			}
		}

		static bool IsList(Type t) { return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>); }

		static bool IsSerializableClass(Type t)
		{
			return t.IsClass && !typeof(Object).IsAssignableFrom(t) && t != typeof(string) && !t.IsArray && t.IsDefined(typeof(SerializableAttribute), false);
		}
	}
}
