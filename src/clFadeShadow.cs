/*
 * Runs a fade-in, idle, fade-out, destroy sequence for this object by polling a clMenuColorFader
 * every frame. Start reparents the object under the menu manager's object and begins the fade-in.
 * RequestfadeOut only sets a flag, which Update acts on once the fade-in has reached idle.
 */
using UnityEngine;

public class clFadeShadow : MonoBehaviour {

    public clMenuColorFader fader;
    public const int STATE_FADE_IN = 0;
    public const int STATE_IDLE = 1;
    public const int STATE_FADE_OUT = 2;
    public const int STATE_WAIT_DIE = 3;
    public int currentState;
    private bool fadeOutWasRequested;



    void Start()
    {
        gameObject.transform.parent = clMenuManager.GetInstance().gameObject.transform;
        currentState = STATE_FADE_IN;
        fader.FadeIn();

    }

    void Update()
    {
        switch (currentState)
        {
            case STATE_FADE_IN:       
            
                // The fader sets STATE_IDLE only under STYLE_DEFAULT or when a LOOP_ONCE cycle
                // finishes, so with STYLE_LOOP this state is never left.
                if (fader.currentState == clMenuColorFader.STATE.STATE_IDLE)
                {
                    currentState = STATE_IDLE;
                }
            break;

            case STATE_IDLE:
            
                if (fadeOutWasRequested)
                {
                    fader.FadeOut();
                    currentState = STATE_FADE_OUT;
                }
            break;
            
            case STATE_FADE_OUT:
            
                if (fader.currentState == clMenuColorFader.STATE.STATE_IDLE)
                {
                    currentState = STATE_WAIT_DIE;
                    DestroyObject(gameObject, 0.1f);
                }
            break;
            
            case STATE_WAIT_DIE:
            
            break;
        }
    }

    public void RequestfadeOut()
    {
        fadeOutWasRequested = true;
    }
    
}
