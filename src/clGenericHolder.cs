using UnityEngine;

/// <summary>
/// Keeps a game object together with its transform and its script of type T.
/// </summary>
public class clGenericHolder<T> where T : Component
{
	public GameObject	pObject;
	public Transform	pTransform;
	public T			pScript;

	public void mAssign(ref GameObject aObject)
	{
		pObject		= aObject;
		pTransform	= aObject.transform;
		pScript		= aObject.GetComponent<T>();
	}
}
