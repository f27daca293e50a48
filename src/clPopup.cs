using UnityEngine;

/// <summary>
/// Base of the popups made by clPopupManager. The subclasses fill the texts and buttons.
/// </summary>
public class clPopup : MonoBehaviour
{
	public clMenuPositionComponent pivot;
	public int popupID;

	public virtual void SetCaption(string captionString)
	{
	}

	public virtual void SetMessage(string textString)
	{
	}

	public virtual void SetButtonAText(string textString)
	{
	}

	public virtual void SetButtonANotification(string notificationName)
	{
	}

	public virtual void SetButtonBText(string textString)
	{
	}

	public virtual void SetButtonBNotification(string notificationName)
	{
	}

	public virtual void SetButtonCText(string textString)
	{
	}

	public virtual void SetButtonCNotification(string notificationName)
	{
	}
}
