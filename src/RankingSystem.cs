/*
 * Uploads the stored high score to a Google Play Games leaderboard and then opens that
 * leaderboard's UI. A button click activates the platform and starts sign-in. The sign-in callback
 * reports the score, and the report callback shows the board. Each failure only prints a message.
 */
using Facebook.Unity;                    
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using System.Security.Cryptography;
using UnityEngine.EventSystems;
using GooglePlayGames;

public class RankingSystem : MonoBehaviour
{
    public GameObject bugReportPanel;
    /// <summary>
    /// The same ID is used for both reporting and display, so the board shown is the one just
    /// updated.
    /// </summary>
    string leaderboardId = GPGSIds.leaderboard_high_score;

    public void RankButtonClick(BaseEventData ev)
    {
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        // Sign-in runs asynchronously and calls AuthenticateHandler when it finishes. Activate
        // must run first so that Social calls go to Play Games.
        Social.localUser.Authenticate(AuthenticateHandler);
    }

    public void AuthenticateHandler(bool isSuccess)
    {
        if (isSuccess)
        {
            Social.ReportScore((int)playerData.highScore, leaderboardId, (bool success) =>
            {
                if (success)
                {
                    print(PlayGamesPlatform.Instance.IsAuthenticated());
                    try
                    {
                        // The board opens only after a successful upload, and any exception it
                        // throws is caught and printed.
                        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardId);
                    }
                    catch
                    {
                        print("fuck");
                    }
                }
                else
                {
                    print("upload fail");
                }
            });
        }
        else
        {
            print("login fail");
        }
    }
}
