/*
 * Shows exactly one character from an array, picked at random or by index, and keeps its Animator
 * to play poses through the integer parameter pState. The Play methods do nothing until a
 * character with an Animator has been activated.
 */
using UnityEngine;

public class clRandomCharacter : MonoBehaviour 
{
	public int 		activeCharIndex;
	public GameObject[]	characters;
	
	private Animator 	animator;
	private const string cANIM_PARAM = "pState";
	
	public int ActivateRandomChar()
	{
		// Integer Random.Range excludes the upper bound: with 3 characters it yields 0, 1 or 2.
		activeCharIndex = Random.Range(0,characters.Length);
		ActivateCharacterWithID(activeCharIndex);
		return activeCharIndex;
	}
	
	public void ActivateCharacterWithID(int idx)
	{
		if (idx >= characters.Length)
		{
			idx = 0;
		}
		
		activeCharIndex = idx;
		for (int i=0; i<characters.Length; i++)
		{
			characters[i].SetActive(false);
		}			
		
		characters[activeCharIndex].SetActive(true);
		animator = characters[activeCharIndex].GetComponent<Animator>();
		if (animator == null)
		{
			Debug.Log("ERROR: No animator component found on character index: " + activeCharIndex);
		}
	}
	
	public void PlaySaluteAnimation()
	{
		if (animator != null)
		{
			animator.SetInteger(cANIM_PARAM, 1);
		}
	}
	
	public void PlayCrossArmsAnimation()
	{
		if (animator != null)
		{
			animator.SetInteger(cANIM_PARAM, 2);
		}
	}
}
