using UnityEngine;

/// <summary>
/// Fades a full-screen sprite (the object "ScreenFader", made on first use) from one alpha to
/// another. mFade is called every frame with the same values: the first call starts the fade,
/// later calls advance it on unscaled time and return true, the call that arrives returns false,
/// and the call after that starts a new fade.
/// </summary>
public static class clScreenFader
{
	private static SpriteRenderer pSprite;
	private static bool pFading;
	private static float pElapsed;

	/// <summary>
	/// aHideAtEnd: turn the sprite off once the fade arrives (the callers pass true for the fades
	/// that uncover the screen, alpha 1 to 0).
	/// </summary>
	public static bool mFade(int aDepth, Color aColor, float aFrom, float aTo, float aSeconds, bool aHideAtEnd)
	{
		// Made anew when missing, e.g. after the scene was cleared.
		if (pSprite == null)
		{
			GameObject lObject = new GameObject("ScreenFader");
			pSprite = lObject.AddComponent<SpriteRenderer>();
			pFading = false;
		}

		if (!pFading)
		{
			pFading = true;
			pElapsed = 0f;
			pSprite.transform.position = new Vector3(0f, 0f, aDepth);
			pSprite.color = new Color(aColor.r, aColor.g, aColor.b, aFrom);
			pSprite.enabled = true;
			return true;
		}

		pElapsed += Time.unscaledDeltaTime;
		if (pElapsed >= aSeconds)
		{
			pFading = false;
			pSprite.color = new Color(aColor.r, aColor.g, aColor.b, aTo);
			if (aHideAtEnd) pSprite.enabled = false;
			return false;
		}

		pSprite.color = new Color(aColor.r, aColor.g, aColor.b, Mathf.Lerp(aFrom, aTo, pElapsed / aSeconds));
		return true;
	}
}
