using UnityEngine;

/// <summary>
/// One carousel slot. The fields are filled in by clSwipeControl, and originalPosition is its local
/// slot offset under the cursor.
/// </summary>
public class clSwipeControlBlock : MonoBehaviour {

	[HideInInspector] public int index;
	[HideInInspector] public Vector2 blockSize;
	[HideInInspector] public Vector3 originalPosition;
	
	public bool showSceneViewGizmos = true;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDrawGizmosSelected(){
		
		if(!showSceneViewGizmos){
			return;
		}
		
		Gizmos.color = Color.cyan;
		// blockSize is copied from the owning swipe control, so this box shows the slot size set
		// there.
		Gizmos.DrawWireCube(transform.position, blockSize);
	} 
}
