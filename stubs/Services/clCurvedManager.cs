// Stand-in for the curved-world renderer (nothing is drawn here): it keeps the scene's bend and puts it back on reset.
using UnityEngine;

public class clCurvedManager : MonoBehaviour
{
    /// <summary>
    /// The world's bend, as the scene sets it.
    /// </summary>
    public Vector3 pBend;

    private Vector3 pSceneBend;

    void Awake()
    {
        clGameRefs.pCurvedManager = this;
        pSceneBend = pBend;
    }

    public void mReset()
    {
        pBend = pSceneBend;
    }
}
