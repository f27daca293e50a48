/*
 * Swaps a background prefab instance, chosen by integer ID, in and out under this object.
 * RequestBackground is a static entry point that works through the instance stored in Awake. It
 * destroys the old instance, records the new ID and loads the new prefab from Resources at once.
 * The next Update then finishes the request: with no background the main camera is switched on;
 * otherwise the camera is switched off and the new instance's clBackgroundBase script is fetched.
 */
using UnityEngine;

public class clBackgroundManager : MonoBehaviour
{
	public const string cPREFAB_BG_PATH = "Backgrounds/";
	
	/// <summary>
	/// These IDs index into backgroundPrefabs. BG_ID_NONE means no background, and
	/// RequestBackground returns before it could be used as an index.
	/// </summary>
	public const int BG_ID_NONE = -1;
	public const int BG_ID_CAMP = 0;
	public const int BG_ID_TRADE = 1;
	public const int BG_ID_ROB = 2;
	public const int BG_ID_HELP = 3;
	public const int BG_ID_MAP = 4;
	public const int BG_ID_MARKET = 5;

	public static clBackgroundManager instance = null;

	/// <summary>
	/// Static so RequestBackground can set it. Update reads it to choose the camera state.
	/// </summary>
	public static int currentBgID;

	public string[] backgroundPrefabs;

	public GameObject currentBackgroundObject;
	public clBackgroundBase currentBackgroundScript;

	/// <summary>
	/// RequestBackground sets this and the next Update consumes it once, so the camera switch and
	/// the script lookup happen one frame after the request.
	/// </summary>
	private bool backgroundWasRequested;
	
	void Awake(){
		instance = this;
		currentBackgroundObject = null;
		backgroundWasRequested = false;
		currentBgID = BG_ID_NONE;
	}
	
	/// <summary>
	/// Needs Awake to have run, because everything goes through instance. The old instance is
	/// removed before the new ID is stored, so a BG_ID_NONE request still clears the current
	/// background.
	/// </summary>
	public static void RequestBackground(int bgID){
		instance.backgroundWasRequested = true;
		instance.RemoveBackgroundInstance();
		currentBgID = bgID;
		if (bgID == BG_ID_NONE) {
			return;
		}
		instance.InstantiateBackgroundPrefab(bgID);
	}
	
	void Update(){
		if (backgroundWasRequested) {
			backgroundWasRequested = false;
			if (currentBgID == BG_ID_NONE) {
				// The main camera stays on only while no background is requested.
				clGameRefs.pMainCamera.pObject.SetActive(true);
				currentBackgroundScript = null;
			}else{
				clGameRefs.pMainCamera.pObject.SetActive(false);
				// Read from the object that RequestBackground created on an earlier frame.
				currentBackgroundScript = currentBackgroundObject.GetComponent<clBackgroundBase>();
				if (currentBackgroundScript == null) {
					Debug.Log("ERROR: No background script found on background instance. type: " + currentBgID);
				}
			}
		}
	}
	
	private void InstantiateBackgroundPrefab(int typeID){
		// Example: ID 3 loads "Backgrounds/" followed by backgroundPrefabs[3], so the array needs
		// an entry for every ID that is requested.
		string prefabPath = cPREFAB_BG_PATH + backgroundPrefabs [typeID];
		
		currentBackgroundObject = Instantiate(Resources.Load(prefabPath)) as GameObject;
		if (currentBackgroundObject == null) {
			Debug.Log("ERROR: Unable to instantiate requested background of type index: " + typeID);
		} else {
			currentBackgroundObject.transform.parent = this.gameObject.transform;
		}
	}
	
	private void RemoveBackgroundInstance(){
		if (currentBackgroundObject == null) {
			return;
		}
	
		// Detaching first takes the object out of this hierarchy right away, because the destroy
		// itself is deferred to the end of the frame.
		currentBackgroundObject.transform.parent = null;
		DestroyObject(currentBackgroundObject);
	}
}
