using UnityEngine;

///TRANSFORM FOLLOWER
///Attach this on top of a transform and define its transforms for following
public class clFollowTransform : MonoBehaviour
{


	/// <summary>
	/// Must be assigned before Start runs, otherwise position reads throw.
	/// </summary>
	public Transform targetTransform;
    public Vector3 offset;
    public Vector3 currentPosition;




	// Use this for initialization
	void Start () {

        currentPosition = new Vector3(targetTransform.position.x + offset.x, targetTransform.position.y + offset.y, targetTransform.position.z + offset.z);

	}
	
	// Update is called once per frame
	void LateUpdate () {

        currentPosition = new Vector3(targetTransform.position.x + offset.x, targetTransform.position.y + offset.y, targetTransform.position.z + offset.z);
        transform.position = currentPosition;

	}
}
