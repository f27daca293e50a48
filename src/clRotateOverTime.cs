/*
 * Spins the object at rotationVector degrees per second from its starting orientation, optionally
 * reversed once at random.
 */
using UnityEngine;

public class clRotateOverTime : MonoBehaviour 
{	
	public Vector3 rotationVector;
	public bool randomDirection;
	
	private Vector3 initialRotation;
	private float rotationDirection;

	void Start () 
	{
		initialRotation = transform.eulerAngles;	
		if (randomDirection)
		{
			rotationDirection = (Random.Range(0, 2) == 0) ? 1.0f : -1.0f;
		}
	}
	
	void Update () 
	{
		if (!randomDirection)
		{
        	// The angle is recomputed from total Time.time each frame. rotationDirection stays 0
        	// unless randomDirection is set, so this branch must leave it out.
        	transform.rotation = Quaternion.Euler(initialRotation + rotationVector*Time.time);
		}
		else
		{
        	transform.rotation = Quaternion.Euler(initialRotation + rotationVector*Time.time*rotationDirection);
		}
	}
}
