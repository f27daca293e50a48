using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Delivers named notifications to the observers registered for that name, by calling the
/// observer's method of the same name (with the clNotification when it takes one parameter).
/// </summary>
public static class clNotificationCenter
{
	private static Dictionary<string, List<Component>> pObservers = new Dictionary<string, List<Component>>();

	// Method found per (runtime type, name); null when the type has none.
	private static Dictionary<(Type, string), MethodInfo> pMethods = new Dictionary<(Type, string), MethodInfo>();

	public static void AddObserver(Component aObserver, string aName)
	{
		List<Component> lList;
		if (!pObservers.TryGetValue(aName, out lList))
		{
			lList = new List<Component>();
			pObservers[aName] = lList;
		}
		if (!lList.Contains(aObserver)) lList.Add(aObserver);
	}

	public static void RemoveObserver(Component aObserver, string aName)
	{
		List<Component> lList;
		if (pObservers.TryGetValue(aName, out lList)) lList.Remove(aObserver);
	}

	public static void PostNotification(Component aSender, string aName, object aData = null)
	{
		List<Component> lList;
		if (!pObservers.TryGetValue(aName, out lList)) return;

		clNotification lNotification = new clNotification(aSender, aName, aData);

		// A copy, so observers may add or remove observers while this post is delivered.
		foreach (Component lObserver in lList.ToArray())
		{
			if (lObserver == null) continue;

			MethodInfo lMethod = mFindMethod(lObserver.GetType(), aName);
			if (lMethod == null) continue;

			object[] lArgs = (lMethod.GetParameters().Length == 1) ? new object[] { lNotification } : null;
			lMethod.Invoke(lObserver, BindingFlags.DoNotWrapExceptions, null, lArgs, null);
		}
	}

	/// <summary>
	/// Drops every observer (between runs and tests).
	/// </summary>
	public static void Clear()
	{
		pObservers.Clear();
	}

	private static MethodInfo mFindMethod(Type aType, string aName)
	{
		MethodInfo lFound;
		if (pMethods.TryGetValue((aType, aName), out lFound)) return lFound;

		lFound = null;
		foreach (MethodInfo lMethod in aType.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (lMethod.Name == aName && lMethod.GetParameters().Length <= 1)
			{
				lFound = lMethod;
				break;
			}
		}
		pMethods[(aType, aName)] = lFound;
		return lFound;
	}
}
