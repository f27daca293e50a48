/*
 * Fills a two-button popup with caption, message and button labels, and wires each button to a
 * notification name tagged with the popup's ID. Start only reports missing scene references. After
 * that, each setter writes straight into its assigned TextMesh or touch component, in any order.
 */
using UnityEngine;

//-----------------------------------------------------------
// Dialogs - Notification Button
//-----------------------------------------------------------
public class clPopupYesNo : clPopup
{
	public TextMesh	caption;
	public TextMesh	message;
	public clMenuTouchComponent	buttonA;
	public TextMesh	buttonAText;
	public clMenuTouchComponent	buttonB;
	public TextMesh	buttonBText;
	//-------------------------------------------------------
	void Start()
	{
		// The check only logs and disables nothing, so a missing reference still fails later as a
		// NullReferenceException in the setter that uses it.
		if ((pivot == null) || (caption == null) || (message == null) || (buttonA == null) || (buttonAText == null) || (buttonB == null) || (buttonBText == null))
		{
			Debug.Log("ERROR: Null components found on popup: "+gameObject.name);
		}
	}
	//-------------------------------------------------------
	public override void SetCaption(string captionString)
	{
		caption.text = captionString;
	}
	//-------------------------------------------------------
	public override void SetMessage(string textString)
	{
		message.text = textString;
	}
	//-------------------------------------------------------
	public override void SetButtonAText(string textString)
	{
		buttonAText.text = textString;
	}
	//-------------------------------------------------------
	public override void SetButtonANotification(string notificationName)
	{
		buttonA.touchUpNotification = notificationName;
		// Both buttons get the same popupID string as their hash, so the notification name is the
		// only thing that tells A from B.
		buttonA.touchNotificationHash = popupID.ToString();
	}
	//-------------------------------------------------------
	public override void SetButtonBText(string textString)
	{
		buttonBText.text = textString;
	}
	//-------------------------------------------------------
	public override void SetButtonBNotification(string notificationName)
	{
		buttonB.touchUpNotification = notificationName;
		buttonB.touchNotificationHash = popupID.ToString();
	}
}
