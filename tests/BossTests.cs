// The daily boss count, buying a fight, the fights (throws, crits, guard, intro), a win's bonus and a loss.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class BossTests : Play
{
    static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    static BossHp Boss()
    {
        return GameObject.FindGameObjectWithTag("boss").GetComponent<BossHp>();
    }

    static void Enter(int stage)
    {
        // Opens the boss selection from the main scene and then picks a stage; entering a stage
        // uses one of the day's fights, as the first test shows with 5 dropping to 4.
        Host.Do("click bossButton");
        Host.Do("click bossSelect" + stage);
    }

    [Fact]
    public void AWonFightPaysTheHighScoreTimesTheBossAndStartsTheBonusTimer()
    {
        StartGame();
        Assert.Contains("dailyBossText: 5/5", Host.Do("show"));
        playerData.highScore = 120;
        Host.Do("click bossButton");
        Assert.Equal("bossSelect", Scene());
        Host.Do("click bossSelect1");
        Assert.Equal("bossScene1", Scene());
        Assert.Equal(4, (int)playerData.dailyBoss);

        Host.Do("wait 1.3");
        string typed = Shown("bossNameText");
        // Partway through the intro the text must be a non-empty proper prefix of the full name,
        // which shows the name is typed out rather than set all at once.
        Assert.True(typed.Length > 0 && typed != "Stump Golem" && "Stump Golem".StartsWith(typed), typed);
        Host.Do("wait 1");
        Assert.Equal("Stump Golem", Shown("bossNameText"));

        // The loop stops after at most 40 taps, so a fight that never ends fails the next
        // assertion instead of looping forever.
        for (int i = 0; i < 40 && Boss().hp > 0; i++)
            Host.Do("tap");
        Assert.Equal(0, Boss().hp);
        // With a high score of 120 the win pays 240 trunks, and the win panel later shows the same
        // amount as its bonus.
        Assert.Equal(240UL, (ulong)playerData.trunks);
        Host.Do("wait 1.6");
        Assert.True(Open("bossWinPanel"));
        Assert.Contains("bossBonusEarnText: Bonus / 240 coins!", Host.Do("show"));

        Host.Do("click bossWinConfirm");
        Host.Do("wait 1");
        Assert.Equal("mainScene", Scene());
        string screen = Host.Do("show");
        Assert.Contains("bonusTimerText: 0:58", screen);
        // Back in the main scene the count still reads 4/5, so winning does not return the fight
        // that was spent.
        Assert.Contains("dailyBossText: 4/5", screen);
    }

    [Fact]
    public void TheIntroTypesALongNameOnce()
    {
        StartGame();
        Enter(1);
        string name = "Stump Golem, the oldest and angriest tree of the wood"; // 53 letters, typed two a step
        // The text is replaced before the intro types it, so the check below shows that a
        // 53-letter name is typed to its end within 2.3 seconds.
        GameObject.Find("bossNameText").GetComponent<Text>().text = name;
        Host.Do("wait 2.3");
        Assert.Equal(name, Shown("bossNameText"));
    }

    [Theory]
    [InlineData(1, "bossCharge", "bossSelect")]
    [InlineData(0, "cannotBoss", "mainScene")]
    public void WithNoFightLeftACrystalBuysOne(int crystals, string panel, string next)
    {
        StartGame();
        // With one crystal, the charge panel's confirm trades it for one fight and the button then
        // opens the selection; with none, the cannotBoss panel opens instead, its confirm buys
        // nothing, and the button stays in the main scene.
        playerData.dailyBoss = 0;
        playerData.cristal = crystals;
        Host.Do("click bossButton");
        Host.Do("wait 0.6");
        Assert.Equal("mainScene", Scene());
        Assert.True(Open(panel));

        Host.Do("click " + panel + "Confirm");
        Host.Do("wait 0.6");
        Assert.False(Open(panel));
        Assert.Equal(crystals, (int)playerData.dailyBoss);
        Assert.Equal(0, (int)playerData.cristal);
        Host.Do("click bossButton");
        Assert.Equal(next, Scene());
    }

    [Fact]
    public void TheBossReachingThePlayerLosesTheFight()
    {
        StartGame();
        Enter(4);
        // The stage 4 boss reaches the player between 20 and 32 seconds into the fight, so the
        // lose panel must still be closed at 20.
        Host.Do("wait 20");
        Assert.False(Open("bossLosePanel"));
        Host.Do("wait 12");
        string screen = Host.Do("show");
        Assert.Contains("bossWinText1: DEFEAT", screen);
        Assert.Contains("bossWinText2: The boss knocked you down", screen);
        Assert.True(Open("bossLosePanel"));

        Host.Do("click bossLoseConfirm");
        Assert.Equal("mainScene", Scene());
        // A lost fight pays no trunks.
        Assert.Equal(0UL, (ulong)playerData.trunks);
    }

    [Theory]
    [InlineData(0, 0, 5)]
    [InlineData(100, 0, 10)]
    [InlineData(0, 3, 6)]
    [InlineData(100, 3, 13)]
    public void AHitDoublesOnACritThenAddsTheAltarsBuff(int friction, int altar, int damage)
    {
        // Stage 1's boss starts at 50 hp and a plain hit does 5. Friction 100 makes the hit a
        // crit, shown in red, that doubles it to 10. Altar level 3 raises 5 to 6 and 10 to 13, so
        // the buff grows with the hit instead of adding a fixed amount.
        StartGame();
        playerData.frictionLevel = friction;
        playerData.villageLevels[7] = altar;
        // Recomputes the buffs after the altar level is changed so the new value counts in the
        // fight.
        VillageBuffSystem.UpdateBuffValues();
        Enter(1);
        Host.Do("tap");
        Host.Do("wait 0.5");
        Assert.Equal(50 - damage, Boss().hp);
        Text shown = GameObject.Find("hitHpText(Clone)").GetComponent<Text>();
        Assert.Equal("-" + damage, shown.text);
        Assert.Equal(friction == 100 ? Color.red : Color.white, shown.color);
    }

    [Theory]
    [InlineData(1, 195, "-5")]
    [InlineData(5.1, 200, "무적")]
    public void TheThirdBossTakesNoDamageWhileGuarding(float wait, int hp, string shown)
    {
        StartGame();
        Enter(3);
        // InvariantCulture writes 5.1 with a dot whatever the machine's culture, so the host
        // always reads the same wait.
        Host.Do("wait " + wait.ToString(System.Globalization.CultureInfo.InvariantCulture));
        Host.Do("tap");
        Host.Do("wait 0.3");
        // After 1 second a hit takes 5 from 200; at 5.1 seconds the boss is guarding, its hp stays
        // at 200 and the guard text is shown instead of a number.
        Assert.Equal(hp, Boss().hp);
        Assert.Equal(shown, Shown("hitHpText(Clone)"));
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 4)]
    public void WhileTheBonusTimerRunsAThrowPaysItsChopsAgain(int pet, int times)
    {
        // This is set before StartGame, so the bonus timer is already running when the throw is
        // made.
        BonusTimerSystem.seconds = 60;
        StartGame();
        playerData.highScore = 1000000;
        playerData.pets[3] = pet;
        Throw(50);
        UntilResult();
        int chops = playerData.getTrunks;
        Assert.True(chops > 0);
        // With no pet the throw's chops are paid once; with pet slot 3 at level 1 they are paid
        // four times, and the bonus text shows that total.
        Assert.Equal((ulong)(chops * times), (ulong)playerData.trunks);
        Assert.Contains("bonusEarnText: Bonus " + chops * times, Host.Do("show"));
    }
}
