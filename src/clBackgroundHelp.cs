/*
 * A background with two pivots: RandomizeHelpRequest shows the danger pivot and hides the safe
 * one, and RandomizeHelpCompleted swaps them back.
 */
using UnityEngine;

public class clBackgroundHelp : clBackgroundBase
{
	public GameObject pivotDangerPlace;
	public GameObject pivotSafePlace;
	
	public void RandomizeHelpRequest()
	{
		pivotDangerPlace.SetActive(true);
		pivotSafePlace.SetActive(false);
	}
	
	public void RandomizeHelpCompleted()
	{
		pivotDangerPlace.SetActive(false);
		pivotSafePlace.SetActive(true);
	}
}
