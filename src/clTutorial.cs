/*
 * Tutorial overlay that springs its pivot into view on Start. Each inspector DEBUG flag triggers
 * show, hide or hide-and-destroy once and then resets. HideAndDestroy is static, works through the
 * last awakened instance, and destroys it one second after hiding starts.
 */
using UnityEngine;

public class clTutorial : MonoBehaviour {
	
	public clMenuPositionComponent pivot;
	public TextMesh txtDragToSteer;
	
	public bool DEBUG_Show = false, DEBUG_Hide = false, DEBUG_HideAndDestroy = false;
	
	private static clTutorial instance = null;
	void Awake(){
		instance = this;
	}
	
	void Start () {
		Show();
	}
	
	void Update(){
		if(DEBUG_Show){
			DEBUG_Show = false;
			Show();
		}
		
		if(DEBUG_Hide){
			DEBUG_Hide = false;
			Hide();
		}
		
		if(DEBUG_HideAndDestroy){
			DEBUG_HideAndDestroy = false;
			HideAndDestroy();
		}
		
	}
	
	void Show(){
		pivot.SpringToShowingPosition(0);
	}
	void Hide(){
		pivot.SpringToHiddenPosition(0);
	}
	
	public static void HideAndDestroy(){
		instance.Hide();
		GameObject.DestroyObject(instance.gameObject, 1.0f);
	}
}
