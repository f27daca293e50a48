/*
 * Fades one SpriteRenderer or TextMesh between two colors, using a clInterpolator that Update
 * advances every frame while a fade runs. Awake picks the target in this order: the assigned
 * sprite, a SpriteRenderer on this object, the assigned TextMesh, then a TextMesh on this object.
 * It also sets the starting color for the initial state. FadeIn and FadeOut restart the
 * interpolator and switch state. When a fade ends, the style decides whether the fader stops idle,
 * reverses forever, or reverses once and then stops. Callers poll currentState or IsIdle to learn
 * when a fade is done.
 */
using UnityEngine;

public class clMenuColorFader : MonoBehaviour {
	
	public enum STATE
	{
		STATE_FADE_IN
	,	STATE_IDLE
	,	STATE_FADE_OUT
	}
	
	public enum STYLE
	{
		STYLE_DEFAULT
	,	STYLE_LOOP
	,	STYLE_LOOP_ONCE
	}
	
	public STATE initialState;
	public STYLE style;

	/// <summary>
	/// previousState holds the direction of the last fade that finished under STYLE_DEFAULT or was
	/// snapped by SetFadedIn or SetFadedOut. STYLE_LOOP_ONCE stops without updating it.
	/// </summary>
	public STATE currentState;
	public STATE previousState;
	
	public Color fadedOutColor 					= new Color(1.0f, 1.0f, 1.0f, 0.0f);
	public Color fadedInColor 					= new Color(1.0f, 1.0f, 1.0f, 1.0f);
	
	public float interpolationTime				= 1.0f;
	
	public SpriteRenderer fadeSprite;
	public TextMesh textObject;

	private bool targetIsSprite					= true;
	
	public bool lerpRgb;
	
	private clInterpolator interpolator;
	/// <summary>
	/// Counts finished fades under STYLE_LOOP_ONCE. FadeIn and FadeOut clear it unless told to
	/// bypass the reset.
	/// </summary>
	private int loopCount;
	
	
	/// <summary>
	/// Inspector toggles: Update clears each one and runs the matching fade, so ticking one in play
	/// mode triggers a single fade.
	/// </summary>
	public bool DEBUG_FADE_OUT_REQUEST;
	public bool DEBUG_FADE_IN_REQUEST;
	
	void Awake()
	{		
		previousState = currentState = initialState;
		
		if(fadeSprite == null) fadeSprite = gameObject.GetComponent<SpriteRenderer>();
		
		if(fadeSprite != null)
		{
			targetIsSprite = true;
		}
		else if(textObject == null)
		{
			textObject = gameObject.GetComponent<TextMesh>();
			if(textObject == null)
			{
				Debug.Log("ERROR: No sprite or Textmesh found!");
			}
			else
			{
				targetIsSprite = false;
			}
		}
		else
		{
			targetIsSprite = false;		
		}
		// Built with interpolationTime as read during Awake. Later edits to that field do not
		// reach the interpolator; only UpdateInterpolationTime does.
		interpolator = new clInterpolator(interpolationTime, 0.0f, 0.0f, false);
		loopCount 	 = 0;
		switch(initialState)
		{
			case STATE.STATE_IDLE:
		
			break;
			
			// A starting fade-in is given fadedOutColor and a starting fade-out is given
			// fadedInColor, so the target shows the fade's start color before any Update runs.
			case STATE.STATE_FADE_IN:
			
				if(targetIsSprite)
				{
					fadeSprite.color = fadedOutColor;
				}
				else
				{
					textObject.color = fadedOutColor;			
				}
				
				previousState = STATE.STATE_FADE_IN;
			break;
			
			case STATE.STATE_FADE_OUT:
				if(targetIsSprite)
				{
					fadeSprite.color = fadedInColor;
				}
				else
				{
					textObject.color = fadedInColor;
				
				}
		
				previousState = STATE.STATE_FADE_OUT;
			break;
		}
	}

	/// <summary>
	/// Update works out each frame's color only from the two end colors and the interpolator's
	/// value, never from the current color. So calling this partway through a fade-out starts the
	/// fade-in from its own start end after the reset, rather than from where the fade-out was.
	/// </summary>
	public void FadeIn(bool bypassLoopCountReset = false)
	{
		interpolator.reset();
		interpolator.start();
		currentState = STATE.STATE_FADE_IN;
		if(bypassLoopCountReset == false) loopCount 	 = 0;
	}
	
	public void FadeOut(bool bypassLoopCountReset = false)
	{
		interpolator.reset();
		interpolator.start();
		currentState = STATE.STATE_FADE_OUT;
		if(bypassLoopCountReset == false) loopCount 	 = 0;
	}
	
	/// <summary>
	/// Snaps the target color and sets previousState without changing currentState. If a fade is
	/// still running, the next Update overwrites this color.
	/// </summary>
	public void SetFadedIn()
	{
		if(targetIsSprite)
		{
			fadeSprite.color = fadedInColor;
		}
		else
		{
			textObject.color = fadedInColor;
		
		}
		
		previousState = STATE.STATE_FADE_IN;
		
	}
	
