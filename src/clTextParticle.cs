/*
 * Shows a text mesh that fades in on ActivateWithText and destroys its own object once lifeTime
 * seconds have passed in the active state. Until it is activated it stays idle.
 */
using UnityEngine;

public class clTextParticle : MonoBehaviour {
	
	// Editor visible variables
	public float lifeTime = 1.0f;
	
	public TextMesh txtText;
	public clMenuColorFader colorFader;
	
	// Fields
	private const int STATE_IDLE = 0;
	private const int STATE_ACTIVE = 1;
	private const int STATE_DEAD = 2;

	/// <summary>
	/// Accumulated only in the active state and compared with lifeTime.
	/// </summary>
	private float elapsedTime;
	private int currentState;
	
	void Start () {
		elapsedTime = 0.0f;
	}
	
	public void ActivateWithText(string theText){
		
		txtText.text = theText;
		currentState = STATE_ACTIVE;
		
		colorFader.FadeIn(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		switch(currentState){
		case STATE_IDLE:
			return;
		case STATE_ACTIVE:
			elapsedTime += Time.deltaTime;
			if(elapsedTime >= lifeTime){
				currentState = STATE_DEAD;
				GameObject.Destroy(gameObject);
			}
			return;
		case STATE_DEAD:
			return;
		}
		
		return;
	}
}
