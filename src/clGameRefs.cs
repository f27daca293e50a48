/*
 * Static registry through which classes reach managers, cameras, the playfield and the engine
 * without searching the scene. Each entry stays null until something assigns it:
 * clGameManager.Start sets pGameManager, mCreateEngine sets pEngine, and mHoldersDestroy clears
 * pEngine.
 */
using UnityEngine;

public class clGameRefs{
    
    public static clGenericHolder<clMainCamera> pMainCamera;
    public static clGenericHolder<clMenuCamera> pMenuCamera;
    public static clGenericHolder<clMenuManager> pMenuManager;
    
    public static clShop pShop;
    public static clLoader pLoader;
    public static clSoundManager pSoundManager;
    public static clProfileManager  pProfileManager;
    public static clIAPManager pIAPManager;
    public static clAdManager pAdManager;
    public static clGameManager pGameManager;
    public static clNewsManager pNewsManager;
    
    public static clCurvedManager pCurvedManager;
    public static clGenericHolder<clPlayfield> pPlayfield;
   
    public static clGenericHolder<clEngine> pEngine;
}
