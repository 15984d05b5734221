// The host's shopScene: pet and costume items bought by tapping, coins for crystals, remove ads, the store buttons and the tabs.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public static class ShopScene
{
    // The host's own prices (the game's scene data is not here): pets 0-5 and the odd costumes cost coins, the others crystals.
    public static readonly int[] petPrices = { 10000, 30000, 50000, 100000, 200000, 500000, 50, 100, 150, 200, 300 };
    /// <summary>
    /// Examples: costume 3 costs 300000 coins and costume 4 costs 200 crystals; costume 0 is free.
    /// </summary>
    public static readonly int[] costumePrices = { 0, 100000, 100, 300000, 200, 1000000, 300, 3000000, 500 };
    /// <summary>
    /// Store product ids, one IAPButton each, all reporting to one IAPResult.
    /// </summary>
    static readonly string[] packs = { "10cristal", "60cristal", "140cristal", "450cristal" };

    public static void Register()
    {
        Host.Scene("shopScene", Build);
    }

    static void Build()
    {
        Transform canvas = Make.Canvas();
        Make.Text("coinText", canvas, 500, 490).gameObject.Add<coinUiScript>();
        Make.Text("cristalText", canvas, 800, 490).gameObject.Add<cristalUiScript>();
        Make.BackButton(canvas, -850, 490);

        // The tabs differ only by their button's x: pets at -400, costumes at 0, crystals at 400.
        // All three pages overlap full-screen.
        GameObject petTab = Tab("petTab", canvas, -400);
        for (int i = 0; i < petPrices.Length; i++)
        {
            GameObject item = Item("petItem" + i, petTab.transform, i, petPrices[i]);
            buyPetScript pet = item.Add<buyPetScript>();
            pet.petId = i;
            pet.isCoin = i < 6;
            pet.petPrice = petPrices[i];
            Tappable(item, pet.Buy);
        }

        GameObject costumeTab = Tab("costumeTab", canvas, 0);
        for (int i = 0; i < costumePrices.Length; i++)
        {
            // Only costume cards carry the costumeButtons tag; their Outline starts with no
            // offset.
            GameObject item = Item("costumeItem" + i, costumeTab.transform, i, costumePrices[i], "costumeButtons");
            item.Add<Outline>().effectDistance = Vector2.zero;
            buyCostumeScript costume = item.Add<buyCostumeScript>();
            costume.costumeId = i;
            costume.isCoin = i % 2 == 1;
            costume.costumePrice = costumePrices[i];
            Tappable(item, costume.Buy);
            // Child 0 is the card's picture from Item. It gets five frames,
            // ImageResources/chopper/i/0 to /4, for example chopper/2/0 to chopper/2/4 for costume
            // 2.
            item.transform.GetChild(0).gameObject.Add<CanvasAnimator>().animationResources = Make.Sprites("ImageResources/chopper/" + i + "/", 5);
        }

        GameObject cristalTab = Tab("cristalTab", canvas, 400);
        GameObject removeAds = Make.Button("removeAdsButton", cristalTab.transform, null, -200, 200);
        // The picture takes no raycasts, so a tap on it reaches the button's EventTrigger.
        Make.Image("removeAdsImage", removeAds.transform).raycastTarget = false;
        Make.Text("removeAdsPrice", removeAds.transform, 0, -30, "5000000");
        removeAds.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, removeAds.Add<RemoveAdsScripts>().RemoveAds);
        // The IAPSystem is looked up at click time, not when the scene is built.
        Make.Button("removeAdsStoreButton", cristalTab.transform, ev => Object.FindObjectOfType<IAPSystem>().OnPurchaseClicked("removead"), 200, 200);
        IAPResult result = Make.Obj("IAPResult").Add<IAPResult>();
        for (int i = 0; i < packs.Length; i++)
        {
            // Pack buttons sit at x -600, -200, 200 and 600, one row below the remove-ads buttons.
            IAPButton pack = Make.Button("buy" + packs[i], cristalTab.transform, null, -600 + 400 * i, -200).Add<IAPButton>();
            pack.productId = packs[i];
            pack.onPurchaseComplete.AddListener(result.PurchaseComplete);
        }

        // Coins for crystals: a panel with the count, the price it shows, and confirm.
        GameObject coinPanel = Make.Panel("buyCoinPanel", canvas);
        // ClosePanel sits on the panel itself with the panel as its target. Its Close serves the
        // cancel button and its Open serves the crystal tab's buyCoinButton.
        ClosePanel close = coinPanel.Add<ClosePanel>();
        close.targetPanel = coinPanel;
        buyCoinScript buyCoin = coinPanel.Add<buyCoinScript>();
        buyCoin.input = Make.UI("coinInputField", coinPanel.transform, 0, 100, 500, 80).Add<InputField>();
        // Every edit of the count calls OnInputFieldChange; the text the event gives is dropped.
        buyCoin.input.onValueChanged.AddListener(text => buyCoin.OnInputFieldChange());
        buyCoin.showText = Make.Text("coinCostText", coinPanel.transform, 0, 0);
        // Here the handler is passed directly, so buyCoin receives the event data.
        Make.Button("buyCoinConfirm", coinPanel.transform, buyCoin.buyCoin, -150, -200);
        Make.Button("buyCoinCancel", coinPanel.transform, close.Close, 150, -200);
        Make.Button("buyCoinButton", cristalTab.transform, close.Open, -600, 200);

        // The other pages are hidden only after everything is built, so the pet page is the one
        // shown first.
        costumeTab.SetActive(false);
        cristalTab.SetActive(false);
    }

    /// <summary>A tab's page and the button (tagged shopTabButton) that shows it alone.</summary>
    static GameObject Tab(string name, Transform canvas, float buttonX)
    {
        GameObject page = Make.UI(name, canvas, 0, 0, 1920, 1080);
        // All three tab buttons share the shopTabButton tag and sit in one row at y 450.
        GameObject button = Make.Button(name + "Button", canvas, null, buttonX, 450, "shopTabButton");
        shopTabButtonScript tab = button.Add<shopTabButtonScript>();
        tab.myTab = page;
        button.GetComponent<EventTrigger>().Add(EventTriggerType.PointerClick, tab.ShowTab);
        return page;
    }

    /// <summary>A shop card in a grid of four: child 0 its picture, child 1 the price that turns "Owned".</summary>
    static GameObject Item(string name, Transform page, int index, int price, string tag = null)
    {
        // Columns are at x -600, -200, 200 and 600, and rows are 300 apart from y 250. Item 5 is
        // column 1, row 1, at (-200, -50); the 11 pets fill three rows.
        GameObject item = Make.Image(name, page, -600 + 400 * (index % 4), 250 - 300 * (index / 4), 300, 250, tag).gameObject;
        // The picture takes no raycasts, so taps land on the card's own Image; the price text
        // already takes none from Make.Text.
        Make.Image(name + "Picture", item.transform, 0, 30, 200, 150).raycastTarget = false;
        Make.Text(name + "Price", item.transform, 0, -90, price.ToString());
        return item;
    }

    /// <summary>The card buys on a tap, not on a scroll swipe, through itemScrollScript.</summary>
    static void Tappable(GameObject item, UnityAction buy)
    {
        itemScrollScript scroll = item.Add<itemScrollScript>();
        // A new event is made here, and the buy method is its only listener.
        scroll.executeMethod = new UnityEvent();
        scroll.executeMethod.AddListener(buy);
    }
}
