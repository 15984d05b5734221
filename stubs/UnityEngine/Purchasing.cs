// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: the store answers every purchase unpaid unless a test sets UnityPurchasing.storePays.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
        Subscription
    }

    public enum PurchaseProcessingResult
    {
        Complete,
        Pending
    }

    public enum PurchaseFailureReason
    {
        PurchasingUnavailable,
        ExistingPurchasePending,
        ProductUnavailable,
        SignatureInvalid,
        UserCancelled,
        PaymentDeclined,
        DuplicateTransaction,
        Unknown
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable,
        NoProductsAvailable,
        AppNotKnown
    }

    public class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public class AppleAppStore
    {
        public const string Name = "AppleAppStore";
    }

    // A product's id in each store.
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

        public void Add(string id, params string[] stores)
        {
            foreach (string store in stores)
            {
                byStore[store] = id;
            }
        }

        internal string IdFor(string store, string fallback)
        {
            string id;
            return byStore.TryGetValue(store, out id) ? id : fallback;
        }

        public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
        {
            return byStore.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ProductDefinition
    {
        public string id;
        public string storeSpecificId;
        public ProductType type;

        public ProductDefinition(string id, string storeSpecificId, ProductType type)
        {
            this.id = id;
            this.storeSpecificId = storeSpecificId;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition;
        // The store's receipt, set once the product is paid for.
        public string receipt;

        public Product(ProductDefinition definition)
        {
            this.definition = definition;
        }
    }

    public class ProductCollection
    {
        public Product[] all;

        public ProductCollection(Product[] all)
        {
            this.all = all;
        }

        public Product WithID(string id)
        {
            foreach (Product product in all)
            {
                if (product.definition.id == id)
                {
                    return product;
                }
            }
            return null;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;

        public PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public interface IExtensionProvider
    {
    }

    public interface IStoreController
    {
        ProductCollection products { get; }

        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);

        void OnInitializeFailed(InitializationFailureReason error);

        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    // The store of the device's platform: Google Play on Android, the App Store otherwise.
    public class StandardPurchasingModule
    {
        static StandardPurchasingModule instance;

        internal string storeName;

        public static StandardPurchasingModule Instance()
        {
            if (instance == null)
            {
                instance = new StandardPurchasingModule();
                // Every platform but Android, the editor included, gets the App Store name here,
                // while Unity IAP runs a fake store in the editor.
                instance.storeName = Application.platform == RuntimePlatform.Android ? GooglePlay.Name : AppleAppStore.Name;
            }
            return instance;
        }
    }

    public class ConfigurationBuilder
    {
        internal StandardPurchasingModule module;
        internal List<Product> products = new List<Product>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            ConfigurationBuilder builder = new ConfigurationBuilder();
            builder.module = module;
            return builder;
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeId = storeIDs == null ? id : storeIDs.IdFor(module.storeName, id);
            products.Add(new Product(new ProductDefinition(id, storeId, type)));
            return this;
        }
    }

    public class UnityPurchasing
    {
        // False: the store declines every payment (OnPurchaseFailed, PaymentDeclined).
        // Only a test sets this to true, to have purchases paid; nothing in the game or the host does.
        public static bool storePays = false;

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            StoreController controller = new StoreController(listener, builder.module.storeName, builder.products.ToArray());
            // Initialization here finishes before Initialize returns and never calls
            // OnInitializeFailed, while Unity IAP initializes asynchronously and can report a
            // failure.
            listener.OnInitialized(controller, controller);
        }
    }

    class StoreController : IStoreController, IExtensionProvider
    {
        readonly IStoreListener listener;
        readonly string storeName;

        public ProductCollection products { get; private set; }

        public StoreController(IStoreListener listener, string storeName, Product[] products)
        {
            this.listener = listener;
            this.storeName = storeName;
            this.products = new ProductCollection(products);
        }

        public void InitiatePurchase(string productId)
        {
            Product product = products.WithID(productId);
            if (product == null)
            {
                Debug.Log("[IAP] unknown product: " + productId);
                listener.OnPurchaseFailed(new Product(new ProductDefinition(productId, productId, ProductType.Consumable)), PurchaseFailureReason.ProductUnavailable);
                return;
            }
            Checkout(product, storeName, listener);
        }

        // The store's answer to a purchase: paid only when a test has set UnityPurchasing.storePays.
        internal static void Checkout(Product product, string storeName, IStoreListener listener)
        {
            if (UnityPurchasing.storePays)
            {
                product.receipt = "{\"Store\":\"" + storeName + "\",\"TransactionID\":\"" + Guid.NewGuid().ToString("N") + "\",\"Payload\":\"" + product.definition.storeSpecificId + "\"}";
                Debug.Log("[IAP] purchase paid: " + product.definition.id);
                // The value ProcessPurchase returns is dropped, so a Pending answer is neither
                // kept nor delivered again, whereas Unity IAP holds a pending purchase and passes
                // it to ProcessPurchase again until it is confirmed.
                listener.ProcessPurchase(new PurchaseEventArgs(product));
            }
            else
            {
                Debug.Log("[IAP] purchase not paid: " + product.definition.id + " : " + PurchaseFailureReason.PaymentDeclined);
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }
        }
    }

    // The codeless purchase button: PurchaseProduct (called when the button is clicked) buys productId
    // from the store and raises onPurchaseComplete or onPurchaseFailed.
    public class IAPButton : MonoBehaviour
    {
        [Serializable]
        public class OnPurchaseCompletedEvent : UnityEvent<Product>
        {
        }

        [Serializable]
        public class OnPurchaseFailedEvent : UnityEvent<Product, PurchaseFailureReason>
        {
        }

        public string productId;
        public OnPurchaseCompletedEvent onPurchaseComplete = new OnPurchaseCompletedEvent();
        public OnPurchaseFailedEvent onPurchaseFailed = new OnPurchaseFailedEvent();

        public void PurchaseProduct()
        {
            StandardPurchasingModule module = StandardPurchasingModule.Instance();
            // The product is built from productId alone, as a consumable with the same store id,
            // with no IAP catalog and no initialization, whereas Unity's IAPButton takes its
            // product from the catalog through the codeless store listener.
            Product product = new Product(new ProductDefinition(productId, productId, ProductType.Consumable));
            StoreController.Checkout(product, module.storeName, new ButtonListener(this));
        }

        class ButtonListener : IStoreListener
        {
            readonly IAPButton button;

            public ButtonListener(IAPButton button)
            {
                this.button = button;
            }

            public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
            {
            }

            public void OnInitializeFailed(InitializationFailureReason error)
            {
            }

            public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
            {
                button.onPurchaseComplete.Invoke(e.purchasedProduct);
                return PurchaseProcessingResult.Complete;
            }

            public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
            {
                button.onPurchaseFailed.Invoke(product, reason);
            }
        }
    }
}
