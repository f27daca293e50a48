using UnityEngine;

/// <summary>
/// A value that runs linearly from 0 to 1 over a given time, on unscaled time so it also runs
/// while the game is paused. process() advances it once start() was called.
/// </summary>
public class clInterpolator
{
	public float currentIntepolationValue;

	private float pTime;
	private bool pLoop;
	private bool pRunning;

	public clInterpolator(float aTime, float aA, float aB, bool aLoop)
	{
		updateParameters(aTime, aA, aB);
		pLoop = aLoop;
		reset();
	}

	/// <summary>
	/// Only the time is used: the value always runs from 0 to 1.
	/// </summary>
	public void updateParameters(float aTime, float aA, float aB)
	{
		pTime = aTime;
	}

	public void start()
	{
		pRunning = true;
	}

	public void reset()
	{
		pRunning = false;
		currentIntepolationValue = 0f;
	}

	/// <summary>
	/// Returns 1 once the value has reached 1, else 0. A looping one starts over on the call after.
	/// </summary>
	public int process()
	{
		if (pRunning)
		{
			if (pLoop && currentIntepolationValue >= 1f) currentIntepolationValue = 0f;

			currentIntepolationValue += Time.unscaledDeltaTime / pTime;
			if (currentIntepolationValue >= 1f) currentIntepolationValue = 1f;
		}
		return (currentIntepolationValue >= 1f) ? 1 : 0;
	}
}
