using UnityEngine;

/// <summary>
/// Device keys read by the runner each frame: the back key pauses the run.
/// </summary>
public class clInputManager : MonoBehaviour
{

    public void Init()
    {
    }

    public void Process()
    {
        // The game manager observes NTF_PAUSE. Only a running run pauses: not the tutorial, whose
        // menu the pause menu would replace, nor a run that has ended.
        if (Input.GetKeyDown(KeyCode.Escape) && clGameData.pGame.pRunning && !clEngine.tutorialModeActive)
        {
            clNotificationCenter.PostNotification(this, "NTF_PAUSE");
        }
    }

}
