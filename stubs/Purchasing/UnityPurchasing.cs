// Stand-in for Unity IAP's UnityEngine.Purchasing (billing is not rebuilt: every purchase answers unpaid).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, Subscription }
    public enum AppStore { NotSpecified, GooglePlay, XiaomiMiPay }
    public enum FakeStoreUIMode { StandardUser }
    public enum PurchaseProcessingResult { Complete }
    public enum PurchaseFailureReason { PaymentDeclined }
    public enum InitializationFailureReason { }

    // Only a test may set this: then purchases answer paid through the listener's ProcessPurchase.
    public static class StoreTestHooks { public static bool AnswerPaidForTests; }

    public class StandardPurchasingModule
    {
        public FakeStoreUIMode useFakeStoreUIMode;
        // No device store here.
        public AppStore appStore { get { return AppStore.NotSpecified; } }
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type) { return AddProduct(id, type, null); }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            string storeId = storeIDs != null && storeIDs.ids.TryGetValue(GooglePlay.Name, out var s) ? s : id;
            products.Add(new ProductDefinition { id = id, storeSpecificId = storeId, type = type });
            return this;
        }
    }

    public class IDs : IEnumerable
    {
        internal readonly Dictionary<string, string> ids = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var store in stores) ids[store] = id; }
        public IEnumerator GetEnumerator() { return ids.GetEnumerator(); }
    }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }

    public class StoreID { public string store; public string id; }
    public class ProductCatalogItem
    {
        public string id;
        public ProductType type;
        public ICollection<StoreID> allStoreIDs = new List<StoreID>();
    }
    public class ProductCatalog
    {
        public ICollection<ProductCatalogItem> allProducts = new List<ProductCatalogItem>();
        // The game ships no catalog file: empty.
        public static ProductCatalog LoadDefaultCatalog() { return new ProductCatalog(); }
    }

    public class ProductDefinition { public string id; public string storeSpecificId; public ProductType type; }
    public class ProductMetadata { public decimal localizedPrice; public string isoCurrencyCode; public string localizedTitle; }

    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase;
        public string receipt;
        public string transactionID;
    }

    public class ProductCollection
    {
        public Product[] all;
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { T GetExtension<T>(); }
    public interface IAppleExtensions { void RestoreTransactions(Action<bool> callback); }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products);
            listener.OnInitialized(store, store);
        }

        class Store : IStoreController, IExtensionProvider, IAppleExtensions
        {
            readonly IStoreListener listener;
            public ProductCollection products { get; }

            public Store(IStoreListener listener, List<ProductDefinition> definitions)
            {
                this.listener = listener;
                products = new ProductCollection
                {
                    all = definitions.Select(d => new Product
                    {
                        definition = d,
                        availableToPurchase = true,
                        metadata = new ProductMetadata { localizedPrice = 0.99m, isoCurrencyCode = "USD", localizedTitle = d.id },
                    }).ToArray()
                };
            }

            public void InitiatePurchase(Product product)
            {
                if (StoreTestHooks.AnswerPaidForTests)
                {
                    product.transactionID = "test-" + Guid.NewGuid().ToString("N");
                    product.receipt = "{\"Store\":\"fake\",\"TransactionID\":\"" + product.transactionID + "\"}";
                    Debug.Log("[store] purchase " + product.definition.id + ": paid (test hook)");
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                    return;
                }
                Debug.Log("[store] purchase " + product.definition.id + ": declined (billing is not rebuilt)");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() { return this is T t ? t : default(T); }

            public void RestoreTransactions(Action<bool> callback)
            {
                Debug.Log("[store] restore: nothing to restore");
                callback(false);
            }
        }
    }

    [Serializable]
    public class UnifiedReceipt { public string Store; public string TransactionID; public string Payload; }

    [Serializable]
    public class UnityChannelPurchaseReceipt { public string storeSpecificId; public string transactionId; public string orderQueryToken; }
}
