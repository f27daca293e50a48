using UnityEngine;

/// <summary>
/// The start of the game (scene object "Loader"): makes the managers from their Resources prefabs
/// and, once the game manager has registered itself, starts the game.
/// </summary>
public class clLoader : MonoBehaviour
{
    private bool pGameStarted;

    /// <summary>
    /// Instantiates Resources "Managers/aName" and names the instance aName, without "(Clone)".
    /// </summary>
    private GameObject mCreateManager(string aName)
    {
        GameObject lObject = GameObject.Instantiate(Resources.Load(clGameDefs.cPREFAB_MANAGER_PATH + aName)) as GameObject;
        lObject.name = aName;
        return lObject;
    }

    void Start()
    {
        clGameRefs.pLoader = this;
        pGameStarted = false;

        // The profile comes first: clGameData.mInitiate and the other managers read it.
        clGameRefs.pProfileManager = mCreateManager(clGameDefs.cPREFAB_MANAGER_PROFILE_NAME).GetComponent<clProfileManager>();
        clGameData.mInitiate();

        clGameRefs.pSoundManager = mCreateManager(clGameDefs.cPREFAB_MANAGER_SOUND_NAME).GetComponent<clSoundManager>();
        clGameRefs.pAdManager = mCreateManager(clGameDefs.cPREFAB_MANAGER_AD_NAME).GetComponent<clAdManager>();
        clGameRefs.pIAPManager = mCreateManager(clGameDefs.cPREFAB_MANAGER_IAP_NAME).GetComponent<clIAPManager>();
        clGameRefs.pNewsManager = mCreateManager(clGameDefs.cPREFAB_MANAGER_NEWS_NAME).GetComponent<clNewsManager>();
        // The game manager sets clGameRefs.pGameManager in its own Start.
        mCreateManager(clGameDefs.cPREFAB_MANAGER_GAME_NAME);

        clQualityManager.UpdateQualityToProfiles();
    }

    void Update()
    {
        // mStart waits for the game manager's Start, which would otherwise undo it.
        if (!pGameStarted && clGameRefs.pGameManager != null)
        {
            pGameStarted = true;
            clGameRefs.pGameManager.mStart();
        }
    }
}
