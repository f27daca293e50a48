using UnityEngine;

/// <summary>
/// What an observer's method receives: who posted, the notification's name, and its data (a
/// button's touchNotificationHash, else null).
/// </summary>
public class clNotification
{
	public Component	sender;
	public string		name;
	public object		data;

	public clNotification(Component aSender, string aName, object aData)
	{
		sender	= aSender;
		name	= aName;
		data	= aData;
	}
}
