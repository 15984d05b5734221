// The host's rankingScene: the server's ranking and the Play Games leaderboard button.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class RankingScene
{
    static GameObject rankPanel;

    /// <summary>
    /// Records Build for rankingScene and makes the rank row once, with makingPrefabs set, so every
    /// later Build hands the same template to its RankingSystemScript.
    /// </summary>
    public static void Register()
    {
        Host.Scene("rankingScene", Build);
        Engine.makingPrefabs = true;
        rankPanel = Make.UI("rankPanel", null, 0, 0, 1200, 200);
        rankPanel.Add<Image>();
        rankPanel.Add<Outline>();
        RankPanelScript row = rankPanel.Add<RankPanelScript>();
        // The row's three texts sit 450 pixels apart across its 1200-pixel width: rank on the
        // left, id in the centre, score on the right.
        row.rankText = Make.Text("rank", rankPanel.transform, -450, 0);
        row.idText = Make.Text("id", rankPanel.transform, 0, 0);
        row.scoreText = Make.Text("score", rankPanel.transform, 450, 0);
        Engine.makingPrefabs = false;
    }

    public static void Build()
    {
        Transform canvas = Make.Canvas();
        RankingSystemScript ranking = Make.Obj("RankingSystem").Add<RankingSystemScript>();
        ranking._address = Host.server;
        ranking.rankingPrefab = rankPanel;
        ranking.scrollCotent = Make.UI("scrollContent", canvas, -600, 400, 1300, 800);
        ranking.loadingText = Make.Text("loadingText", canvas, 0, 0, "Loading").gameObject;
        ranking.scoreText = Make.Text("myScoreText", canvas, 700, 200);
        ranking.rankText = Make.Text("myRankText", canvas, 700, 100);
        ranking.rankText.gameObject.Add<Outline>();
        ranking.alertPanel = Make.Panel("alertPanel", canvas);

        // A button apart from the server ranking, whose click goes to
        // RankingSystem.RankButtonClick on the same object.
        GameObject board = Make.Button("leaderboardButton", canvas, null, 700, -200);
        RankingSystem playGames = board.Add<RankingSystem>();
        board.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, playGames.RankButtonClick);
        Make.BackButton(canvas, -850, 450);
    }
}
