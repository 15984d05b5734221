/*
 * Plays the main scene from StartGame through a throw to the result panel. It checks coins, time
 * scale, saves, panels, upgrades, ads and the sky. Throw and UntilResult from Play step the
 * frames. Logged scans Debug.lines, the captured log, for a line that starts with the given text.
 * Most tests set highScore to 100000 first, so the throw ends on the ordinary result path; the new
 * high score path has a test of its own.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jobs of the main scene: throws, pets, ads, upgrades, share, sky, and the panels on its screen.</summary>
public class MainSceneTests : Play
{
    static bool Logged(string start)
    {
        // Only the start of a line is matched, so callers end the prefix with a space to keep
        // "pet1 " from matching a longer name that starts with pet1.
        return Debug.lines.Any(line => line.StartsWith(start));
    }

    [Fact]
    public void AThrowChopsTreesAndGetPaysThemIntoCoins()
    {
        // A high score out of reach keeps this throw off the new record path, which pays out
        // differently.
        playerData.highScore = 100000;
        StartGame();
        GameObject player = GameObject.Find("player");
        Throw(50);
        UntilResult();

        int chops = playerData.getTrunks;
        Assert.True(chops > 10);
        Assert.Equal(chops.ToString(), Shown("resultChops"));
        Host.Do("click buttonResultConfirm");
        // Confirming pays the chops once, unmultiplied, and writes the sys save.
        Assert.Equal((ulong)chops, (ulong)playerData.trunks);
        Assert.True(File.Exists(Path.Combine(saveDir, "sys")));
        Host.Do("wait 1");
        // A new player object after the wait means the scene reloaded, and currentTime now counts
        // one throw.
        Assert.NotSame(player, GameObject.Find("player"));
        Assert.Equal(chops.ToString(), Shown("coinText"));
        Assert.Equal(1, (int)playerData.currentTime);
    }

    [Fact]
    public void APerfectThrowSlowsTimeThenPushesTheAxe()
    {
        StartGame();
        Throw(100);
        Host.Do("wait 1.2");
        // Power 100 is a perfect throw, so 1.2 seconds later time runs at 0.1 and the slow motion
        // panel is up.
        Assert.Equal(0.1f, Time.timeScale);
        Assert.NotNull(GameObject.Find("slowmotionBackPanel"));

        Host.Do("wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find("slowmotionBackPanel"));
        GameObject axe = GameObject.FindGameObjectWithTag("axe");
        Assert.Equal(Color.red, axe.GetComponent<TrailRenderer>().startColor);
        // 200 * firstVelocity / 10 is 20 times firstVelocity; with firstVelocity 3 the push must
        // exceed 60.
        Assert.True(axe.GetComponent<Rigidbody2D>().velocity.x > 200 * axe.GetComponent<AxeScript>().firstVelocity / 10);
    }

    [Fact]
    public void CostumeSevenRaisesTheAxeInsteadOfSlowingTime()
    {
        // With costume 7 the perfect throw lifts the axe above y 1 at normal speed instead of
        // slowing time.
        playerData.myCostume = 7;
        StartGame();
        Throw(100);
        Host.Do("wait 0.4");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(GameObject.FindGameObjectWithTag("axe").transform.localPosition.y > 1f);

        Host.Do("wait 1");
        GameObject axe = GameObject.FindGameObjectWithTag("axe");
        Assert.Equal(Color.red, axe.GetComponent<TrailRenderer>().startColor);
        Assert.True(axe.GetComponent<Rigidbody2D>().velocity.x > 0);
    }

    [Fact]
    public void ANewHighScorePaysHalfOfItAndShowsTheResultLater()
    {
        playerData.highScore = 3;
        StartGame();
        Throw(50);
        // Waits for the thermometer to appear, with the same 3600 frame cap as UntilResult.
        for (int frame = 0; frame < 3600 && GameObject.Find("thermometer") == null; frame++)
            Engine.Frame();

        int chops = playerData.getTrunks;
        Assert.Equal(chops, (int)playerData.highScore);
        Host.Do("wait 1");
        // A new record pays half the chops with integer division, so 15 chops pay 7.
        Assert.Equal((ulong)(chops / 2), (ulong)playerData.trunks);
        // The result panel opens only a second later, by which time the thermometer has gone.
        Assert.False(Open("resultPanel"));
        Host.Do("wait 1");
        Assert.True(Open("resultPanel"));
        Assert.Null(GameObject.Find("thermometer"));
    }

    [Fact]
    public void PetsThrowByThemselvesAndMultiplyThePayout()
    {
        playerData.highScore = 100000;
        StartGame();
        // The pets are set after StartGame, and a single tap starts a round in which the pets
        // throw by themselves.
        playerData.pets[0] = 1;
        playerData.pets[1] = 1;
        playerData.pets[6] = 1;
        Host.Do("tap");
        UntilResult();

        Assert.True(Open("resultPanel"));
        Assert.True(playerData.getTrunks > 0);
        // With pets 0, 1 and 6 owned the payout is five times the chops.
        Assert.Equal((ulong)(playerData.getTrunks * 5), (ulong)playerData.trunks);
        Assert.True(Logged("pet0 ") && Logged("pet1 ") && Logged("pet6 "));
        Assert.False(Logged("Exception"));
    }

    [Theory]
    [InlineData(0, 3)]
    [InlineData(1, 8)]
    public void TheRewardVideoMultipliesThePayout(int pet2, int times)
    {
        playerData.highScore = 100000;
        StartGame();
        playerData.pets[2] = pet2;
        Throw(50);
        UntilResult();
        int chops = playerData.getTrunks;

        Host.Do("click buttonResultCancel");
        Assert.Equal((ulong)(chops * times), (ulong)playerData.trunks);
        Assert.Equal(0, (int)playerData.getTrunks);
        Host.Do("wait 0.1");
        Assert.Equal(pet2 == 1 ? "Watch an ad for 8x" : "Watch an ad for 3x", Shown("buttonResultCancelText"));
    }

    [Theory]
    [InlineData(100, 1, 90)]
    [InlineData(5, 0, 5)]
    public void TheAxeUpgradeNeedsItsPrice(ulong coins, int level, ulong left)
    {
        playerData.trunks = coins;
        StartGame();
        Host.Do("click axeUpgradeButton");

        Assert.Equal(level, (int)playerData.axeLevel);
        Assert.Equal(left, (ulong)playerData.trunks);
        Assert.Equal(level.ToString() + "(Clone)", GameObject.FindGameObjectWithTag("axe").name);
        // The upgrade panel exists only when the purchase went through.
        Assert.Equal(level == 1, GameObject.Find("axeUpgradePanel") != null);
    }

    [Theory]
    [InlineData(100, 1, 90)]
    [InlineData(9, 0, 9)]
    public void TheFrictionUpgradeNeedsItsPrice(ulong coins, int level, ulong left)
    {
        playerData.trunks = coins;
        StartGame();
        Host.Do("click frictionUpgradeButton");

        Assert.Equal(level, (int)playerData.frictionLevel);
        Assert.Equal(left, (ulong)playerData.trunks);
        Assert.Equal(level == 1 ? 0.018f : 0.02f, (float)playerData.linearDrag, 5);
    }

    [Fact]
    public void TheTenthThrowOffersTheShareAndPaysForIt()
    {
        // The tenth throw opens the share panel at start; confirming it pays 100 coins, sets
        // shared and moves currentTime to 11.
        playerData.currentTime = 10;
        playerData.highScore = 20;
        StartGame();
        Assert.True(Open("faceBookSharePanel"));

        Host.Do("click shareConfirm");
        Host.Do("wait 0.6");
        Assert.Equal(100UL, (ulong)playerData.trunks);
        Assert.True((bool)playerData.shared);
        Assert.Equal(11, (int)playerData.currentTime);
        Assert.False(Open("faceBookSharePanel"));
    }

    [Theory]
    [InlineData(10, 1, true)]
    [InlineData(11, 0, false)]
    public void TheSkyChangesEveryTenthThrowWithAnInterstitial(int throws, int sky, bool interstitial)
    {
        // Ten throws switch to sky1 and show an interstitial ad, while eleven throws leave sky0
        // and show no ad.
        playerData.currentTime = throws;
        StartGame();

        // The NewLine after the sky name keeps sky1 from matching sky10 in the show output.
        Assert.Contains("sky: sky" + sky + System.Environment.NewLine, Host.Do("show"));
        Assert.Equal(interstitial, Logged("[Ads] interstitial shown"));
    }

    [Fact]
    public void TheBackKeyOpensTheExitPanelAndATapQuits()
    {
        StartGame();
        // Escape opens the exit panel and saves, and a tap on that panel requests the quit.
        Host.Do("key Escape");
        Host.Do("wait 0.6");
        Assert.True(Open("exitPanel"));
        Assert.True(File.Exists(Path.Combine(saveDir, "sys")));

        Host.Do("tap");
        Host.Do("wait 0.6");
        Assert.True(Engine.quitRequested);
    }

    [Fact]
    public void TheSaveButtonSavesAndTheNoticeStaysClosed()
    {
        StartGame();
        Host.Do("click saveButton");
        Host.Do("wait 0.6");
        Assert.True(Open("savePanel"));
        Assert.True(File.Exists(Path.Combine(saveDir, "sys")));

        // Reloading the scene after a save leaves the notice panel closed.
        Engine.LoadSceneNow("mainScene");
        Engine.Frame();
        Assert.False(Open("NoticePanel"));
    }

    [Fact]
    public void TapsAreIgnoredWhileAPanelIsOpen()
    {
        // This skips StartGame, so the notice panel stays open and the tap must not start the
        // power bar.
        Engine.LoadSceneNow("mainScene");
        Engine.Frame();
        Host.Do("tap");
        Host.Do("wait 0.2");

        Assert.Equal(0f, GameObject.Find("powerBar").transform.localScale.x);
    }

    [Fact]
    public void LessFrictionSlidesFurther()
    {
        playerData.highScore = 100000;
        StartGame();
        Throw(50);
        UntilResult();
        int rough = playerData.getTrunks;

        // getTrunks is cleared so the second count stands alone, and drag 0.01 must slide more
        // than 5 chops further.
        playerData.getTrunks = 0;
        playerData.linearDrag = 0.01f;
        Engine.LoadSceneNow("mainScene");
        Engine.Frame();
        Throw(50);
        UntilResult();
        Assert.True(playerData.getTrunks > rough + 5);
    }
}
