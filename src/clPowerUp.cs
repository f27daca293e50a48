/*
 * An ammo pickup built on clEnemyBase. Init readies it as idle, and StartEnemy places it on a
 * maestro node inside the road block being spawned and picks which ammo it grants. A hit from the
 * runner grants the ammo and parks the pickup back under the factory. When its road block scrolls
 * away, ParentRoadIsGone returns it to the factory and kills it. The static soundOwnerID is shared
 * by all power-ups.
 */
using UnityEngine;

public class clPowerUp : clEnemyBase
{

	public const int STATE_IDLE = 0;
	public const int STATE_DEAD = 100;

	private Transform pTransform;

	public const int cPOWERUP_TYPE_MACHINE_GUN_AMMO = 0;
	public const int cPOWERUP_TYPE_SHOTGUN_AMMO = 1;
	public const int cPOWERUP_TYPE_PISTOL_AMMO = 2;

	public int powerupType;

	public GameObject[] powerupMesh;

	
	public static int soundOwnerID = -1;



// Initiators
	public override void Start () 
	{
		base.Start();
		// StartEnemy, KillFX and SetupKillWaitState all use pTransform, so they need Start to have
		// run first.
		pTransform = transform;
	}
	
	public override void Finish()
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
	
// Activator
	public override void Init ()
	{
		base.Init();
		
		isAvailable   = false; // isAvailable = false -> do not place me at the factory time/wave spawning controller will take of that !!!

		currentState  = clPowerUp.STATE_IDLE;
		currentLife	  = defaultLife;
		willDie = false;
	}
	
	public override void StartEnemy(int maestroNode, int param){
		
		// clRoadBlock sets spawningRoadBlockIndex just before requesting a batch. Attaching puts
		// this pickup in that block's enemyList so the block can notify it on leaving.
		clRoadBlock theRoadBlock = clRoadManager.GetInstance().roadBlocks[clRoadManager.spawningRoadBlockIndex];

		theRoadBlock.AttachEnemy(this);
		pTransform.parent = theRoadBlock.enemyPivot;

		pTransform.position = maestro.nodesArray[maestroNode].transform.position;
		willDie = false;
		currentState = STATE_IDLE;

		// -1 picks a random type from 0 to 2, since the upper bound is excluded. Any other value
		// is used as given.
		if(param==-1)
		{
			powerupType = Random.Range(0,3);
		}
		else
		{
			powerupType = param;
		}
		switch(powerupType)
		{
		case cPOWERUP_TYPE_MACHINE_GUN_AMMO:
			break;
		case cPOWERUP_TYPE_SHOTGUN_AMMO:
			break;
		case cPOWERUP_TYPE_PISTOL_AMMO:
			break;
		}
		ActivatePowerupMesh();
	}

	private void ActivatePowerupMesh()
	{
		// Only the mesh whose index equals powerupType stays active; e.g. type 1 shows
		// powerupMesh[1] and hides the rest.
		for(int i=0;i<powerupMesh.Length;i++)
		{
			powerupMesh[i].SetActive (i==powerupType);
		}

	}
	
	public override void StartEnemy(Vector3 startPos,int param)
	{
	}
	

	public override void ParentRoadIsGone()
	{
		pTransform.parent = factoryParent;
		pTransform.localPosition = defaultFactoryPosition;

		Kill();

	}
	
// Main process
	public override void Process () 
	{
		switch(currentState)
		{
			case STATE_IDLE:
			{

			}break;
			
			
			
			case STATE_DEAD:
			{

			}break;
		}
		
	}
	
	public override void KillFX ()
	{
		pTransform.parent = factoryParent;
		pTransform.localPosition = defaultFactoryPosition;

		// Releases the shared sound slot only if this instance holds it.
		if (soundOwnerID == GUID) 
		{
			soundOwnerID = -1;
		}
	}
		
	private void SetupKillWaitState()
	{
		// willDie is set first, so NotifyTakeDamage ignores any later hits.
		willDie = true;
		pTransform.parent = factoryParent;
		pTransform.localPosition = defaultFactoryPosition;
		
		currentState = STATE_DEAD;
	}

	public override void NotifyTakeDamage(float damageVal, int damageSource, int damageSourceId)
	{
		if(willDie == true)
		{
			return;
		}
		
		switch (damageSource)
			{
				// The runner (PLANE_ID) collects the pickup; sources 1 and 2 do nothing.
				case clEnemyFactory.eEnemyTypeIDs.PLANE_ID :
				{
					GiveCollectorReward ();
					SetupKillWaitState();
				}break;
				case 1 :
				{

				}break;
				case 2: 
				{

				}break;
			}
	}

	public void GiveCollectorReward()
	{
		// Pays out only while the jumper is not dying. Type 0 maps to machine gun ammo, 1 to
		// shotgun, and any other value to pistol.
		if(jumper.willDie == false)
		{
			clGameRefs.pShop.mIncProductStock(clShopDefs.cSHOP_CATEGORY_CONSUMABLES, (powerupType == cPOWERUP_TYPE_MACHINE_GUN_AMMO) ? clCategoryConsumablesDefs.cSHOP_PRODUCT_MACHINEGUN_AMMO : (powerupType == cPOWERUP_TYPE_SHOTGUN_AMMO) ? clCategoryConsumablesDefs.cSHOP_PRODUCT_SHOTGUN_AMMO : clCategoryConsumablesDefs.cSHOP_PRODUCT_PISTOL_AMMO);
		}
	}
	
	
	public void NTF_ENEMY_HIT(clNotification n){}
		
}
