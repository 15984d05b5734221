// Volumes, account and cloud save, coupons, rankings, cheat detection, against the server stand-in.
using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using GameServerStub;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OnlineTests : Play, IDisposable
{
    /// <summary>
    /// CouponsPayCrystalsAndCoinsOnceEach redeems these codes; its asserts expect 10 crystals from
    /// SPRING and 5000 coins from GIFT.
    /// </summary>
    readonly GameServer server = new GameServer(0, new[] { "SPRING=c10", "GIFT=m5000" });

    /// <summary>Another phone: a fresh game with its own save folder, on the same server.</summary>
    class NewPhone : Play
    {
    }

    public OnlineTests()
    {
        // The server starts first, then the host is pointed at its address, replacing the address
        // Play's constructor set.
        server.Start();
        Host.Setup(server.Address);
    }

    /// <summary>
    /// OnlineTests lists IDisposable again, so xUnit's dispose call reaches this method: it stops
    /// the server, then runs Fresh's cleanup.
    /// </summary>
    public new void Dispose()
    {
        server.Stop();
        base.Dispose();
    }

    static string Hash(string pw)
    {
        // Lowercase hex SHA-256 of the ASCII password, the form the register request below sends
        // as pw.
        return Convert.ToHexString(SHA256.HashData(Encoding.ASCII.GetBytes(pw))).ToLowerInvariant();
    }

    [Fact]
    public void TheVolumesFollowTheSlidersAndAreSaved()
    {
        StartGame();
        Host.Do("click settingButton");
        Host.Do("slide bgmSlider 0.25");
        Host.Do("wait 1");
        // The BGM volume follows the slider, stays at 0.25 back in the main scene and drops to 0
        // in the village.
        Assert.EndsWith("volume 0.25", Host.Do("show BGMSystem"));
        Host.Do("slide fxSlider 0.5");
        Assert.Contains("value 0.5", Host.Do("show fxSlider"));
        Host.Do("click goMainScene");
        Host.Do("wait 1");
        Assert.EndsWith("volume 0.25", Host.Do("show BGMSystem"));
        Host.Do("click villageButton");
        Host.Do("wait 1");
        Assert.EndsWith("volume 0", Host.Do("show BGMSystem"));

        // The volumes are overwritten before loading, so the asserts prove they came from the
        // settings save.
        playerData.bgmVolume = playerData.fxVolume = 1;
        SaveSystem.LoadSettingData();
        Assert.Equal(0.25f, playerData.bgmVolume);
        Assert.Equal(0.5f, playerData.fxVolume);
    }

    [Fact]
    public void ACloudSaveComesBackOnAnotherPhoneAfterLogin()
    {
        StartGame();
        playerData.trunks = 123456UL;
        playerData.cristal = 7;
        playerData.axeLevel = 3;
        playerData.pets[2] = 1;
        playerData.costumes[4] = true;
        Host.Do("click villageButton");
        // Building 0 is bought with a press and release on buyButton; the other phone expects its
        // level 1 and revenue of 20.
        Host.Do("tap building0");
        Host.Do("press buyButton");
        Host.Do("release buyButton");
        Host.Do("click goMainScene");
        Host.Do("wait 0.6");
        Host.Do("click settingButton");
        Host.Do("click registerButton");
        Host.Do("type registerId bob+1@mail.com");
        Host.Do("type registerPw secret");
        Host.Do("click registerConfirm");
        Host.Do("wait 1");
        Assert.Equal("User : bob+1@mail.com", Shown("userIdText"));
        Host.Do("click cloudSave");
        Host.Do("wait 1");
        Assert.True(Open("saveSuccess"));
        Host.Do("click logout");
        Assert.Equal("", playerData.onlineId);

        // NewPhone resets every static and gets a fresh save folder, and Host.Setup is needed
        // again because Play's constructor replaced the server address.
        using (new NewPhone())
        {
            Host.Setup(server.Address);
            StartGame();
            // Zero crystals before login show that nothing reached this phone except through the
            // server.
            Assert.Equal(0, (int)playerData.cristal);
            Host.Do("click settingButton");
            Host.Do("type loginId bob+1@mail.com");
            Host.Do("type loginPw secret");
            Host.Do("click loginConfirm");
            Host.Do("wait 1");
            Assert.True(Open("loadSuccess"));
            Assert.Equal(123356UL, (ulong)playerData.trunks); // less the hut's 100
            Assert.Equal(7, (int)playerData.cristal);
            Assert.Equal(3, (int)playerData.axeLevel);
            Assert.Equal(1, (int)playerData.pets[2]);
            Assert.True(playerData.costumes[4]);
            Assert.Equal(1, (int)playerData.villageLevels[0]);
            Assert.Equal(20UL, playerData.villageRevenues[0]);
            // Clearing the crystals before cloudLoad shows that the button fetches the save again.
            playerData.cristal = 0;
            Host.Do("click cloudLoad");
            Host.Do("wait 1");
            Assert.Equal(7, (int)playerData.cristal);

            // The phone starts again and reads its saves: the loaded village is among them.
            string phone = Application.persistentDataPath;
            // A third start that reuses the second phone's folder proves the loaded village was
            // written to local saves.
            using (new NewPhone())
            {
                Application.persistentDataPath = phone;
                Host.Setup(server.Address);
                StartGame();
                Assert.Equal("+20/min", Shown("perMinuteText"));
            }
        }
    }

    [Theory]
    [InlineData("login", "nobody", "secret", "loginError")]
    [InlineData("login", "bob", "wrong", "loginError")]
    [InlineData("register", "bob", "other", "registerError")]
    public void AnUnknownIdWrongPasswordOrTakenIdShowsTheError(string form, string id, string pw, string error)
    {
        // The server is given an existing account with the hashed password, so each case has an id
        // to fail against.
        server.Handle("/register?id=bob&pw=" + Hash("secret"));
        StartGame();
        Host.Do("click settingButton");
        if (form == "register")
            Host.Do("click registerButton");
        Host.Do("type " + form + "Id " + id);
        Host.Do("type " + form + "Pw " + pw);
        Host.Do("click " + form + "Confirm");
        Host.Do("wait 1");
        Assert.True(Open(error));
        // After any failure onlineId stays empty and the login layout is still shown.
        Assert.Equal("", playerData.onlineId);
        Assert.NotNull(GameObject.Find("loginLayout"));
    }

    [Fact]
    public void CouponsPayCrystalsAndCoinsOnceEach()
    {
        StartGame();
        // SPRING is entered twice; the second try is denied and couponReward still shows GIFT's
        // reward.
        foreach (string code in new[] { "SPRING", "GIFT", "SPRING" })
        {
            Host.Do("click couponButton");
            Host.Do("type couponInputField " + code);
            Host.Do("click couponConfirm");
            Host.Do("wait 0.6");
        }
        Assert.Equal(10, (int)playerData.cristal);
        Assert.Equal(5000UL, (ulong)playerData.trunks);
        Assert.Equal("5000 coin", Shown("couponReward"));
        Assert.True(Open("couponDenied"));
    }

    /// <summary>
    /// The id and high score are set after StartGame, so the ranking screen reads them rather than
    /// loaded values.
    /// </summary>
    void Ranking(string id, int highScore)
    {
        StartGame();
        playerData.onlineId = id;
        playerData.highScore = highScore;
        Host.Do("click rankingButton");
        Host.Do("wait 1");
    }

    [Fact]
    public void TheRankingOutlinesThePlayerAndTheLeaderboardShowsTheScore()
    {
        // One top score of 500 beats 300, so the player is second, in row index 1 of
        // scrollContent, and outlined in red.
        server.Handle("/postTopScore?id=ann&score=500");
        Ranking("bob", 300);
        Transform row = GameObject.Find("scrollContent").transform.GetChild(1);
        Assert.Equal("bob", row.GetChild(1).GetComponent<Text>().text);
        Assert.Equal(Color.red, row.GetComponent<Outline>().effectColor);
        Assert.Equal("2 nd", Shown("myRankText"));

        Host.Do("click leaderboardButton");
        Assert.Contains("[Play Games] leaderboard YOUR_LEADERBOARD_ID: 300", Debug.lines);
    }

    [Theory]
    [InlineData(0, "1 st")]
    [InlineData(2, "3 rd")]
    [InlineData(3, "4 th")]
    public void TheRankHasItsSuffix(int ahead, string expected)
    {
        // Each loop pass adds a 900 score ahead of 300: none gives "1 st", two give "3 rd", three
        // give "4 th".
        for (int i = 0; i < ahead; i++)
            server.Handle("/postTopScore?id=p" + i + "&score=900");
        Ranking("bob", 300);
        Assert.Equal(expected, Shown("myRankText"));
    }

    [Fact]
    public void OutsideTheTopHundredTheRankIsAPercentile()
    {
        // One hundred top scores keep the player out of the top hundred; 50 of the 100 further
        // scores beat 300, and the rank reads 51%.
        for (int i = 0; i < 100; i++)
            server.Handle("/postTopScore?id=top" + i + "&score=900");
        for (int i = 0; i < 100; i++)
            server.Handle("/postScore?id=p" + i + "&score=" + (i < 50 ? 900 : 1));
        Ranking("bob", 300);
        Assert.Equal("51%", Shown("myRankText"));
    }

    [Fact]
    public void LoggedOutTheRankingShowsTheAlertAndPostsNothing()
    {
        // With an empty id the ranking shows the alert panel.
        Ranking("", 300);
        Assert.True(Open("alertPanel"));
        Assert.Equal("99", server.Handle("/getTopRanking"));
    }

    [Theory]
    [InlineData("bob+1@mail.com", 1, false)]
    [InlineData("", 0, false)]
    [InlineData("bob", 1, true)]
    public void ATamperedValuePausesReportsTheUserAndQuits(string id, int reports, bool afterSceneLoads)
    {
        StartGame();
        playerData.onlineId = id;
        if (afterSceneLoads)
        {
            Throw(50);
            UntilResult();
            Host.Do("click buttonResultConfirm");
            Host.Do("wait 1");
        }
        FieldInfo cristal = typeof(playerData).GetField("cristal");
        object value = cristal.GetValue(null);
        // The field holds a boxed ObscuredInt, so setting hiddenValue through reflection changes
        // the box, and writing the box back stores the changed value without its setter.
        typeof(ObscuredInt).GetField("hiddenValue", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(value, 999);
        cristal.SetValue(null, value);
        Host.Do("wait 1");
        // Within a second the game must pause time, request the quit and show the cheating text.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Engine.quitRequested);
        Assert.Equal("fuckyouCheat", Shown("cheatingText"));
        Assert.Equal(reports, server.CheatReports.Count(r => r.Id == id && r.Reason == "cheating"));
        // Equal counts show that every report is the one expected for this id and reason.
        Assert.Equal(reports, server.CheatReports.Count);
    }
}
