// The host's bossSelect and bossScene1 to bossScene4: the select buttons and the four boss fights.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class BossScenes
{
    /// <summary>
    /// Per-stage tables indexed directly by the stage number 1 to 4, so index 0 is never read by
    /// Boss; for stage 3 Boss copies maxHp 200, bonusMultiple 4 and bonusDuration 180 into the
    /// boss's hp script.
    /// </summary>
    public static readonly int[] maxHps = { 0, 50, 100, 200, 400 };
    public static readonly int[] multiples = { 0, 2, 3, 4, 5 };
    static readonly int[] durations = { 0, 60, 120, 180, 300 };
    /// <summary>
    /// Each name appears twice: under its select button in bossSelect and on the intro panel of
    /// that stage's fight.
    /// </summary>
    static readonly string[] names = { "", "Stump Golem", "Orbiting Spirit", "Iron Knight", "Storm Bat" };
    /// <summary>
    /// Made once in Register and handed to every third-stage boss as its thirdBossHp's
    /// guardEffectPrefab.
    /// </summary>
    static GameObject guardEffect;

    public static void Register()
    {
        // The flag is on only while hitHpText and guardEffect are made and is cleared before any
        // scene is registered, so objects the scene builders make later are made with it off.
        Engine.makingPrefabs = true;
        Text hitText = Make.Text("hitHpText", null);
        hitText.gameObject.Add<hitHpTextScript>();
        // Stored under this resource path so it can be loaded by path later rather than through a
        // field.
        Resources.Register("prefab/UI/hitHpText", hitText.gameObject);
        guardEffect = Make.Obj("guardEffect");
        guardEffect.Add<SpriteRenderer>().sprite = Resources.Load<Sprite>("ImageResources/boss/guard");
        Engine.makingPrefabs = false;

        Host.Scene("bossSelect", BuildSelect);
        for (int stage = 1; stage <= 4; stage++)
        {
            // A for loop has one variable shared by all its iterations, so each lambda needs its
            // own copy; without it all four builders would read stage after the loop ends, which
            // is 5, and maxHps[5] would throw.
            int chosen = stage;
            Host.Scene("bossScene" + stage, () => BuildFight(chosen));
        }
    }

    static void BuildSelect()
    {
        Transform canvas = Make.Canvas();
        for (int stage = 1; stage <= 4; stage++)
        {
            // x is -750 + stage * 300, so the four buttons sit at -450, -150, 150 and 450, 300
            // apart around the centre.
            bossSelectButton select = Make.Button("bossSelect" + stage, canvas, null, -750 + stage * 300, 0).Add<bossSelectButton>();
            select.sceneName = "bossScene" + stage;
            // The click calls GoBossScene on the same component whose sceneName was just set, so
            // button 2 leads to bossScene2.
            select.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, select.GoBossScene);
            Make.Text("bossSelectName" + stage, select.transform, 0, -80, names[stage]);
        }
        Make.Text("dailyBossText", canvas, 0, 400).gameObject.Add<dailyBossTextScript>();
        Make.BackButton(canvas, -800, 450, "bossSelectBack");
    }

    static void BuildFight(int stage)
    {
        Transform canvas = Make.Canvas();

        // The camera with the axe pool, the scrolling trees and the ground.
        GameObject camera = Make.Obj("Main Camera", null, 0, 0, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.Add<Camera>();
        ObjectPooler pooler = camera.Add<ObjectPooler>();
        // Both pool lists start empty here, unlike mainScene, which fills poolingPrefab from
        // Prefabs.trees; this scene hands the tree prefabs to BossSceneTreeSystem instead.
        pooler.poolingPrefab = new List<GameObject>();
        pooler.pooledObjects = new List<GameObject>();
        Make.Obj("poolingObjectGroup");
        Make.Obj("BossSceneTreeSystem").Add<BossSceneTreeSystem>().treePrefabs = Prefabs.trees;
        GameObject ground = Make.Obj("ground", null, 0, -2);
        // Two ground pieces 17 units apart, at x -2 and -19 under a parent at y -2.
        Make.Obj("bossSceneGround0", ground.transform, -2, 0).Add<bossSceneGround>();
        Make.Obj("bossSceneGround1", ground.transform, -19, 0).Add<bossSceneGround>();

        // The player: the throws, the bob, and the texts and panels of a win or a loss.
        GameObject player = Make.Obj("player", null, -3, -1.2f, "player");
        player.Add<AudioSource>();
        player.Add<bossScenePlayerMove>();
        bossScenePlayer thrower = player.Add<bossScenePlayer>();
        thrower.slowmotionBackPanel = Make.Image("slowmotionBackPanel", canvas, 0, 0, 1920, 1080).gameObject;
        // The full-screen panel lies above earlier canvas children, so it ignores raycasts and
        // taps pass through to them.
        thrower.slowmotionBackPanel.GetComponent<Image>().raycastTarget = false;
        thrower.bossWinText1 = Make.Localized("bossWinText1", canvas, 0, 0, 150).gameObject;
        thrower.bossWinText2 = Make.Localized("bossWinText2", canvas, 0, 0, 50).gameObject;
        // A zero scale hides the win texts, and Host.Visible treats them as off screen, until a
        // script grows them.
        thrower.bossWinText1.transform.localScale = Vector3.zero;
        thrower.bossWinText2.transform.localScale = Vector3.zero;
        thrower.bonusEarnText = Make.Text("bossBonusEarnText", canvas, 0, 250).gameObject;
        thrower.bonusEarnText.transform.localScale = Vector3.zero;

        thrower.winPanel = Make.Panel("bossWinPanel", canvas);
        bossSceneMessageScript winMessage = thrower.winPanel.Add<bossSceneMessageScript>();
        thrower.boostDurationText = Make.Text("boostDurationText", thrower.winPanel.transform, 0, 50);
        Make.Button("bossWinConfirm", thrower.winPanel.transform, winMessage.ResultWin, 0, -200);
        thrower.losePanel = Make.Panel("bossLosePanel", canvas);
        bossSceneMessageScript loseMessage = thrower.losePanel.Add<bossSceneMessageScript>();
        Make.Button("bossLoseConfirm", thrower.losePanel.transform, loseMessage.ResultLose, 0, -200);

        // The boss and its hp bar are built after the player and result panels and before the
        // intro panel.
        Boss(stage, canvas);

        // The intro: the panel opens and types the boss's label and name.
        bossSceneDirection direction = Make.Obj("bossSceneDirection").Add<bossSceneDirection>();
        direction.informationPanel = Make.Image("bossInformationPanel", canvas, 0, 200, 1920, 250).gameObject;
        // An x scale of 0 collapses the panel and, through it, both texts, so none shows until the
        // intro grows them.
        direction.informationPanel.transform.localScale = new Vector3(0, 1, 1);
        direction.bossText = Make.Text("bossText", direction.informationPanel.transform, 0, 50, "BOSS").gameObject;
        direction.bossNameText = Make.Text("bossNameText", direction.informationPanel.transform, 0, -50, names[stage]).gameObject;
        direction.bossText.transform.localScale = Vector3.zero;
        direction.bossNameText.transform.localScale = Vector3.zero;
    }

    /// <summary>The boss walking in from the right: its hp script and bar, its move script and the parts that move.</summary>
    static void Boss(int stage, Transform canvas)
    {
        // For stage 3 this gives ImageResources/boss/3/, with dead, body and each part's name
        // appended as sprite paths.
        string art = "ImageResources/boss/" + stage + "/";
        GameObject boss = Make.Obj("boss" + stage, null, 4, -1, "boss");
        boss.Add<SpriteRenderer>().sprite = Resources.Load<Sprite>(art + "dead");
        // The dead sprite is loaded onto the boss but stays disabled; the bossBody child is what
        // shows while it fights.
        boss.GetComponent<SpriteRenderer>().enabled = false;
        boss.Add<BoxCollider2D>().size = new Vector2(2, 2);
        Make.Obj("bossBody", boss.transform).Add<SpriteRenderer>().sprite = Resources.Load<Sprite>(art + "body");

        // Stage 1 gets firstBossHp, stage 3 thirdBossHp, and stages 2 and 4 the base BossHp; the
        // later cast to thirdBossHp holds only because stage 3 is paired here with that type.
        BossHp hp = stage == 1 ? boss.Add<firstBossHp>() : stage == 3 ? boss.Add<thirdBossHp>() : boss.Add<BossHp>();
        hp.maxHp = maxHps[stage];
        hp.bonusMultiple = multiples[stage];
        hp.bonusDuration = durations[stage];
        GameObject hpBar = Make.Image("bossHpBar", canvas, 0, 450, 1000, 40).gameObject;
        // The inner bar starts the same 1000 by 40 size as its frame, so the bar is full at the
        // start of the fight.
        hp.hpBarIn = Make.Image("hpBarIn", hpBar.transform, 0, 0, 1000, 40).gameObject;

        if (stage == 1)
        {
            firstBossMove move = boss.Add<firstBossMove>();
            move.leftLeg = Part("leftLeg", boss, -0.3f, -0.8f, art);
            move.rightLeg = Part("rightLeg", boss, 0.3f, -0.8f, art);
        }
        else if (stage == 2)
        {
            secondBossMove move = boss.Add<secondBossMove>();
            move.decoDistance = 1.5f;
            // Three decorations all start at the boss's centre; only decoDistance 1.5 sets them
            // apart.
            move.deco = new GameObject[3];
            for (int i = 0; i < 3; i++)
                move.deco[i] = Part("deco" + i, boss, 0, 0, art);
        }
        else if (stage == 3)
        {
            ((thirdBossHp)hp).guardEffectPrefab = guardEffect;
            thirdBossMove move = boss.Add<thirdBossMove>();
            // The three body pieces stack at y 0.6, 0 and -0.6 for i equal to 0, 1 and 2.
            move.body = new GameObject[3];
            for (int i = 0; i < 3; i++)
                move.body[i] = Part("bodyPiece" + i, boss, 0, 0.6f - i * 0.6f, art);
        }
        else
        {
            fourthBossMove move = boss.Add<fourthBossMove>();
            move.wings = new[] { Part("leftWing", boss, -0.8f, 0.3f, art), Part("rightWing", boss, 0.8f, 0.3f, art) };
            // The boost effect sits at the right wing's x of 0.8 and starts inactive.
            move.boostEffect = Make.Obj("boostEffect", boss.transform, 0.8f, 0);
            move.boostEffect.Add<ParticleSystem>();
            move.boostEffect.SetActive(false);
        }
    }

    /// <summary>A moving part of a boss; its sprite is its child 0.</summary>
    static GameObject Part(string name, GameObject boss, float x, float y, string art)
    {
        GameObject part = Make.Obj(name, boss.transform, x, y);
        // The sprite's path is art plus the part's name, so leftLeg of stage 1 loads
        // ImageResources/boss/1/leftLeg, and its child is named leftLegSprite.
        Make.Obj(name + "Sprite", part.transform).Add<SpriteRenderer>().sprite = Resources.Load<Sprite>(art + name);
        return part;
    }
}
