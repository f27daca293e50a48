using UnityEngine;

/// <summary>
/// Owns the road blocks of the Engine prefab: numbers them, processes them every frame and starts
/// or stops their scrolling.
/// </summary>
public class clRoadManager : MonoBehaviour {

	// Blocks move toward -z; one reaching roadDeathZ jumps back to roadBirthZ.
	public static float roadBirthZ = 90;
	public static float roadDeathZ = -30;
	public static float scrollSpeed = -10;

	public static int currentRoad;
	public static int roadIndexAheadOfPlayer;
	public static int spawningRoadBlockIndex;

	public static bool noPropsMode;
	public static bool noFencesMode;

	public clRoadBlock[] roadBlocks;

	static clRoadManager instance;

	public static clRoadManager GetInstance()
	{
		return instance;
	}

	void Awake()
	{
		instance = this;

		for (int i = 0; i < roadBlocks.Length; i++)
		{
			roadBlocks[i].id = i;
		}
	}

	void Update()
	{
		for (int i = 0; i < roadBlocks.Length; i++)
		{
			roadBlocks[i].Process();
		}
	}

	public void StartScrolling()
	{
		for (int i = 0; i < roadBlocks.Length; i++)
		{
			roadBlocks[i].StartScrolling();
		}
	}

	public void StopScrolling()
	{
		for (int i = 0; i < roadBlocks.Length; i++)
		{
			roadBlocks[i].StopScrolling();
		}
	}

	public void GameOverEvent()
	{
		StopScrolling();
	}
}