	public void SetFadedOut()
	{
		if(targetIsSprite)
		{
			fadeSprite.color = fadedOutColor;
		}
		else
		{
			textObject.color = fadedOutColor;
		
		}
		
		previousState = STATE.STATE_FADE_OUT;
		
		
	}
	
	
	
	
	void Update()
	{
		if(DEBUG_FADE_IN_REQUEST)
		{
			DEBUG_FADE_IN_REQUEST = false;
			FadeIn();
		}
		
		if(DEBUG_FADE_OUT_REQUEST)
		{
			DEBUG_FADE_OUT_REQUEST = false;
			FadeOut();
		}
	
		switch(currentState)
		{
			case STATE.STATE_IDLE:
			break;
			
			case STATE.STATE_FADE_IN:
			
				int result 					= interpolator.process();
				
				// Without lerpRgb only alpha changes and the RGB stays at fadedInColor's. For
				// example, with the default white colors and an interpolation value of 0.25, the
				// color is white at alpha 0.25.
				if(!lerpRgb)
				{
					if(targetIsSprite)
					{
						fadeSprite.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
					}
					else
					{
						textObject.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
	
					}
				}
				else
				{
					if(targetIsSprite)
					{
						fadeSprite.color = new Color( Mathf.Lerp(fadedOutColor.r, fadedInColor.r, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedOutColor.g, fadedInColor.g, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedOutColor.b, fadedInColor.b, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
					}
					else
					{
						textObject.color = new Color( Mathf.Lerp(fadedOutColor.r, fadedInColor.r, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedOutColor.g, fadedInColor.g, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedOutColor.b, fadedInColor.b, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedOutColor.a, fadedInColor.a, interpolator.currentIntepolationValue));
						
					}				
				}
				
				
				// A process() result of 1 is treated as the end of this fade.
				if(result == 1)
				{
					switch(style)
					{
						case STYLE.STYLE_DEFAULT:
							previousState = currentState;
							currentState = STATE.STATE_IDLE;						
						break;
						
						case STYLE.STYLE_LOOP:
							FadeOut();
						break;

						// Trace after FadeIn(): loopCount starts at 0. When the fade-in ends the
						// count becomes 1, and FadeOut(true) keeps it; when that fade-out ends the
						// count becomes 2 and the fader goes idle. So one call gives one
						// in-then-out pair.
						case STYLE.STYLE_LOOP_ONCE:
							loopCount++;
							
							if(loopCount > 1)
							{
								currentState = STATE.STATE_IDLE;
							}
							else
							{
								FadeOut(true);
							}
						break;
					}
				}
			break;
			
			case STATE.STATE_FADE_OUT:
				
				int result2 				= interpolator.process();
				
				// fadedOutColor's RGB is ignored here as well: the fade-out keeps fadedInColor's
				// RGB and only lerps alpha from fadedInColor.a to fadedOutColor.a.
				if(!lerpRgb)
				{
					if(targetIsSprite)
					{
						fadeSprite.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
					}
					else
					{
						textObject.color = new Color(fadedInColor.r, fadedInColor.g, fadedInColor.b, Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
	
					}
				}
				else
				{
					if(targetIsSprite)
					{
						fadeSprite.color = new Color( Mathf.Lerp(fadedInColor.r, fadedOutColor.r, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedInColor.g, fadedOutColor.g, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedInColor.b, fadedOutColor.b, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
					}
					else
					{
						textObject.color = new Color( Mathf.Lerp(fadedInColor.r, fadedOutColor.r, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedInColor.g, fadedOutColor.g, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedInColor.b, fadedOutColor.b, interpolator.currentIntepolationValue)
						                             , Mathf.Lerp(fadedInColor.a, fadedOutColor.a, interpolator.currentIntepolationValue));
						
					}
					
				}
				
				if(result2 == 1)
				{
					switch(style)
					{
						case STYLE.STYLE_DEFAULT:
							previousState = currentState;
							currentState = STATE.STATE_IDLE;						
						break;
						
						// STYLE_LOOP calls the plain FadeIn, which resets loopCount, and never
						// sets STATE_IDLE.
						case STYLE.STYLE_LOOP:
							FadeIn();
						break;

						case STYLE.STYLE_LOOP_ONCE:
							loopCount++;
							
							if(loopCount > 1)
							{
								currentState = STATE.STATE_IDLE;
							}
							else
							{
								FadeIn(true);
							}
						break;
					}
				}
			break;
		}
	}
	
	/// <summary>
	/// Under STYLE_LOOP this returns false even when currentState is idle, for example when
	/// initialState is STATE_IDLE.
	/// </summary>
	public bool IsIdle()
	{
		if(style == STYLE.STYLE_LOOP) return false;
		return currentState == STATE.STATE_IDLE;
	}

	/// <summary>
	/// Passes t, with two zero arguments, to the interpolator. The interpolationTime field keeps
	/// its old value.
	/// </summary>
	public void UpdateInterpolationTime(float t)
    {
        interpolator.updateParameters(t, 0, 0);
    }
}
