using UnityEngine;

/// <summary>
/// A pooled thing on the road, kept under the enemy factory while unused. A plain clEnemyBase is an
/// obstacle: the runner dies on touching it. clCoin and clPowerUp derive from it.
/// </summary>
public class clEnemyBase : MonoBehaviour
{

	public const int STATE_LIVE = 0;

	public int GUID;
	public bool isAvailable;
	public int currentState;
	public float defaultLife;
	public float currentLife;
	public bool willDie;

	public Transform factoryParent;
	public Vector3 defaultFactoryPosition;

	public clMaestro maestro;
	public clJumper jumper;

	/// <summary>
	/// Set by the dispenser when it places the enemy on the road, cleared by Kill.
	/// </summary>
	public bool isPlaced;

	public virtual void Start()
	{
		// Where the prefab put it under the factory, so it can go back there.
		factoryParent = transform.parent;
		defaultFactoryPosition = transform.localPosition;

		maestro = clGameRefs.pEngine.pScript.maestro;
		jumper = clGameRefs.pEngine.pScript.jumper;

		clNotificationCenter.AddObserver(this, "NTF_GLB_PAUSE_ANIMATIONS");
		clNotificationCenter.AddObserver(this, "NTF_GLB_UNPAUSE_ANIMATIONS");
	}

	public virtual void Init()
	{
		isAvailable = true;
		currentLife = defaultLife;
	}

	public virtual void Finish()
	{
		clNotificationCenter.RemoveObserver(this, "NTF_GLB_PAUSE_ANIMATIONS");
		clNotificationCenter.RemoveObserver(this, "NTF_GLB_UNPAUSE_ANIMATIONS");
	}

	public virtual void PauseAnimations()
	{
	}

	public virtual void UnPauseAnimations()
	{
	}

	public void NTF_GLB_PAUSE_ANIMATIONS()
	{
		PauseAnimations();
	}

	public void NTF_GLB_UNPAUSE_ANIMATIONS()
	{
		UnPauseAnimations();
	}

	public virtual void StartEnemy(int maestroNode, int param)
	{
		// Rides the road block being spawned until that block wraps around.
		clRoadBlock rb = clRoadManager.GetInstance().roadBlocks[clRoadManager.spawningRoadBlockIndex];
		rb.AttachEnemy(this);

		transform.parent = rb.enemyPivot;
		transform.position = maestro.nodesArray[maestroNode].transform.position;
		GetComponent<BoxCollider>().enabled = true;

		willDie = false;
		currentState = STATE_LIVE;
	}

	public virtual void StartEnemy(Vector3 startPos, int param)
	{
	}

	public virtual void ParentRoadIsGone()
	{
		transform.parent = factoryParent;
		transform.localPosition = defaultFactoryPosition;
		Kill();
	}

	public virtual void Process()
	{
	}

	public virtual void KillFX()
	{
	}

	public virtual void NotifyTakeDamage(float damageVal, int damageSource, int damageSourceId)
	{
		// The runner touching an obstacle dies.
		if (damageSource == clEnemyFactory.eEnemyTypeIDs.PLANE_ID)
		{
			jumper.NotifyEnemyOfContact(damageVal, damageSource);
		}
	}

	/// <summary>
	/// Frees the enemy for the next batch.
	/// </summary>
	public void Kill()
	{
		KillFX();
		isPlaced = false;
	}
}
