/*
 * Drives the gameplay camera. Awake sets the target frame rate, registers the object named
 * MainCamera in clGameRefs.pMainCamera and hides the death background. Start measures the
 * orthographic view and moves the camera to its default pose. Each LateUpdate checks the player's
 * jumper and picks one of three modes: follow it with a small bob and roll while it lives, sink
 * toward y 0 and tip over once willDie is set, or hold the default pose when there is no jumper.
 * Shake arms a timer, and LateUpdate counts it down, adding jitter on top of whatever pose was
 * just set.
 */
using UnityEngine;

public class clMainCamera : MonoBehaviour 
{
	#region Fields

	
	private bool pEnabled;
	
	private Transform pTransform;
	
	private Camera pCamera;
	
	private float pOffsetX;
	private float pScaleHeight;

	public float shakeTime;
	public bool isShaking;
	private clInterpolator interpolator;
	/// <summary>
	/// Serves as the resting pose when there is no jumper. In follow mode its y and z also act as
	/// the camera's offset from the jumper.
	/// </summary>
	public Vector3 cDEFAULT_POS = new Vector3(5,3.84f,-8.3f);

	private int pChangeColorIdx;

	public GameObject deathBackground;

	#endregion Fields 

	
	#region Structs 
	
	public struct stViewSize 
	{	
		public float pWidth;
		public float pHeight;
		
		/// <summary>
		/// Height is twice the orthographic size, and width scales that by the aspect; e.g. size 5
		/// at aspect 1.6 gives 10 by 16.
		/// </summary>
		public void mSetCurrent(float aOrthographicSize, float aAspectRatio)
		{
			pHeight = 2f * aOrthographicSize;
			pWidth 	= pHeight * aAspectRatio;
		}
	}
	
	public struct stAperture 
	{
		public float pFront;
		public float pBack;
	}
	
	#endregion Structs 
	
	#region Variables
	[HideInInspector]
	public stViewSize 	pViewSize;
	
	[HideInInspector]
	public stAperture 	pAperture;
	
	[HideInInspector]
	public float 		pAR;
	
	#endregion Variables 

	

	#region Methods


	public void mSetFilters(bool aEnabled)
	{
	}

	private void mApplyQualitySettings()
	{
		// Quality is always set to High here, and the frame rate target comes from clGameDefs.
		clGameData.pQuality= clGameData.enGameQuality.High;
		
		Application.targetFrameRate = clGameDefs.cTARGET_FRAME_RATE;
		
		if (Application.platform == RuntimePlatform.Android)
		{
		}
	}
	
	public void mReset()
	{
	}

	private void Awake()
	{
		mApplyQualitySettings();
		
		pTransform 	= transform;
		pCamera 	= GetComponent<Camera>();
		
		GameObject go = GameObject.Find("MainCamera");
		clGameRefs.pMainCamera = new clGenericHolder<clMainCamera>();
		clGameRefs.pMainCamera.mAssign(ref go);

		// Built here, started in Start, and advanced once per follow frame in LateUpdate; its
		// current value blends the camera between two follow heights.
		interpolator = new clInterpolator (0.5f,0,0,false);

		// deathBackground must be assigned, since Awake calls SetActive on it unconditionally.
		deathBackground.SetActive (false);
	}
	public Vector3 shakeVector = Vector3.zero;
	private Vector3 shakeStarPosition;
	// Use this for initialization
	void Start () {
		
		pViewSize.mSetCurrent(pCamera.orthographicSize, pCamera.aspect);
		
		// Both aperture edges start equal to the view width measured just above.
		pAperture.pBack = pViewSize.pWidth;
		pAperture.pFront = pViewSize.pWidth;
		
		pTransform.position = cDEFAULT_POS;
		isShaking = false;

		pEnabled = true;

		interpolator.start ();

	}

	/// <summary>
	/// A new call replaces any remaining shake time rather than adding to it.
	/// </summary>
	public void Shake(float theTime = 0.5f)
	{
		shakeTime = theTime;
		isShaking = true;
	}

	public void ApplyTheme()
	{
	}
	
	private float offsetX;
	// LateUpdate is called once per frame
	void LateUpdate () 
	{
		bool controlledByPlayer = false;
		bool controlledPlayerWillDie = false;

		// The camera counts as player-controlled only while both the engine reference and its
		// jumper exist.
		if (clGameRefs.pEngine != null && clGameRefs.pEngine.pScript.jumper != null)
		{
			controlledByPlayer = true;
			controlledPlayerWillDie = clGameRefs.pEngine.pScript.jumper.willDie;
		}
		
		if(controlledByPlayer && !controlledPlayerWillDie)
		{
			// The roll target is offsetX * 25, i.e. 6.25 times the jumper's delta; e.g. a delta of
			// 0.4 gives offsetX 0.1 and a 2.5 degree target roll.
			offsetX = clGameRefs.pEngine.pScript.jumper.movementDeltaX * 0.25f;

			// x follows the jumper exactly, while y and z keep the default offset plus a bob of up
			// to 0.05 driven by the interpolator.
			pTransform.position = clGameRefs.pEngine.pScript.jumper.transform.position + Vector3.Lerp(new Vector3(0,cDEFAULT_POS.y,cDEFAULT_POS.z),new Vector3(0,cDEFAULT_POS.y +0.05f,cDEFAULT_POS.z),interpolator.currentIntepolationValue);
			interpolator.process();
			float offsetY = 0;
			// Eases the roll from its current angle toward the target, 30% a frame.
			float tempZ = Mathf.LerpAngle(pTransform.localRotation.eulerAngles.z,offsetX * 25,0.3f);
			pTransform.localRotation = Quaternion.Euler(0,offsetY,tempZ);
		}
		if(controlledByPlayer && controlledPlayerWillDie)
		{

			// Each frame covers 10% of the remaining gap to y 0; e.g. y 4 becomes 3.6, then 3.24.
			Vector3  targetPosition = Vector3.Lerp(pTransform.position,new Vector3(pTransform.position.x,0,pTransform.position.z),0.1f); 
			pTransform.position = targetPosition;
			pTransform.localRotation = Quaternion.Lerp(pTransform.localRotation,Quaternion.Euler(-90,15,15),0.1f);


		}
		if(!controlledByPlayer)
		{
			// With no jumper the camera snaps straight back to the default pose with no rotation.
			pTransform.position = cDEFAULT_POS;
			pTransform.localRotation = Quaternion.Euler(0,0,0);
		}


		// Follow and default modes assign an absolute position each frame, so the jitter added
		// here does not build up in those modes.
		if(isShaking)
		{
			if(shakeTime > 0)
			{
				// When the timer reaches zero or below, the flag clears on the next frame. With
				// 0.5 seconds at 60 fps, that is about 30 frames of jitter.
				shakeTime -= Time.deltaTime;

				float  magnitude = 0.025f;
				transform.Translate (Random.Range (-magnitude,magnitude),Random.Range (-magnitude,magnitude), 0,Space.Self);

			}
			else
			{
				isShaking = false;
			}
		}
	}

	public void SetDeathBackgroundState(bool state)
	{
		deathBackground.SetActive (state);
	}
	#endregion Methods 
}
