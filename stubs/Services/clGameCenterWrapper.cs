// Stand-in for the leaderboard service (no game-center service is to be had here): it prints each reported score and keeps the best per board.
using System.Collections.Generic;
using UnityEngine;

public class clGameCenterWrapper
{
    public static clGameCenterWrapper pInstance = new clGameCenterWrapper();

    private Dictionary<string, long> pBest = new Dictionary<string, long>();

    public void mReportScore(long aScore, string aBoard)
    {
        Debug.Log("[leaderboard stand-in] " + aBoard + ": " + aScore);
        if (!pBest.ContainsKey(aBoard) || aScore > pBest[aBoard])
        {
            pBest[aBoard] = aScore;
        }
    }

    /// <summary>
    /// For tests: the best score reported to aBoard, 0 when none.
    /// </summary>
    public long mGetBest(string aBoard)
    {
        long lBest;
        return pBest.TryGetValue(aBoard, out lBest) ? lBest : 0;
    }
}
