/*
 * Registers the object named MenuCamera in clGameRefs.pMenuCamera and caches its Camera during
 * Awake, then records the orthographic view size in Start.
 */
using UnityEngine;

public class clMenuCamera : MonoBehaviour 
{
	
	#region Enums
	
	public enum enAR{
		Square, Wide
	}
	
	#endregion Enums 
	
	#region Fields
	
	
	private bool pEnabled;
	
	public struct stViewSizeInfo
		{
			public float pWidth;
			public float pHeight;
		}
		[HideInInspector]
		public stViewSizeInfo pViewSize;
	
	private Transform pTransform;

	[HideInInspector]
	public Camera 		pCamera;
	
	[HideInInspector]
	public enAR pAR;
	#endregion Fields 
	
	#region Methods
	
	/// <summary>
	/// Can be called again after the camera changes. For example, orthographic size 5 at aspect
	/// 0.75 gives a height of 10 and a width of 7.5.
	/// </summary>
	public void mSetViewSize()
	{
		pViewSize.pHeight = 2f * pCamera.orthographicSize;
		pViewSize.pWidth 	= pViewSize.pHeight * pCamera.aspect;
	}
	
	private void Awake()
	{
		pTransform 	= transform;
		pCamera 	= GetComponent<Camera>();
		
		GameObject go = GameObject.Find("MenuCamera");
		clGameRefs.pMenuCamera = new clGenericHolder<clMenuCamera>();
		clGameRefs.pMenuCamera.mAssign(ref go);
		
	}
	
	// Use this for initialization
	void Start () {
		
		mSetViewSize();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	#endregion Methods 
	
}
