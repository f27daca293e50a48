using UnityEngine;

/// <summary>
/// Base of every submenu that clMenuManager opens and closes. The menu manager registers the
/// observers and springs the components in when it opens the submenu, and the reverse when it
/// closes it.
/// </summary>
public class clSubMenu : MonoBehaviour
{
	// A clFadeShadow (with its clMenuColorFader) shown behind the submenu; may stay empty.
	public GameObject shadowPrefab;

	private clFadeShadow pShadow;

	public virtual void SpringInComponents()
	{
	}

	public virtual void SpringOutComponents()
	{
	}

	public virtual void RegisterObservers()
	{
	}

	public virtual void UnRegisterObservers()
	{
	}

	/// <summary>
	/// The shadow reparents itself under the MenuManager and fades in (clFadeShadow.Start).
	/// </summary>
	public void AttachShadow()
	{
		if (shadowPrefab != null)
		{
			GameObject lObject = Instantiate(shadowPrefab) as GameObject;
			pShadow = lObject.GetComponent<clFadeShadow>();
		}
	}

	/// <summary>
	/// The shadow fades out and destroys itself.
	/// </summary>
	public void RemoveShadow()
	{
		if (pShadow != null)
		{
			pShadow.RequestfadeOut();
			pShadow = null;
		}
	}
}
