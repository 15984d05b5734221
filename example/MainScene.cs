// The host's mainScene: the player, the camera with the tree pool and result panel, the ground, the UI and its panels, and the objects kept across scenes.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class MainScene
{
    public static void Build()
    {
        // The kept objects come first, before the canvas and the scene's own objects.
        Kept();
        Transform canvas = Make.Canvas();

        // Camera, sky, tree pool, thermometer and the result panel.
        GameObject resultPanel = Make.Panel("resultPanel", canvas);
        resultPanel.Add<AudioSource>();
        GameObject camera = Make.Obj("Main Camera", null, 0, 0, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.Add<Camera>();
        camera.Add<CameraScript>();
        SkyBoxRandomGenerator sky = camera.Add<SkyBoxRandomGenerator>();
        sky.skyboxes = new Material[4];
        for (int i = 0; i < sky.skyboxes.Length; i++)
            sky.skyboxes[i] = new Material { name = "sky" + i };
        TreeCreator creator = camera.Add<TreeCreator>();
        messageScript message = camera.Add<messageScript>();
        message.messageObject = resultPanel;
        message.title = Make.Text("resultTitle", resultPanel.transform, 0, 200, "Result").gameObject;
        message.description = Make.Text("resultChops", resultPanel.transform, 0, 50).gameObject;
        ObjectPooler pooler = camera.Add<ObjectPooler>();
        // A new list copied from Prefabs.trees, so the pooler's prefab list is its own and not
        // Prefabs.trees itself.
        pooler.poolingPrefab = new List<GameObject>(Prefabs.trees);
        pooler.pooledObjects = new List<GameObject>();
        camera.Add<AudioSource>();
        Make.Obj("poolingObjectGroup");
        Make.Obj("trees", null, 0, -1.5f);
        for (int i = 0; i < 3; i++)
            Make.Obj("ground" + i, null, i * 92f, -2f).Add<GroundInfinityScript>();

        GameObject confirm = Make.Button("buttonResultConfirm", resultPanel.transform, message.GetTrunks, -150, -200);
        confirm.Add<AudioSource>();
        Make.Localized("buttonResultConfirmText", confirm.transform, 36);
        // The second button calls GetTurnksWithAds, and its label also carries
        // showAdButtonTextByPet.
        GameObject withAds = Make.Button("buttonResultCancel", resultPanel.transform, message.GetTurnksWithAds, 150, -200);
        Make.Localized("buttonResultCancelText", withAds.transform, 37).gameObject.Add<showAdButtonTextByPet>();

        // Thermometer for a new high score; newHighScore stays outside it so that it can be found after the thermometer hides.
        GameObject thermometer = Make.Obj("thermometer", null, 0, 1);
        // The mercury starts with a y scale of 0, so it has no height.
        Make.Obj("mercury", thermometer.transform).transform.localScale = new Vector3(1, 0, 1);
        thermometerScript thermo = thermometer.Add<thermometerScript>();
        thermo.highScoreText = Make.Localized("newHighScore", canvas, 39, 0, 300).gameObject;
        // newHighScore sits on the canvas rather than under the thermometer, so deactivating the
        // thermometer does not hide it; an x scale of 0 hides it until it is grown.
        thermo.highScoreText.transform.localScale = new Vector3(0, 1, 1);
        thermo.highScoreBonusText = Make.Text("highScoreBonusText", thermo.highScoreText.transform, 0, -60).gameObject;
        // The thermometer is made inactive only after its children and script are set, and
        // TreeCreator receives the reference.
        thermometer.SetActive(false);
        creator.thermometer = thermometer;
        GameObject star = Make.Obj("starEffectObject");
        star.Add<ParticleSystem>();
        thermo.starEffect = star;

        // The player, its animation, costume and the sukso costume's stone and devil.
        GameObject player = Make.Obj("player", null, -3, -1.2f, "player");
        playerScript thrower = player.Add<playerScript>();
        AdvancedAnimator animator = player.Add<AdvancedAnimator>();
        animator.animationResources = Make.Sprites("ImageResources/chopper/0/", 5);
        playerCostumeScript costume = player.Add<playerCostumeScript>();
        costume.costumeEffects = Prefabs.costumeEffects;
        player.Add<AudioSource>();
        costume.sukso = Make.Obj("sukso", null, -4, 0);
        // myId tells the two suksoCostumeScript copies apart: 0 for the stone and 1 for the devil.
        Make.Obj("suksoStone", costume.sukso.transform, -0.5f, 0).Add<suksoCostumeScript>().myId = 0;
        Make.Obj("suksoDevil", costume.sukso.transform, 0.5f, 1).Add<suksoCostumeScript>().myId = 1;

        thrower.powerBar = Make.Image("powerBar", canvas, 0, -300, 600, 40).gameObject;
        // The inner power bar starts the same 600 by 40 size as its frame.
        thrower.powerBarIn = Make.Image("powerBarIn", thrower.powerBar.transform, 0, 0, 600, 40).gameObject;
        thrower.slowmotionBackPanel = Make.Image("slowmotionBackPanel", canvas, 0, 0, 1920, 1080).gameObject;
        // The full-screen panel ignores raycasts, so taps reach the buttons made earlier on the
        // canvas.
        thrower.slowmotionBackPanel.GetComponent<Image>().raycastTarget = false;
        thrower.effect1 = Prefabs.slowMotionEffect1;
        thrower.effect2 = Prefabs.slowMotionEffect2;

        GameObject chopCountGroup = Make.UI("chopCountGroup", canvas, 0, 350, 300, 80);
        chopCountGroup.Add<chopCountText>();
        Make.Text("chopCount", chopCountGroup.transform);
        // The thrower's chopCountText is the group object rather than the Text, which is the
        // group's child.
        thrower.chopCountText = chopCountGroup;
        GameObject chopSound = Make.Obj("chopingSoundSystem");
        chopSound.Add<AudioSource>();
        chopSound.Add<chopSoundSystemScript>();
        // This chopping sound's volumeScript uses soundId 1.
        chopSound.Add<volumeScript>().soundId = 1;

        // Pets, their bird pop-ups, and the bonus timer.
        PetDisplaySystem petDisplay = Make.Obj("PetDisplaySystem").Add<PetDisplaySystem>();
        petDisplay.pets = new GameObject[11];
        for (int i = 0; i < petDisplay.pets.Length; i++)
        {
            // Eleven pets start at x -1100, which is -140 on screen after adding 960, so they are
            // off the left edge; a zero scale hides them as well, and each BirdScript gets (-700,
            // 200) as its advancedPosition.
            petDisplay.pets[i] = Make.Image("pet" + i, canvas, -1100, 200, 1, 1).gameObject;
            petDisplay.pets[i].transform.localScale = Vector3.zero;
            petDisplay.pets[i].Add<BirdScript>().advancedPosition = new Vector3(-700, 200, 0);
        }
        Make.Text("treasurePetText", canvas, -700, 100);
        BonusTimerSystem timer = Make.Obj("BonusTimerSystem").Add<BonusTimerSystem>();
        timer.bonusIndicator = Make.UI("bonusIndicator", canvas, 700, 400);
        timer.timerText = Make.Text("bonusTimerText", timer.bonusIndicator.transform);
        // The bonus indicator and its timer text start inactive, and the earn text starts at zero
        // scale.
        timer.bonusIndicator.SetActive(false);
        timer.bonusEarnText = Make.Text("bonusEarnText", canvas, 0, 200).gameObject;
        timer.bonusEarnText.transform.localScale = Vector3.zero;

        // The coins, crystals and other counters.
        Make.Text("coinText", canvas, -700, 480).gameObject.Add<coinUiScript>();
        Make.Text("cristalText", canvas, -400, 480).gameObject.Add<cristalUiScript>();
        Make.Text("highScoreText", canvas, 0, 480).gameObject.Add<highscoreIndicator>();
        Make.Text("perMinuteText", canvas, 400, 480).gameObject.Add<perSecondIndicator>();
        Make.Text("bossBonusText", canvas, 700, 300).gameObject.Add<bossBonusTextByPet>();
        Make.Text("cheatingText", canvas, 0, -480);
        CheatDetection cheatDetection = Make.Obj("CheatDetection").Add<CheatDetection>();
        // cheatingText was made just above, so Find returns it while it is active.
        cheatDetection.cheating = GameObject.Find("cheatingText").GetComponent<Text>();
        // Host.server has already had its trailing slash added by Setup when a scene is built.
        cheatDetection.serverAddress = Host.server;

        // The panels are built before the buttons; both helpers fill fields on the same
        // playerScript.
        Panels(canvas, thrower);
        Buttons(canvas, thrower);
    }

    /// <summary>The objects the scripts keep across scenes; copies made on a reload destroy themselves.</summary>
    public static void Kept()
    {
        Make.Obj("playerData").Add<playerData>();
        GameObject bgm = Make.Obj("BGMSystem");
        bgm.Add<AudioSource>().loop = true;
        bgm.Add<BGMSystem>();
        Make.Obj("RevenuePerSecond").Add<RevenuePerSecond>();
        Make.Obj("AdmobManager").Add<AdmobManager>();
        Make.Obj("facebookSystem").Add<facebookSystem>();
        Make.Obj("IAPSystem").Add<IAPSystem>();
        // selfAdsManager gets the same server address as CheatDetection.
        Make.Obj("selfAdsManager").Add<selfAdsManager>().serverAddress = Host.server;
    }

    /// <summary>Every panel playerScript.Update looks for, closed, with its buttons.</summary>
    static void Panels(Transform canvas, playerScript thrower)
    {
        GameObject share = Make.Panel("faceBookSharePanel", canvas);
        faceBookShareButtonScript shareButtons = share.Add<faceBookShareButtonScript>();
        // The share script's panel field points back at its own panel, which Confirm and Denied
        // receive through it.
        shareButtons.panel = share;
        Make.Text("shareReward", share.transform, 0, 100).gameObject.Add<faceBookShareText>();
        Make.Button("shareConfirm", share.transform, shareButtons.Confirm, -150, -200);
        Make.Button("shareDeny", share.transform, shareButtons.Denied, 150, -200);
        thrower.sharePanel = share;

        Make.Panel("exitPanel", canvas).Add<ExitSystem>();

        // Unlike the other panels, NoticePanel is made with a third argument of true.
        GameObject notice = Make.Panel("NoticePanel", canvas, true);
        NoticeClose noticeClose = notice.Add<NoticeClose>();
        Make.Localized("noticeText", notice.transform, 40, 0, 100);
        Make.Button("noticeClose", notice.transform, noticeClose.Close, 0, -250);
        GameObject bugNotice = Make.Panel("BugNotice", canvas);
        Make.Closer("bugNoticeClose", bugNotice);

        GameObject savePanel = Make.Panel("savePanel", canvas);
        Make.Closer("savePanelClose", savePanel);
        GameObject saveNotExit = Make.Panel("savePanelNotExit", canvas);
        Make.Closer("savePanelNotExitClose", saveNotExit);

        GameObject couponInput = Make.Panel("cristalCouponInput", canvas);
        GameObject couponDenied = Make.Panel("couponDenied", canvas);
        GameObject couponSuccess = Make.Panel("couponSuccess", canvas);
        couponSystem coupons = Make.Obj("couponSystem").Add<couponSystem>();
        // The server ends in a slash and the path ends with the query's equals sign.
        coupons.serverAddress = Host.server + "checkCouponNumber?couponString=";
        coupons.cristalCodeForm = couponInput;
        coupons.inputField = Make.UI("couponInputField", couponInput.transform, 0, 50, 500, 80);
        // Host's type command finds this field by the name couponInputField and sets its text.
        coupons.inputField.Add<InputField>();
        coupons.invalidCouponForm = couponDenied;
        coupons.validCouponForm = couponSuccess;
        coupons.couponFormGetCristal = Make.Text("couponReward", couponSuccess.transform);
        Make.Button("couponButton", canvas, coupons.OpenCodeInput, 800, -200, "button");
        Make.Button("couponConfirm", couponInput.transform, coupons.AdmitCouponInput, 0, -200);
        Make.Closer("couponDeniedClose", couponDenied);
        Make.Closer("couponSuccessClose", couponSuccess);

        GameObject bossCharge = Make.Panel("bossCharge", canvas);
        ClosePanel chargeClose = bossCharge.Add<ClosePanel>();
        // ClosePanel targets its own panel, so the cancel button below closes bossCharge.
        chargeClose.targetPanel = bossCharge;
        chargeCrystalScript charge = bossCharge.Add<chargeCrystalScript>();
        Make.Button("bossChargeConfirm", bossCharge.transform, charge.ChargeBossCount, -150, -200);
        Make.Button("bossChargeCancel", bossCharge.transform, chargeClose.Close, 150, -200);
        GameObject cannotBoss = Make.Panel("cannotBoss", canvas);
        cannotBossPanelConfirm cannot = cannotBoss.Add<cannotBossPanelConfirm>();
        Make.Button("cannotBossConfirm", cannotBoss.transform, cannot.CloseTab, 0, -200);

        GameObject bossButton = Make.Button("bossButton", canvas, null, 800, 0, "button");
        GoDungeonButton dungeon = bossButton.Add<GoDungeonButton>();
        dungeon.chargePanel = bossCharge;
        dungeon.cannotBossPanel = cannotBoss;
        // A click on the boss button calls GoBossScene, which holds both the charge panel and the
        // cannot-boss panel.
        bossButton.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, dungeon.GoBossScene);
        Make.Text("dailyBossText", bossButton.transform, 0, -60).gameObject.Add<dailyBossTextScript>();
        thrower.bossButton = bossButton;

        GameObject saveButton = Make.Button("saveButton", canvas, null, 800, -100, "button");
        SaveButtonScript save = saveButton.Add<SaveButtonScript>();
        save.savePanel = savePanel;
        // A click on the save button calls SaveData, and the script holds savePanel.
        saveButton.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, save.SaveData);
    }

    /// <summary>The upgrade buttons with their panel, and the buttons to the other scenes.</summary>
    static void Buttons(Transform canvas, playerScript thrower)
    {
        GameObject upgradePanel = Make.Image("axeUpgradePanel", canvas, 0, 0, 1920, 1080).gameObject;
        upgradePanel.Add<AudioSource>();
        touchBackPanel back = upgradePanel.Add<touchBackPanel>();
        // The whole full-screen panel is the tap target, so a tap anywhere on it calls
        // DestroyThisPanel.
        upgradePanel.Add<EventTrigger>().Add(EventTriggerType.PointerClick, back.DestroyThisPanel);
        Make.Image("upgradedAxeImage", upgradePanel.transform, 0, 100, 300, 300);
        Make.Text("upgradedAxeName", upgradePanel.transform, 0, -150);
        // The upgrade panel starts inactive once its image and name are in place.
        upgradePanel.SetActive(false);

        GameObject axeButton = Make.Button("axeUpgradeButton", canvas, null, -800, -400, "button");
        axeUpgradeButton axeUpgrade = axeButton.Add<axeUpgradeButton>();
        axeUpgrade.costText = Make.Text("axeUpgradeCost", axeButton.transform, 0, -30);
        axeUpgrade.levelText = Make.Text("axeUpgradeLevel", axeButton.transform, 0, 30);
        axeUpgrade.axeUpgradeBackPanel = upgradePanel;
        axeButton.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, axeUpgrade.UpgradeAxe);
        // The axe button becomes the thrower's button1 and the friction button its button2.
        thrower.button1 = axeButton;

        GameObject frictionButton = Make.Button("frictionUpgradeButton", canvas, null, -500, -400, "button");
        frictionUpgradeButton friction = frictionButton.Add<frictionUpgradeButton>();
        friction.costText = Make.Text("frictionUpgradeCost", frictionButton.transform, 0, -30);
        friction.levelText = Make.Text("frictionUpgradeLevel", frictionButton.transform, 0, 30);
        frictionButton.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, friction.UpgradeFriction);
        thrower.button2 = frictionButton;

        // Only the ranking button is kept on the thrower; the other scene buttons are not
        // referenced again.
        thrower.rankingButton = Make.SceneButton("rankingButton", canvas, "rankingScene", 800, 100, "button");
        Make.SceneButton("villageButton", canvas, "villageScene", -200, -400, "button");
        Make.SceneButton("collectionButton", canvas, "collectionScene", 100, -400, "button");
        Make.SceneButton("shopButton", canvas, "shopScene", 400, -400, "button");
        Make.SceneButton("settingButton", canvas, "settingScene", 800, 400, "button");
    }
}
