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
        // The game manager observes NTF_PAUSE.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            clNotificationCenter.PostNotification(this, "NTF_PAUSE");
        }
    }

}
