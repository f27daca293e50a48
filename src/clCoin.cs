/*
 * A collectible coin that runs as an enemy-type object supplied by a factory. StartEnemy attaches
 * it to the road block being spawned, places it on a maestro node, and shows one randomly chosen
 * mesh together with its locator particle. A hit from the runner gives one token, unless jumper is
 * dying, and moves the coin to the dead state with its collider off. KillFX and ParentRoadIsGone
 * return it to the factory parent at its default position.
 */
using UnityEngine;

public class clCoin : clEnemyBase
{	
	/// <summary>
	/// KillFX resets this to -1 only when it equals this coin's GUID.
	/// </summary>
	public static int soundOwnerID = -1;
	
	
	public const int STATE_IDLE = 0;
	public const int STATE_DEAD = 100;

	private Transform pTransform;	

	public BoxCollider theCollider;
	
	/// <summary>
	/// meshObjects, lookPoints and locatorParticle are parallel arrays indexed by
	/// activeMeshObjectIndex, so they must all have the same length.
	/// </summary>
	public GameObject[] meshObjects;
	public GameObject[] lookPoints;
	public GameObject[] locatorParticle;
	public int activeMeshObjectIndex;
	public Transform jumperLookPoint;
	
	public override void Start ()
	{
		base.Start();
		// Cached transform, used by StartEnemy, ParentRoadIsGone and KillFX.
		pTransform = transform;
	}
	
	public override void Finish ()
	{
		transform.parent = factoryParent;
		
		base.Finish();
	}

	public override void PauseAnimations ()
	{
	}
	
	public override void UnPauseAnimations ()
	{
	}
	
	public override void Init ()
	{
		base.Init ();
		
		isAvailable = false;
		currentState = STATE_IDLE;
		currentLife = defaultLife;
		willDie = false;
	}
	
	public override void StartEnemy (int maestroNode, int param)
	{					
    	// The coin attaches to the road block at the manager's current spawn index, so this must
    	// be called while that index points at the block being filled.
    	clRoadBlock rb = clRoadManager.GetInstance().roadBlocks[clRoadManager.spawningRoadBlockIndex];
    	rb.AttachEnemy(this);
		
		pTransform.parent = rb.enemyPivot;
		pTransform.position = maestro.nodesArray[maestroNode].transform.position;
		willDie = false;
		currentState = STATE_IDLE;
		
		// Every variant is hidden first, so on a reused coin only the newly chosen one stays
		// visible.
		for (int i = 0; i < meshObjects.Length; i++) {
			meshObjects[i].SetActive(false);
			locatorParticle[i].SetActive(false);
		}
		
		// The integer form of Random.Range excludes the maximum, so 3 meshes give index 0, 1 or 2.
		activeMeshObjectIndex = Random.Range(0, meshObjects.Length);
		meshObjects[activeMeshObjectIndex].SetActive(true);
		locatorParticle[activeMeshObjectIndex].SetActive(true);
		jumperLookPoint = lookPoints[activeMeshObjectIndex].transform;
		
		// Re-enabled here because SetupKillWaitState turns the collider off when the coin is
		// collected.
		theCollider.enabled = true;
	}
	
	public override void StartEnemy (Vector3 startPos, int param)
	{
	}

	public override void ParentRoadIsGone ()
	{
		// The coin moves back under the factory parent before Kill, so it leaves the road block's
		// enemy pivot.
		pTransform.parent = factoryParent;
		pTransform.localPosition = defaultFactoryPosition;
		Kill ();
	}

	public override void Process ()
	{
		switch (currentState) {
		case STATE_IDLE:	
			return;
		case STATE_DEAD:
			return;
		}
	}
	
	public override void KillFX ()
	{				
		pTransform.parent = factoryParent;
	    pTransform.localPosition = defaultFactoryPosition;
		locatorParticle[activeMeshObjectIndex].SetActive(false);
	    
	    if(soundOwnerID == this.GUID){
			soundOwnerID = -1;
	    }
	}
	
	private void SetupKillWaitState(){
		
		// willDie makes NotifyTakeDamage ignore repeat hits, and the disabled collider stops
		// further contacts.
		willDie = true;
		theCollider.enabled = false;
		currentState = STATE_DEAD;
	}

    /// <summary>
    /// Only the runner (PLANE_ID) as damage source collects the coin. willDie makes a second hit do
    /// nothing.
    /// </summary>
    public override void NotifyTakeDamage(float damageVal,int damageSource, int damageSourceId){
    	if(willDie)
            return;
        
        switch(damageSource){
            case clEnemyFactory.eEnemyTypeIDs.PLANE_ID:
            	GiveCollectorReward();
                SetupKillWaitState();
                break;
            
            case 1:
            
            break;
            
            case 2:
            
            break;        
        }
    }

	public void GiveCollectorReward(){
		
		locatorParticle[activeMeshObjectIndex].SetActive(false);
		
		// No token is given if jumper is already dying; the locator particle is hidden either way.
		if (!jumper.willDie) {
			clGameData.pProperties.pTokens++;
		}
	}
	
	public void NTF_ENEMY_HIT(clNotification n){
	}
}
