using UnityEngine;

/// <summary>
/// Empty receivers that give these messages a target.
/// </summary>
public class clTutorialMessageReceiver : MonoBehaviour {
	public void StartClimbing(){
	}
	
	public void StopClimbing(){
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
