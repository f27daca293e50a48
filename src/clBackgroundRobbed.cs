/*
 * Makes each robber play a random short animation now and then. timeToAnimate and waitResetAnim
 * are per-robber timers, so both arrays need at least as many entries as robberAnimators.
 */
using UnityEngine;

public class clBackgroundRobbed : clBackgroundBase
{	
	public Animator[] robberAnimators;
	public float[] timeToAnimate;
	public bool[] waitResetAnim;
	
	// Use this for initialization
	void Start ()
	{
		for (int i=0; i<robberAnimators.Length; i++) {
			robberAnimators[i].SetFloat("Speed_f", 0);
			robberAnimators[i].SetFloat("Head_Vertical_f", 0.3f);
			// The first animation triggers 2 to 4 seconds after start.
			timeToAnimate[i] = Random.Range(2.0f, 4.0f);
			waitResetAnim[i] = false;
		}
	}
	
	void Update(){
		
		for (int i=0; i<robberAnimators.Length; i++) {
			
			if (!waitResetAnim[i]) {
				timeToAnimate[i] -= Time.deltaTime;
				if (timeToAnimate[i] < 0) {
					// Random.Range(0, 4) returns 0 to 3, so value 3 is chosen one time in four and
					// value 5 otherwise.
					robberAnimators[i].SetInteger("Animation_int", Random.Range(0, 4) == 0 ? 3 : 5);
					waitResetAnim[i] = true;
					timeToAnimate[i] = 0;
				}
			}else{
				// In the reset phase the timer counts up from zero. After half a second it sets
				// the animation int back to 0 and starts a new countdown of 2 to 6 seconds.
				timeToAnimate[i] += Time.deltaTime;
				if (timeToAnimate[i] > 0.5f) {
					robberAnimators[i].SetInteger("Animation_int", 0);
					timeToAnimate[i] = Random.Range(2.0f, 6.0f);
					waitResetAnim[i] = false;
				}
			}
		}
	}
	
}
