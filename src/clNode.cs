/*
 * On its first Start, a node remembers its local position, fills the shared maestro and jumper
 * references from clGameRefs if they are still unset, and goes idle.
 */
using UnityEngine;

public class clNode : MonoBehaviour {



	public  int 		localId;
	public  int 		worldId;
	
	public int 	currentState;

	public const int STATE_IDLE = 0;

	/// <summary>
	/// Static, so the first node to start fills them for every node.
	/// </summary>
	public static clMaestro maestro;
	public static clJumper jumper;

	private Vector3 defaultLocalPosition;


	// Use this for initialization
	void Start () {

		defaultLocalPosition = transform.localPosition;
		
		if(!maestro)
		{
			maestro = clGameRefs.pEngine.pScript.maestro;
		}
		if(!jumper)
		{
			jumper = clGameRefs.pEngine.pScript.jumper;
		}
		currentState = STATE_IDLE;
	}
	
	public void Process()
	{	
		switch(currentState)
		{
		case STATE_IDLE:
		break;
		}
	}
		

}
