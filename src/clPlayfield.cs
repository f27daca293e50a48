/*
 * Holds the playfield's ball and particle folders. It toggles the whole object, destroys every
 * child of both folders on reset, and maps an element type to its folder.
 */
using UnityEngine;



public class clPlayfield : MonoBehaviour 
{
	#region Fields

	private Transform pTransform;


	#endregion Fields 

	#region Methods
	
	public void mEnabled(bool aEnabled)
	{
	
		// pTransform is cached in Awake, so this needs Awake to have run.
		pTransform.gameObject.SetActive(aEnabled);
	}


	/// <summary>
	/// Serializable, so the two folders can be assigned in the inspector.
	/// </summary>
	[System.Serializable]
	public class clTransform
		{
			public Transform pBalls;
			public Transform pParticles;
		}
	
		public clTransform pFolder;
	
	public void mReset()
	{
		// Destroy takes effect at the end of the frame, so the children are still present while
		// these loops walk them.
		foreach (Transform ball in this.pFolder.pBalls)
			{
			Destroy(ball.gameObject);
			}
		
		foreach (Transform particle in this.pFolder.pParticles)
		{
			Destroy(particle.gameObject);
		}
	}
	
	/// <summary>
	/// cGAME_ELEMENT_BALL maps to the balls folder, cGAME_ELEMENT_PARTICLE to the particles folder;
	/// any other value returns null.
	/// </summary>
	public Transform mGetParentFolder(int aType)
	{
		switch(aType)
		{
		case clGameDefs.cGAME_ELEMENT_BALL:
			return pFolder.pBalls;
		case clGameDefs.cGAME_ELEMENT_PARTICLE:
			return pFolder.pParticles;
		}
		return null;
	}
	
	private void Awake()
	{
		pTransform 	= transform;
	}
	
	#endregion Methods 
}
