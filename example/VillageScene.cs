// The host's villageScene: the buildings, their purchase panel, the advertisement board and the revenue texts.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class VillageScene
{
    static GameObject levelTextPrefab;

    // Per building: cost and revenue multipliers; 7 (the altar), 8 and 9 are bought with crystals.
    static readonly ulong[] costs = { 100, 500, 2000, 8000, 30000, 100000, 400000, 10, 5, 20 };
    static readonly ulong[] revenues = { 10, 40, 150, 500, 1600, 5000, 16000, 0, 3000, 20000 };

    public static void Register()
    {
        Engine.makingPrefabs = true;
        levelTextPrefab = Make.Text("levelText", null, 0, 0, "Lv 0").gameObject;
        Engine.makingPrefabs = false;
        Host.Scene("villageScene", Build);
    }

    public static void Build()
    {
        Transform canvas = Make.Canvas();
        GameObject camera = Make.Obj("Main Camera", null, 0, 0, "MainCamera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.Add<Camera>();

        // The purchase panel: the tapped building's name, revenue, altar effect and price, buy (held) and close.
        GameObject purchase = Make.Panel("purchasePanel", canvas);
        Make.Text("buildingName", purchase.transform, 0, 220);
        Make.Text("buildingInformation", purchase.transform, 0, 120);
        Make.Text("additiveEffect", purchase.transform, 0, 20);
        Make.Text("price", purchase.transform, 0, -80);
        buildingManager manager = Make.Obj("buildingManager").Add<buildingManager>();
        EventTrigger buy = Make.Button("buyButton", purchase.transform, null, -150, -220).GetComponent<EventTrigger>();
        buy.Add(EventTriggerType.PointerDown, ev => manager.CallDelegateMethd());
        buy.Add(EventTriggerType.PointerUp, ev => manager.CallDelegateCancel());
        Make.Closer("purchaseClose", purchase, 150, -220);

        for (int id = 0; id < costs.Length; id++)
        {
            GameObject building = Make.Obj("building" + id, null, -6 + 3 * (id % 5), id < 5 ? 2 : -0.5f);
            building.Add<SpriteRenderer>();
            building.Add<BoxCollider2D>();
            buildingScript script = building.Add<buildingScript>();
            script.buildingId = id;
            script.costMultiplier = costs[id];
            script.revenueMultiplier = revenues[id];
            script.nameNumber = 110 + id;
            script.additiveEffectNumber = 120 + id;
            script.isCristal = id >= 7;
            script.levelTextPrefab = levelTextPrefab;
            script.purchasePanel = purchase;
        }

        // The advertisement board and its panel (closed): the ad's name and the reward button's text.
        GameObject board = Make.Button("advertiseBoard", canvas, null, 700, 250);
        advertiseBoard boardScript = board.Add<advertiseBoard>();
        board.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, ev => boardScript.CallRedirection());
        GameObject ad = Make.Panel("advertisementPanel", canvas);
        Make.Text("adNameIndicator", ad.transform, 0, 200).gameObject.Add<adNameIndicator>();
        GameObject confirm = Make.Closer("advertisementClose", ad, 0, -200);
        adjustGetCristalAdvertiseText reward = Make.Text("adRewardText", confirm.transform).gameObject.Add<adjustGetCristalAdvertiseText>();
        reward.crystalImage = Make.Image("adCrystalImage", confirm.transform, 60, 0, 40, 40).gameObject;

        // Coins, crystals, the village bonus and the revenue per minute; the way back.
        Make.Text("coinText", canvas, -700, 480).gameObject.Add<coinUiScript>();
        Make.Text("cristalText", canvas, -400, 480).gameObject.Add<cristalUiScript>();
        Make.Text("RevenueBonusIndicator", canvas, 0, 480).gameObject.Add<RevenueBonusIndicator>();
        Make.Text("perSecondIndicator", canvas, 400, 480).gameObject.Add<perSecondIndicator>();
        Make.BackButton(canvas, -850, 400);
    }
}
