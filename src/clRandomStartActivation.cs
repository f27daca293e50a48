/*
 * On Start, sets which objects are active and then disables itself so it runs once. ALL_RANDOM
 * gives each object an even chance, and JUST_ONE leaves exactly one random object on.
 */
using UnityEngine;

public class clRandomStartActivation : MonoBehaviour {

	public enum eActivationMode{
		ALL_RANDOM,JUST_ONE
	}

	public eActivationMode mode;

	public GameObject[] objectsToActivate;

	// Use this for initialization
	void Start ()
	{
		switch(mode)
		{
		
		case eActivationMode.ALL_RANDOM:
		{
			
			for(int i=0;i<objectsToActivate.Length;i++)
			{
				objectsToActivate[i].SetActive(Random.Range(0,2)==0);
			}
		}break;
		
		case eActivationMode.JUST_ONE:
		{
				for(int i=0;i<objectsToActivate.Length;i++)
				{
					objectsToActivate[i].SetActive(false);
				}
			// The index ranges from 0 to Length-1, since the upper bound is excluded.
			objectsToActivate[Random.Range(0,objectsToActivate.Length)].SetActive(true);
		}break;
		}
		this.enabled = false;
	}
	

}
