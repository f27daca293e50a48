using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows popups made from popupPrefab (a clPopupYesNo) and returns their ids, counting from 1.
/// A popup's button dismisses that popup and then posts the caller's notification.
/// </summary>
public class clPopupManager : MonoBehaviour
{
	// Posted by every popup's button, with the popup's id as data.
	private const string cNTF_POPUP_BTN = "NTF_POPUP_BTN";

	public GameObject popupPrefab;

	private int pLastID = 0;
	private Dictionary<int, clPopupYesNo> pPopups = new Dictionary<int, clPopupYesNo>();
	private Dictionary<int, string> pNotifications = new Dictionary<int, string>();

	/// <summary>
	/// A popup with one button. aType and aX are not used.
	/// </summary>
	public int RequestPopupOK(int aType, string aCaption, string aMessage, string aButtonText, string aNotification, bool aX)
	{
		return mShowPopup(aCaption, aMessage, aButtonText, aNotification, true);
	}

	/// <summary>
	/// A popup with no buttons, closed by RequestDismissPopUp. aType, aX and aY are not used.
	/// </summary>
	public int RequestPopupNoButtons(int aType, string aCaption, string aMessage, string aText, bool aX, int aY)
	{
		return mShowPopup(aCaption, aMessage, aText, null, false);
	}

	public void RequestDismissPopUp(int aID)
	{
		clPopupYesNo lPopup;
		if (!pPopups.TryGetValue(aID, out lPopup)) return;

		pPopups.Remove(aID);
		pNotifications.Remove(aID);
		lPopup.gameObject.SetActive(false);
		Destroy(lPopup.gameObject);
	}

	public void NTF_POPUP_BTN(clNotification aNotification)
	{
		int lID = int.Parse((string)aNotification.data);
		string lNotification;
		if (!pNotifications.TryGetValue(lID, out lNotification)) return;

		RequestDismissPopUp(lID);

		if (!string.IsNullOrEmpty(lNotification))
		{
			clNotificationCenter.PostNotification(this, lNotification);
		}
	}

	private int mShowPopup(string aCaption, string aMessage, string aButtonText, string aNotification, bool aButtonA)
	{
		// Registered here (not once in Awake) so it holds even after the notification center was cleared.
		clNotificationCenter.AddObserver(this, cNTF_POPUP_BTN);

		GameObject lObject = Instantiate(popupPrefab) as GameObject;
		lObject.transform.parent = transform;
		// Nearer the menu camera than the menus, so its buttons win the touch.
		lObject.transform.localPosition = new Vector3(0f, 0f, -2f);

		clPopupYesNo lPopup = lObject.GetComponent<clPopupYesNo>();
		lPopup.popupID = ++pLastID;
		lPopup.SetCaption(aCaption);
		lPopup.SetMessage(aMessage);
		lPopup.SetButtonAText(aButtonText);
		// After popupID is set: the button's hash is the id.
		lPopup.SetButtonANotification(cNTF_POPUP_BTN);
		lPopup.buttonA.gameObject.SetActive(aButtonA);
		lPopup.buttonB.gameObject.SetActive(false);
		lPopup.pivot.SpringToShowingPosition();

		pPopups[lPopup.popupID] = lPopup;
		pNotifications[lPopup.popupID] = aNotification;
		return lPopup.popupID;
	}
}
