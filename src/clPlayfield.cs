using UnityEngine;



public class clPlayfield : MonoBehaviour 
{
	#region Fields

	private Transform pTransform;


	#endregion Fields 

	#region Methods
	
	public void mEnabled(bool aEnabled)
	{
	
		pTransform.gameObject.SetActive(aEnabled);
	}


	[System.Serializable]
	public class clTransform
		{
			public Transform pBalls;
			public Transform pParticles;
		}
	
		public clTransform pFolder;
	
	public void mReset()
	{
		// Destroy takes effect at the end of the frame, so removing children while looping over
		// them does not upset the loop.
		foreach (Transform colliders in this.pFolder.pBalls)
			{
			Destroy(colliders.gameObject);
			}
		
		foreach (Transform particles in this.pFolder.pParticles)
		{
			Destroy(particles.gameObject);
		}
	}
	
	/// <summary>
	/// Type 0 maps to the balls folder, 100 to the particles folder; any other value returns null.
	/// </summary>
	public Transform mGetParentFolder(int aType)
	{
		switch(aType)
		{
		case 0:
			return pFolder.pBalls;
		case 100:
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
