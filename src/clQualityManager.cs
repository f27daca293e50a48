/*
 * Keeps the last-awoken instance in a static field, so the static calls go through it. SetQuality
 * stores the flag and shows or hides every quality object to match it.
 */
using UnityEngine;

public class clQualityManager : MonoBehaviour 
{

	public  GameObject[] qualityObjects;
	public  bool hiQuality = true;

	static clQualityManager instance;

	// Use this for initialization
	public void Awake () 
	{
		instance = this;
	}

	public static void UpdateQualityToProfiles()
	{
		// Applies the profile's high-quality setting through the static instance.
		instance.SetQuality (clGameRefs.pProfileManager.mGetHighQuality());
	}

	public void SetQuality(bool high)
	{
		hiQuality = high;
		for(int i=0;i<qualityObjects.Length;i++)
		{
			qualityObjects[i].SetActive (high);
		}
	}

	public static bool GetHighQuality()
	{
		return instance.hiQuality;
	}

	
}
