/*
 * Sets up in-app purchasing for one product, with separate ids per store, and keeps this object
 * across scene loads. After initialization, OnPurchaseClicked starts a purchase, and
 * ProcessPurchase marks ads removed and saves.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPSystem : MonoBehaviour, IStoreListener {
    IStoreController controller;
    IExtensionProvider extensions;

    void Start () {
        DontDestroyOnLoad(gameObject);
        InitializeIAP();
	}

    public void InitializeIAP () {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // The product is declared consumable, so the store does not keep it as owned; the locally
        // saved removeAds flag records the purchase.
        builder.AddProduct("removead", ProductType.Consumable, new IDs() {
            { "removeads", GooglePlay.Name},
            { "removead", AppleAppStore.Name}
        });
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
        this.controller = controller;
        this.extensions = extensions;
        Debug.Log("IAP Initialize Success");
    }

    public void OnInitializeFailed(InitializationFailureReason error) {
        Debug.Log("initialize fail : " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchasing) {
        string key = purchasing.purchasedProduct.definition.id;
        switch(key) {
            case "removead":
                Debug.Log("Ads Removed");
                playerData.removeAds = true;
                SaveSystem.SaveTheGame();
                break;
            default:
                Debug.Log("error");
                break;
        }
        // Complete tells the store the purchase is handled, including for unknown ids, which are
        // only logged.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product products, PurchaseFailureReason error) {
        Debug.Log(products.definition.id + " : " + error);
    }

    public void OnPurchaseClicked(string productId) {
        // controller is set only in OnInitialized, so this needs initialization to have finished.
        controller.InitiatePurchase(productId);
    }
}
