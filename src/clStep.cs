using UnityEngine;

/// <summary>
/// One step of the maestro's ladder: a row of clMaestro.NODES_PER_STEP nodes, one per lane.
/// </summary>
public class clStep : MonoBehaviour {

	public enum eStepState {
		IDLE
	}

	public int id;
	public int currentIndex;
	public eStepState currentState;

	public clNode[] nodeArray;

	public void Process()
	{
		for (int i = 0; i < nodeArray.Length; i++)
		{
			nodeArray[i].Process();
		}
	}
}
