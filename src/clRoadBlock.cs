/*
 * A road segment that moves along local z on each Process call while scrolling and recycles
 * itself. Once it passes clRoadManager.roadDeathZ, it releases attached enemies, wraps back toward
 * roadBirthZ, rerolls its visible pieces and asks the maestro for the next enemy batch, which
 * attaches through AttachEnemy. While moving, it also updates the manager's current and
 * ahead-of-player road indices.
 */
using UnityEngine;
using System.Collections.Generic;

public class clRoadBlock : MonoBehaviour {

	public enum eRoadBlockState{
		IDLE,SCROLLING
	}
	public Transform[]	roadsArray;
	public Transform[]	fencesArray;
	public Transform[]	sidePropsArray;
	public Transform[]	buildingsArray;
	public Transform[]  rubbleArray;


	public List<clEnemyBase>	enemyList;

	public Transform enemyPivot;
	public Transform particlesPivot;

	private Transform pTransform;

	public 		int					id			= 0;

	public eRoadBlockState currentState;

	// Use this for initialization
	void Start ()
	{
		// 20 is only an initial capacity; the list grows as needed.
		enemyList = new List<clEnemyBase>(20);

		pTransform = this.gameObject.transform;

		Randomize ();
	}
	
	public void Process ()
	{

		switch (currentState) 
		{

		case eRoadBlockState.IDLE:
		{

		}break;
		
		case eRoadBlockState.SCROLLING:
		{

			Vector3 pos = pTransform.localPosition;
			// The death test below expects z to fall, so scrollFactor times scrollSpeed must be
			// negative for blocks to recycle.
			float z = pos.z + clEngine.scrollFactor * clRoadManager.scrollSpeed * Time.deltaTime;
			
			// A block landing between 0 and 6 becomes the road ahead and the previous one becomes
			// the current road, once, on the frame it lands.
			if(z<6f && z > 0 && clRoadManager.roadIndexAheadOfPlayer != id)
			{
				clRoadManager.currentRoad = clRoadManager.roadIndexAheadOfPlayer;
				clRoadManager.roadIndexAheadOfPlayer = id;
			}
			
			if(z <= clRoadManager.roadDeathZ)
			{

				// Every attached enemy hears ParentRoadIsGone before the list is emptied;
				// power-ups reparent to the factory and kill themselves.
				if(enemyList.Count >0)
				{
					foreach (clEnemyBase enemy in enemyList)
					{
						enemy.ParentRoadIsGone();
					}
					enemyList.Clear();
				}


				// The overshoot carries over to keep block spacing; e.g. deathZ -20, birthZ 60 and
				// z -20.5 give 59.5.
				z = clRoadManager.roadBirthZ + (z - clRoadManager.roadDeathZ);
				
				Randomize();

				// The index is set before the request, so the batch's StartEnemy calls attach to
				// this block.
				clRoadManager.spawningRoadBlockIndex = id;
				clMaestro.RequestLoadNextEnemyBatch();
			}
			
			
			
			// x and y are kept from the start of the frame; only z changes.
			transform.localPosition = new Vector3(pos.x,pos.y,z);
			
			
			
		
		}break;
		
		}
	}
	
	public void StartScrolling()
	{
		currentState = eRoadBlockState.SCROLLING;
	}
	
	public void StopScrolling()
	{
		currentState = eRoadBlockState.IDLE;
	}
	
	
	
	public void Randomize()
	{
		
		// Fences ##############################################
		
		int tempFencesCount = fencesArray.Length;

		
		// All fences are hidden, then one random fence is shown unless noFencesMode is on.
		for (int i=0 ; i < tempFencesCount ; i++) 
		{
			fencesArray[i].gameObject.SetActive(false);
		}
		
				
		if(!clRoadManager.noFencesMode)			
		{

			if(	fencesArray.Length > 0)
			fencesArray[ Random.Range(0, tempFencesCount) ].gameObject.SetActive(true);
		}

		//Roads ##############################################
		int tempRoadsCount = roadsArray.Length;
		
		for (int i=0 ; i < tempRoadsCount ; i++) 
		{
			roadsArray[i].gameObject.SetActive(false);
		}
		
		if( roadsArray.Length > 0 )
		roadsArray[ Random.Range(0, tempRoadsCount) ].gameObject.SetActive(true);
		
		//Side Props ##############################################
		int tempSidePropsCount = sidePropsArray.Length;
		
		for (int i=0 ; i < tempSidePropsCount ; i++) 
		{
			
			
			
			// Each side prop shows with a 1 in 3 chance and a random yaw from 0 to 89 degrees.
			sidePropsArray[i].gameObject.SetActive( Random.Range(0,3)==0 );
			
			sidePropsArray[i].localRotation = Quaternion.Euler(0,Random.Range(0,90),0);
			
			
		}
		
		//Buildings ##############################################
		int tempBuildingsCount = buildingsArray.Length;
		
		for (int i=0 ; i < tempBuildingsCount ; i++) 
		{
			buildingsArray[i].gameObject.SetActive(false);
		}
		
		// One random side prop is then forced on, so at least one shows unless noPropsMode is on.
		if(!clRoadManager.noPropsMode && sidePropsArray.Length > 0)
		{
		sidePropsArray[ Random.Range(0, tempSidePropsCount) ].gameObject.SetActive(true);
		}
		// At most one building appears, with a 1 in 3 chance, turned by 0, 90, 180 or 270 degrees.
		if(!clRoadManager.noPropsMode && buildingsArray.Length > 0 && Random.Range(0,3)==0)
		{
			int randIdx = Random.Range(0, tempBuildingsCount) ;
			
			buildingsArray[ randIdx ].gameObject.SetActive(true);
			
			
			 buildingsArray[ randIdx ].localRotation = Quaternion.Euler(0,90*Random.Range(0,4),0);
			
			
		}
		
		// rubble ##############################################
		for (int i=0 ; i < rubbleArray.Length ; i++) 
		{
			
			// Each rubble piece shows with a 3 in 4 chance, turned by a multiple of 90 degrees.
			rubbleArray[i].gameObject.SetActive( Random.Range(0,4)!=0 );

			rubbleArray[i].localRotation = Quaternion.Euler(0,90*Random.Range(0,4),0);
			
			
		}

	}

	//--------COLLECTIBLES STUFF --------------------

	public void AttachEnemy(clEnemyBase theEnemy)
	{
		// Called by clPowerUp.StartEnemy, among others. The list is created in Start, so this
		// needs Start to have run.
		enemyList.Add(theEnemy);
	}
	public void ClearEnemyList()
	{
		enemyList.Clear ();
	}
}
