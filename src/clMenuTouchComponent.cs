using UnityEngine;

/// <summary>
/// A menu button. When a touch (or the mouse, on the desktop) is released over its collider, as
/// seen through the menu camera, it posts touchUpNotification with touchNotificationHash as data.
/// </summary>
[RequireComponent(typeof(BoxCollider2D))]
public class clMenuTouchComponent : MonoBehaviour
{
	public string touchUpNotification;
	public string touchNotificationHash;

	private BoxCollider2D pCollider;
	private bool pMouseWasDown;

	void Awake()
	{
		pCollider = GetComponent<BoxCollider2D>();
	}

	void Update()
	{
		bool lReleased = false;
		Vector3 lScreenPoint = Vector3.zero;

		if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended)
		{
			lReleased = true;
			lScreenPoint = Input.GetTouch(0).position;
		}

		if (SystemInfo.deviceType == DeviceType.Desktop)
		{
			bool lMouseDown = Input.GetButton("Fire1");
			if (pMouseWasDown && !lMouseDown && !lReleased)
			{
				lReleased = true;
				lScreenPoint = Input.mousePosition;
			}
			pMouseWasDown = lMouseDown;
		}

		if (!lReleased) return;

		Vector3 lWorldPoint = clMenuManager.GetInstance().pMenuCameraObject.ScreenToWorldPoint(lScreenPoint);
		if (Physics2D.OverlapPoint(new Vector2(lWorldPoint.x, lWorldPoint.y)) == pCollider && !string.IsNullOrEmpty(touchUpNotification))
		{
			clNotificationCenter.PostNotification(this, touchUpNotification, string.IsNullOrEmpty(touchNotificationHash) ? null : touchNotificationHash);
		}
	}
}
