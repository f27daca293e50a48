using UnityEngine;

/// <summary>
/// Moves its object between the position the scene gave it (showing) and that plus hiddenOffset
/// (hidden), with an eased approach on unscaled time, so it also moves while the game is paused.
/// </summary>
public class clMenuPositionComponent : MonoBehaviour
{
	private const float cSPRING_TIME = 0.3f;

	public Vector3 hiddenOffset = new Vector3(0, 12, 0);
	public bool startHidden;

	private Vector3 pShowingPosition;
	private Vector3 pHiddenPosition;
	private Vector3 pFrom;
	private Vector3 pTarget;
	private float pDelay;
	private float pElapsed;
	private bool pMoving;

	void Awake()
	{
		pShowingPosition = transform.localPosition;
		pHiddenPosition = pShowingPosition + hiddenOffset;
		if (startHidden) transform.localPosition = pHiddenPosition;
	}

	public void SpringToShowingPosition(float aDelay = 0)
	{
		mSpring(pShowingPosition, aDelay);
	}

	public void SpringToHiddenPosition(float aDelay = 0)
	{
		mSpring(pHiddenPosition, aDelay);
	}

	public void SnapToHiddenPosition()
	{
		pMoving = false;
		transform.localPosition = pHiddenPosition;
	}

	private void mSpring(Vector3 aTarget, float aDelay)
	{
		pTarget = aTarget;
		pDelay = aDelay;
		pElapsed = 0f;
		pMoving = true;
	}

	void Update()
	{
		if (!pMoving) return;

		if (pDelay > 0f)
		{
			pDelay -= Time.unscaledDeltaTime;
			return;
		}

		// The move starts from wherever the object is when the delay ends.
		if (pElapsed == 0f) pFrom = transform.localPosition;

		pElapsed += Time.unscaledDeltaTime;
		if (pElapsed >= cSPRING_TIME)
		{
			transform.localPosition = pTarget;
			pMoving = false;
			return;
		}

		// Ease out: fast at first, slowing as it nears the target.
		float t = 1f - pElapsed / cSPRING_TIME;
		transform.localPosition = Vector3.Lerp(pFrom, pTarget, 1f - t * t * t);
	}
}
