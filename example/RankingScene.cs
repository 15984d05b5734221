// The host's rankingScene: the server's ranking and the Play Games leaderboard button.
using UnityEngine;

public static class RankingScene
{
    public static void Register()
    {
    }
}
