using UnityEngine;

/// <summary>
/// Keeps references to the market's character animators.
/// </summary>
public class clBackgroundMarket : clBackgroundBase
{	
	public Animator[] characterAnimators;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
}
