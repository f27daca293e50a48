using UnityEngine;

/// <summary>
/// Tutorial overlay; leaving it starts the game once.
/// </summary>
public class clSubTutorial : clSubMenu
{

    public clMenuPositionComponent pMainPivot;
    public Animator tutorialAnimator;
    private bool isDone;

    void Start()
    {
        isDone = false;
    }

    public override void SpringInComponents()
    {
        isDone = false;
        // Spring Main Pivot
        pMainPivot.SpringToShowingPosition();
    }

    // Called right after the Scene Elements are sprung out off the screen
    public override void SpringOutComponents()
    {
        // Spring Main Pivot
        pMainPivot.SnapToHiddenPosition();
    }

    public override void RegisterObservers()
    {
        base.RegisterObservers();

        //Notification Center Register Events Notification
        clNotificationCenter.AddObserver(this, "NTF_GO_GAME_BTN");
    }

    public override void UnRegisterObservers()
    {
        base.UnRegisterObservers();

        //Notification Center UnRegister Events Notification
        clNotificationCenter.RemoveObserver(this, "NTF_GO_GAME_BTN");
    }

    public void NTF_GO_GAME_BTN()
    {
        // Guards against repeated presses, so the game is started only once each time the menu
        // springs in, where isDone is reset.
        if (isDone)
            return;

        isDone = true;
        // Freezes the tutorial animation and turns off tutorial mode before play starts.
        tutorialAnimator.speed = 0f;
        clEngine.tutorialModeActive = false;

        clGameRefs.pGameManager.mEventBtPlayAgain();
    }
}
