/*
 * Sets up Unity IAP for the game's gem, coin, bundle and subscription products, keeps the store
 * controller in static fields, and turns each completed purchase into in-game rewards. Awake keeps
 * one persistent instance, and OnEnable or CallInitIAP then calls InitializePurchasing, which
 * registers product IDs and starts the asynchronous UnityPurchasing.Initialize. The store reports
 * back through OnInitialized or OnInitializeFailed, and OnInitialized stores the controller,
 * builds localized price strings into GameSetting and refreshes the gem and coin shop screens.
 * BuyProductID only works after that point. The store then calls ProcessPurchase, which validates
 * the receipt where the platform allows it, grants currency by product ID, logs analytics and app
 * events, and adds to a spend total in PlayerPrefs that GetTypeCustomer maps to a VipUser tier.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using System;
using DG.Tweening;
using System.Collections.Generic;
using Facebook.Unity;
using System.Globalization;

public class IAPControler : MonoBehaviour, IStoreListener
{
    public static IStoreController m_StoreController;          // The Unity Purchasing system.
    public static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    public static string kProductIDConsumable = "consumable";
    public static string kProductIDNonConsumable = "nonconsumable";
    /// <summary>
    /// General product ID that InitializePurchasing registers as a subscription and maps to the
    /// store-specific names below.
    /// </summary>
    public static string kProductIDSubscription = "subscription";

    /// <summary>
    /// Store-specific subscription IDs, paired with AppleAppStore.Name and GooglePlay.Name when the
    /// subscription is added to the builder; both stores get the same string here.
    /// </summary>
    private static string kProductNameAppleSubscription  = "com.belronex.CookingStarChef";
    private static string kProductNameGooglePlaySubscription = "com.belronex.CookingStarChef";

    private CrossPlatformValidator validator;
    private string packageName = string.Empty;
    /// <summary>
    /// True only on Android when the purchasing module reports XiaomiMiPay as its store; set in
    /// Awake and read by ProcessPurchase to decide on receipt logging and validation.
    /// </summary>
    private bool m_IsUnityChannelSelected = false;

    /// <summary>
    /// Overwritten by every ProcessPurchase call with the purchased product's transaction ID, and
    /// below with its raw receipt string.
    /// </summary>
    private string m_LastTransationID;
    private string m_LastReceipt;

    /// <summary>
    /// Cleared at the start of ProcessPurchase once the store delivers a purchase.
    /// </summary>
    private bool m_PurchaseInProgress;

    /// <summary>
    /// True only on Android when the module's store is Google Play; it is one of the conditions
    /// under which ProcessPurchase runs local receipt validation.
    /// </summary>
    private bool m_IsGooglePlayStoreSelected = false;

    // May turn on after implementing volume purchase or introducing discounts.
    private bool m_FetchReceiptPayloadOnPurchase = false;

    /// <summary>
    /// Static singleton slot. Awake sets it from the first instance that wakes, and other scripts
    /// can reach this controller through it.
    /// </summary>
    public static IAPControler instance { get; set; }
    /// <summary>
    /// Runs before OnEnable on the same object, so the platform flags below are set before
    /// InitializePurchasing starts the store.
    /// </summary>
    void Awake()
    {
        // The first instance claims the singleton and survives scene loads. Any later copy has its
        // GameObject queued for destruction, but the rest of Awake still runs for it.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
            Destroy(gameObject);
        // StandardPurchasingModule.Instance() supplies the Unity-provided stores and reports which
        // app store this build targets through module.appStore.
        var module = StandardPurchasingModule.Instance();

        // The FakeStore supports: no-ui (always succeeding), basic ui (purchase pass/fail), and 
        // developer ui (initialization, purchase, failure code setting). These correspond to 
        // the FakeStoreUIMode Enum values passed into StandardPurchasingModule.useFakeStoreUIMode.
        module.useFakeStoreUIMode = FakeStoreUIMode.StandardUser;

        var builder = ConfigurationBuilder.Instance(module);
        // Both store flags need an Android build. A module store of GooglePlay sets the first
        // flag, and XiaomiMiPay sets the second.
        m_IsGooglePlayStoreSelected = Application.platform == RuntimePlatform.Android && module.appStore == AppStore.GooglePlay;
        m_IsUnityChannelSelected = (Application.platform == RuntimePlatform.Android && module.appStore == AppStore.XiaomiMiPay);

        // Copies each product from the default catalog into this builder. A product with store IDs
        // gets an IDs map from store name to store-specific ID, and one without is added under its
        // general ID only.
        var catalog = ProductCatalog.LoadDefaultCatalog();
        foreach (var product in catalog.allProducts)
        {
            if (product.allStoreIDs.Count > 0)
            {
                var ids = new IDs();
                foreach (var storeID in product.allStoreIDs)
                {
                    ids.Add(storeID.id, storeID.store);
                }
                builder.AddProduct(product.id, product.type, ids);
            }
            else
            {
                builder.AddProduct(product.id, product.type);
            }
        }
        Action action = () => {
                UnityPurchasing.Initialize(this, builder);
            };
    }

    /// <summary>
    /// Clears the controller reference each time the component is enabled, so IsInitialized returns
    /// false and InitializePurchasing runs UnityPurchasing.Initialize again.
    /// </summary>
    void OnEnable()
    {
        m_StoreController = null;
        InitializePurchasing();
    }

    /// <summary>
    /// Public entry point that does the same reset and restart as OnEnable, for callers that want
    /// to redo store setup.
    /// </summary>
    public void CallInitIAP()
    {
        m_StoreController = null;
        InitializePurchasing();
    }

    /// <summary>
    /// Builds a fresh configuration and starts asynchronous store initialization. The result comes
    /// back later through OnInitialized on success or OnInitializeFailed on failure, not through
    /// this method.
    /// </summary>
    public void InitializePurchasing()
    {
        // Returns at once when both the controller and the extension provider are already set, so
        // a second call does not initialize twice.
        if (IsInitialized())
        {
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.

        builder.AddProduct("com.belronex.cookingstarchef.gempack1", ProductType.Consumable);
        // Registers 18 consumable IDs in all: six gem packs, six coin packs, three starter or
        // double packs, a combo pack and two special offers. ProcessPurchase matches these same
        // strings to decide what to grant.
        builder.AddProduct("com.belronex.cookingstarchef.gempack2", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.gempack3", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.gempack4", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.gempack5", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.gempack6", ProductType.Consumable);

        builder.AddProduct("com.belronex.cookingstarchef.coinpack1", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.coinpack2", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.coinpack3", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.coinpack4", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.coinpack5", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.coinpack6", ProductType.Consumable);

        builder.AddProduct("com.belronex.cookingstarchef.starterpark", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.packx2", ProductType.Consumable);
        builder.AddProduct("com.belronex.cookingstarchef.starterparksaleoff", ProductType.Consumable);

        builder.AddProduct("com.belronex.cheffevercombopack", ProductType.Consumable);
        builder.AddProduct("com.belronex.specialoffer", ProductType.Consumable);
        builder.AddProduct("com.belronex.specialoffersaleoff", ProductType.Consumable);

        // The subscription uses the general ID "subscription" and lists its store-specific IDs
        // explicitly, so each store looks it up by its own name.
        builder.AddProduct(kProductIDSubscription, ProductType.Subscription, new IDs{
				{ kProductNameAppleSubscription, AppleAppStore.Name },
				{ kProductNameGooglePlaySubscription, GooglePlay.Name },
		});

        // Hands this object to Unity IAP as the IStoreListener, which makes the OnInitialized,
        // ProcessPurchase and OnPurchaseFailed methods below its callbacks.
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Used as the precondition check by InitializePurchasing, BuyProductID and RestorePurchases.
    /// </summary>
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Starts a purchase by general product ID. Success or failure arrives later in ProcessPurchase
    /// or OnPurchaseFailed, and this method returns nothing.
    /// </summary>
    public void BuyProductID(string productId)
    {
            // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                // Asynchronous; the store shows its own purchase UI, and the reward is granted
                // only when ProcessPurchase runs.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
        // Walks the store's products in controller order and appends one formatted price string
        // per product that can be bought, so a product's index in localPriceArray depends on that
        // order and on which products are available.
        foreach (var product in controller.products.all)
        {
            // Products the store cannot sell are skipped entirely, so they add no entry and shift
            // the index of every later price.
            if(product.availableToPurchase == true)
            {
                // IAP_Currency is overwritten on each product, so after the loop it holds the
                // symbol of the last available product. GetCurrencySymbol falls back to the ISO
                // code itself when the code is not in Currencies.
                GameSetting.IAP_Currency = GetCurrencySymbol(product.metadata.isoCurrencyCode);

                // Whole prices take the grouped integer format and prices with a fractional part
                // take two decimals. For example, 25000 VND becomes "₫25,000" and 4.99 USD becomes
                // "$4.99".
                if(product.metadata.localizedPrice == (int)product.metadata.localizedPrice)
                {
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:0,0}", product.metadata.localizedPrice));

                    //neu la StarterPack
                    if(GameSetting.localPriceArray.Count == 13)
                    {
                        // The starter pack price shown is the 13th added price raised by 60
                        // percent, which is price plus price times 0.6m. For example, 25000
                        // becomes 25000 + 15000 = 40000, shown as "₫40,000".
                        GameSetting.startPackCost = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:0,0}", (product.metadata.localizedPrice + product.metadata.localizedPrice * 0.6m));
                    }
                    // The 15th added price gets the same 60 percent markup and is stored as the
                    // sale starter pack text.
                    if (GameSetting.localPriceArray.Count == 15)
                    {
                        GameSetting.starterPackSaleCost = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:0,0}", (product.metadata.localizedPrice + product.metadata.localizedPrice * 0.6m));
                    }
                }

                else
                {
                    // Two-decimal branch. A price of 4.99 is shown as "$4.99", and its 60 percent
                    // markup is 4.99 * 1.6 = 7.984, shown as "$7.98".
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}", product.metadata.localizedPrice));

                    //neu la StarterPack
                    if (GameSetting.localPriceArray.Count == 13)
                    {
                        GameSetting.startPackCost = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}", (product.metadata.localizedPrice + product.metadata.localizedPrice * 0.6m));
                    }
                    if (GameSetting.localPriceArray.Count == 15)
                    {
                        GameSetting.starterPackSaleCost = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}", (product.metadata.localizedPrice + product.metadata.localizedPrice * 0.6m));
                    }
                }
            }
        }
        // Once prices exist, the gem and coin shop screens, if present, are told to rebuild their
        // displayed data.
        if(IAPGems.instance)
        {
            IAPGems.instance.RefeshData();
        }
        if(IAPCoins.instance)
        {
            IAPCoins.instance.RefeshData();
        }
    }

    

    /// <summary>
    /// Rebuilds the price strings from the stored controller without a new store initialization. It
    /// needs OnInitialized to have run first, since it dereferences m_StoreController.
    /// </summary>
    public void OnInitializedAgain()
    {
        var controller = m_StoreController;
        var extensions = m_StoreExtensionProvider;
        // Same loop as in OnInitialized: it appends to localPriceArray and recomputes the two
        // starter pack strings when the list reaches 13 and 15 entries.
        foreach (var product in controller.products.all)
        {
            if(product.availableToPurchase == true)
            {
                GameSetting.IAP_Currency = GetCurrencySymbol(product.metadata.isoCurrencyCode);

                if(product.metadata.localizedPrice == (int)product.metadata.localizedPrice)
                {
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:0,0}", product.metadata.localizedPrice));

                    //neu la StarterPack
                    if(GameSetting.localPriceArray.Count == 13)
                    {
                        GameSetting.startPackCost = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:0,0}", (product.metadata.localizedPrice + product.metadata.localizedPrice * 0.6m));
                    }
                    if (GameSetting.localPriceArray.Count == 15)
                    {
                        GameSetting.starterPackSaleCost = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:0,0}", (product.metadata.localizedPrice + product.metadata.localizedPrice * 0.6m));
                    }
                }

                else
                {
                    GameSetting.localPriceArray.Add(GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}", product.metadata.localizedPrice));

                    //neu la StarterPack
                    if (GameSetting.localPriceArray.Count == 13)
                    {
                        GameSetting.startPackCost = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}", (product.metadata.localizedPrice + product.metadata.localizedPrice * 0.6m));
                    }
                    if (GameSetting.localPriceArray.Count == 15)
                    {
                        GameSetting.starterPackSaleCost = GameSetting.IAP_Currency + string.Format(CultureInfo.InvariantCulture, "{0:#,##0.00}", (product.metadata.localizedPrice + product.metadata.localizedPrice * 0.6m));
                    }
                }
            }
        }
    }

    

    /// <summary>
    /// Called by Unity IAP when initialization cannot complete. Here it only logs the reason, and
    /// the static references stay null, so BuyProductID and RestorePurchases will report not
    /// initialized.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
        
    }

    /// <summary>
    /// Sends two Facebook app events whose names carry GameSetting.strVersion. Each uses price as
    /// the value to sum and a parameter dictionary with that same event name as its key and 1 as
    /// its value.
    /// </summary>
    void LogEvent(float price)
    {
            Dictionary<string, object> tapJoyEvent = new Dictionary<string, object>();
            // For example, with strVersion "12" the event names are "Number_Buy_IAP_12" and
            // "Total_revenue_12".
            string tapJoy = "Number_Buy_IAP_"+GameSetting.strVersion;
            tapJoyEvent[tapJoy] = 1;
            FB.LogAppEvent(tapJoy, price, tapJoyEvent);

            Dictionary<string, object> tapJoyEvent1 = new Dictionary<string, object>();
            string tapJoy1 = "Total_revenue_"+GameSetting.strVersion;
            tapJoyEvent1[tapJoy1] = 1;
            FB.LogAppEvent(tapJoy1, price, tapJoyEvent1);
    }

    
    /// <summary>
    /// Unity IAP calls this for each purchase, including purchases it redelivers after a restart or
    /// a restore. It returns Complete on every path, which tells the store the purchase has been
    /// handled.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // A consumable product has been purchased by this user.

        var validPurchase = true;

        // Store ID, ISO currency and localized title are read before any granting, because the
        // Facebook purchase event at the end needs them.
        string store_specific_id = args.purchasedProduct.definition.storeSpecificId;

        string purchase_currency = args.purchasedProduct.metadata.isoCurrencyCode;

        string purchase_name = args.purchasedProduct.metadata.localizedTitle;

        m_LastTransationID = args.purchasedProduct.transactionID;

        m_LastReceipt = args.purchasedProduct.receipt;

        // The purchase has reached the app, so the in-progress flag is cleared here, before
        // validation.
        m_PurchaseInProgress = false;
        

        // Log all purchases locally in a human-readable form.
        // For UnityChannel, log parsed signed receipt so that shippable products can be debugged.
        // If this info needs to be logged server-side, the developer should log the obfuscated 
        // UnifiedReceipt on the client side and decrypt in server environment.
        if (m_IsUnityChannelSelected)
        {
            // The unified receipt is JSON whose Payload holds another JSON document. It is parsed
            // in two steps, and only for logging.
            var unifiedReceipt = JsonUtility.FromJson<UnifiedReceipt>(args.purchasedProduct.receipt);
            if (unifiedReceipt != null && !string.IsNullOrEmpty(unifiedReceipt.Payload))
            {
                // Runs only when a non-empty payload exists, so an empty Payload skips this
                // receipt log without throwing here.
                var purchaseReceipt = JsonUtility.FromJson<UnityChannelPurchaseReceipt>(unifiedReceipt.Payload);
                Debug.LogFormat("UnityChannel receipt: storeSpecificId = {0}, transactionId = {1}, orderQueryToken = {2}",
                        purchaseReceipt.storeSpecificId, purchaseReceipt.transactionId, purchaseReceipt.orderQueryToken);
            }
        }

        // Local validation is available for GooglePlay and UnityChannel stores.
        if (m_IsGooglePlayStoreSelected ||
                (m_IsUnityChannelSelected && m_FetchReceiptPayloadOnPurchase) ||
                Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer  ||
                Application.platform == RuntimePlatform.tvOS)        
        {
                
            // Prepare the validator with the secrets we prepared in the Editor
            // obfuscation window.
            var validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
                   AppleTangle.Data(), Application.identifier);

            // Local validation runs on Google Play, on XiaomiMiPay only when
            // m_FetchReceiptPayloadOnPurchase is set, and on iOS, macOS and tvOS; all other
            // platforms go straight to granting.
            try
            {
                // On Google Play, result has a single product ID.
                // On Apple stores, receipts contain multiple products.
                var result = validator.Validate(args.purchasedProduct.receipt);
                // For informational purposes, we list the receipt(s)
                foreach (IPurchaseReceipt productReceipt in result)
                {
                    Debug.Log(productReceipt.productID);
                    Debug.Log(productReceipt.purchaseDate);
                    Debug.Log(productReceipt.transactionID);

                    // Each receipt is cast to the store-specific receipt types in turn, and only
                    // the one that matches logs its extra fields.
                    GooglePlayReceipt google = productReceipt as GooglePlayReceipt;
                    if (null != google)
                    {
                        Debug.Log(google.purchaseState);
                        Debug.Log(google.purchaseToken);
                    }

                    UnityChannelReceipt unity = productReceipt as UnityChannelReceipt;
                    if (null != unity)
                    {
                        Debug.Log(unity.productID);
                        Debug.Log(unity.purchaseDate);
                        Debug.Log(unity.transactionID);
                    }

                    AppleInAppPurchaseReceipt apple = productReceipt as AppleInAppPurchaseReceipt;
                    if (null != apple)
                    {
                        Debug.Log(apple.originalTransactionIdentifier);
                        Debug.Log(apple.subscriptionExpirationDate);
                        Debug.Log(apple.cancellationDate);
                        Debug.Log(apple.quantity);
                    }
                }
            }
            catch (IAPSecurityException)
            {
                // A receipt that fails validation ends the method at once with Complete. Nothing
                // is granted, and the Facebook purchase event below is not sent.
                validPurchase = false;
                return PurchaseProcessingResult.Complete;
            }
        }

        // Unlock the appropriate content here.
        if (validPurchase)
        {
            // Products are matched by exact ordinal comparison of the general product ID, so these
            // strings must equal the IDs registered in InitializePurchasing.
            if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack1", StringComparison.Ordinal))
            {
                GameSetting.isBuyCoin = true;

                // Reports the purchase to AnalyticsController with a pack key, a currency type, an
                // item name and a fixed USD-style price. These amounts are constants and are not
                // read from store metadata.
                AnalyticsController.BuyItemSucessfully("coins_pack_0", "coins", "iap_2500_coins", true, 0.99f);
                
                    
                // While the shop's offer flag is on, the Sales quantity from GameSetting is
                // granted instead of the regular quantity.
                if(ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack1Sales);
                }
                else
                {
                    OnAddCoin(GameSetting.CoinsPack1);
                }


                // Adds a fixed amount to the stored spend total, which then updates the VipUser
                // tier. For example, coin pack 1 adds 1, so a first purchase moves the tier from
                // "KM" to "PUR_1".
                SetMoney(1f);
                OnShowRewardIAP(0.99f);
                
                GameSetting.OnLogEvent("BuyCoins_1",1);

            }
            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack2", StringComparison.Ordinal))
            {
                GameSetting.isBuyCoin = true;

                AnalyticsController.BuyItemSucessfully("coins_pack_1", "coins", "iap_5000_coins", true, 1.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack2Sales);
                }
                else
                {
                    OnAddCoin(GameSetting.CoinsPack2);
                }
                // Every pack except coin pack 1 and gem pack 1 writes the "NoAds" preference as
                // "OK".
                PlayerPrefs.SetString("NoAds", "OK");

                SetMoney(2f);
                // Logs the app events for this price and, when a ShopController instance exists,
                // shows its purchase reward screen.
                OnShowRewardIAP(2.99f);

                GameSetting.OnLogEvent("BuyCoins_3",1);
            }

            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack3", StringComparison.Ordinal))
            {
                GameSetting.isBuyCoin = true;

                AnalyticsController.BuyItemSucessfully("coins_pack_2", "coins", "iap_15000_coins", true, 4.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack3Sales);
                }
                else
                {
                    OnAddCoin(GameSetting.CoinsPack3);
                }
                PlayerPrefs.SetString("NoAds", "OK");

                SetMoney(4f);
                OnShowRewardIAP(4.99f);

                 GameSetting.OnLogEvent("BuyCoins_5",1);
            }

            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack4", StringComparison.Ordinal))
            {
                GameSetting.isBuyCoin = true;

                AnalyticsController.BuyItemSucessfully("coins_pack_3", "coins", "iap_30000_coins", true, 6.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack4Sales);
                }
                else
                {
                    OnAddCoin(GameSetting.CoinsPack4);
                }

                PlayerPrefs.SetString("NoAds", "OK");

                SetMoney(5f);
                OnShowRewardIAP(6.99f);

                GameSetting.OnLogEvent("BuyCoins_7",1);
            }

            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack5", StringComparison.Ordinal))
            {
                GameSetting.isBuyCoin = true;

                AnalyticsController.BuyItemSucessfully("coins_pack_4", "coins", "iap_50000_coins", true, 9.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack5Sales);

                }
                else
                {
                    OnAddCoin(GameSetting.CoinsPack5);

                }
                PlayerPrefs.SetString("NoAds", "OK");

                SetMoney(10f);

                OnShowRewardIAP(9.99f);

                GameSetting.OnLogEvent("BuyCoins_10",1);

            }

            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.coinpack6", StringComparison.Ordinal))
            {
                GameSetting.isBuyCoin = true;

                AnalyticsController.BuyItemSucessfully("coins_pack_5", "coins", "iap_100000_coins", true, 19.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddCoin(GameSetting.CoinsPack6Sales);
                }
                else
                {
                    OnAddCoin(GameSetting.CoinsPack6);
                }
                                PlayerPrefs.SetString("NoAds", "OK");

                SetMoney(20f);

                OnShowRewardIAP(19.99f);

                GameSetting.OnLogEvent("BuyCoins_20",1);
            }
            
            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack1", StringComparison.Ordinal))
            {
                GameSetting.isBuyGem = true;

                AnalyticsController.BuyItemSucessfully("gems_pack_0", "gems", "iap_10_gems", true, 0.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack1Sales);
                }
                else
                {
                    OnAddGem(GameSetting.GemsPack1);
                }
                SetMoney(1f);

                OnShowRewardIAP(0.99f);

                GameSetting.OnLogEvent("BuyGems_1",1);
            }

            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack2", StringComparison.Ordinal))
            {
                GameSetting.isBuyGem = true;

                AnalyticsController.BuyItemSucessfully("gems_pack_1", "gems", "iap_35_gems", true, 1.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack2Sales);
                }
                else
                {
                    OnAddGem(GameSetting.GemsPack2);
                }

                PlayerPrefs.SetString("NoAds", "OK");

                SetMoney(2f);

                OnShowRewardIAP(2.99f);

                GameSetting.OnLogEvent("BuyGems_3",1);

            }

            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack3", StringComparison.Ordinal))
            {
                GameSetting.isBuyGem = true;

                AnalyticsController.BuyItemSucessfully("gems_pack_2", "gems", "iap_125_gems", true, 4.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack3Sales);
                }
                else
                {
                    OnAddGem(GameSetting.GemsPack3);
                }

                PlayerPrefs.SetString("NoAds", "OK");

                SetMoney(4f);

                OnShowRewardIAP(4.99f);

                GameSetting.OnLogEvent("BuyGems_5",1);
            }

            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack4", StringComparison.Ordinal))
            {
                GameSetting.isBuyGem = true;

                AnalyticsController.BuyItemSucessfully("gems_pack_3", "gems", "iap_300_gems", true, 6.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack4Sales);
                }
                else
                {
                    OnAddGem(GameSetting.GemsPack4);
                }

                PlayerPrefs.SetString("NoAds", "OK");

                SetMoney(5f);

                OnShowRewardIAP(6.99f);

                GameSetting.OnLogEvent("BuyGems_7",1);
            }

            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack5", StringComparison.Ordinal))
            {
                GameSetting.isBuyGem = true;

                AnalyticsController.BuyItemSucessfully("gems_pack_4", "gems", "iap_1000_gems", true, 9.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack5Sales);
                }
                else
                {
                    OnAddGem(GameSetting.GemsPack5);
                }

                PlayerPrefs.SetString("NoAds", "OK");

                SetMoney(10f);

                OnShowRewardIAP(9.99f);

                GameSetting.OnLogEvent("BuyGems_10",1);
            }

            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.gempack6", StringComparison.Ordinal))
            {
                GameSetting.isBuyGem = true;

                AnalyticsController.BuyItemSucessfully("gems_pack_5", "gems", "iap_2500_gems", true, 19.99f);
                
                if(ShopController.isOffer)
                {
                    OnAddGem(GameSetting.GemsPack6Sales);

                }
                else
                {
                    OnAddGem(GameSetting.GemsPack6);

                }

                PlayerPrefs.SetString("NoAds", "OK");

                SetMoney(20f);

                 OnShowRewardIAP(19.99f);

                 GameSetting.OnLogEvent("BuyGems_20",1);
            }
            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.packx2", StringComparison.Ordinal))
            {
                AnalyticsController.BuyItemSucessfully("gems_pack_6", "gems", "iap_bonus_gems", true, 30.99f);
                // The double pack grants coins and gems through GameConstan directly, not through
                // OnAddCoin or OnAddGem, so it sets the numberBuy fields itself just below.
                GameConstan.AddCoin(GameSetting.CoinsPack7, true);
                GameConstan.AddGem(GameSetting.GemsPack7, true);
                GameSetting.numberBuyGem = GameSetting.GemsPack7;
                GameSetting.numberBuyCoin = GameSetting.CoinsPack7;
                GameSetting.isBuyGem = true;
                GameSetting.isBuyCoin = true;
                PlayerPrefs.SetString("NoAds", "OK");
                // Only this branch writes packageName.
                packageName = "Bonus IAP";
                // Adds 50 to the spend total, so one such purchase alone moves the tier to
                // "VIPC50".
                SetMoney(50f);
                OnShowRewardIAP(30.99f);
                
                 GameSetting.OnLogEvent("BuyCombo2_31",1);
            }
            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.cheffevercombopack", StringComparison.Ordinal))
            {
                AnalyticsController.BuyItemSucessfully("gems_pack_8", "gems", "iap_chef_combo_pack", true, 9.99f);
                GameConstan.AddCoin(GameSetting.CoinsPack8, true);
                GameConstan.AddGem(GameSetting.GemsPack8, true);
                GameSetting.numberBuyGem = GameSetting.GemsPack8;
                GameSetting.numberBuyCoin = GameSetting.CoinsPack8;
                GameSetting.isBuyCoin = true;
                GameSetting.isBuyGem = true;
                PlayerPrefs.SetString("NoAds", "OK");
                OnShowRewardIAP(9.99f);
                
                GameSetting.OnLogEvent("BuyCombo1_10",1);
            }
            else if(String.Equals(args.purchasedProduct.definition.id, "com.belronex.specialoffer", StringComparison.Ordinal) || String.Equals(args.purchasedProduct.definition.id, "com.belronex.specialoffersaleoff", StringComparison.Ordinal))
            {
                // The regular and sale special offer IDs share one branch and grant the same coin
                // and gem amounts.
                GameConstan.AddCoin(GameSetting.CoinSpecialOffer, true);
                GameConstan.AddGem(GameSetting.GemSpecialOffer, true);
                GameSetting.isBuyCoin = true;
                GameSetting.isBuyGem = true;
                PlayerPrefs.SetString("NoAds", "OK");
                // Calls LogEvent directly instead of OnShowRewardIAP, so the shop reward screen is
                // not shown for this offer.
                LogEvent(2.99f);
                SetMoney(3f);
                // The special offer screen is told the purchase finished only if that screen
                // exists at the time.
                if(UISpecialOfferHandle.instance)
                {
                    UISpecialOfferHandle.instance.CompleteBuyStarterPack();
                }
            }

            else if (String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.starterpark", StringComparison.Ordinal) || String.Equals(args.purchasedProduct.definition.id, "com.belronex.cookingstarchef.starterparksaleoff", StringComparison.Ordinal))
            {
                // The regular and sale starter pack IDs share one branch and grant the same
                // CoinStarterPack and GemStarterPack amounts.
                GameConstan.AddCoin(GameSetting.CoinStarterPack, true);
                GameConstan.AddGem(GameSetting.GemStarterPack, true);
                GameSetting.isBuyCoin = true;
                GameSetting.isBuyGem = true;
                PlayerPrefs.SetString("NoAds", "OK");
                LogEvent(4.99f);
                SetMoney(3f);
                // Same pattern as the special offer: the starter pack screen, if present,
                // completes its own purchase flow.
                if(IAPManagerStarterPack.instance)
                {
                    IAPManagerStarterPack.instance.CompleteBuyStarterPack();
                }
            }
            else
            {
                // A valid purchase whose ID matches no branch grants nothing. It still reaches the
                // Facebook purchase event below and returns Complete.
                Debug.Log("Error no product !");
            }
            
        }
        // Parameters for the Facebook purchase event, holding the store-specific ID and the
        // localized title read at the start.
        var eventSalePackge = new  Dictionary<string, object>
        {
            {"id", store_specific_id },
            {"title", purchase_name}
        };
        // Sent after every validated purchase, known or not. The localized price is cast from
        // decimal to float, and the currency is the store's ISO code, for example 4.99 with "USD".
        FB.LogPurchase((float)args.purchasedProduct.metadata.localizedPrice, purchase_currency,eventSalePackge);
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Shared by the coin, gem, double and combo pack branches: it logs the price events and then
    /// shows the shop's purchase reward screen when a ShopController instance exists.
    /// </summary>
    void OnShowRewardIAP(float price)
    {
        LogEvent(price);
        if (ShopController.Instance != null)
        {
            ShopController.Instance.ShowRewardBuyIAP();
        }
    }

    /// <summary>
    /// Called by Unity IAP when a purchase started by BuyProductID does not complete. It only logs,
    /// so no reward is granted and the spend total stays unchanged.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    /// <summary>
    /// Restoring applies only on iOS and macOS. On other platforms the method returns after the
    /// initialization check without doing anything.
    /// </summary>
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
        {
            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
                // The "Restored" flag is set to 1 whenever the restore callback runs, whatever
                // result it reports. Any restored purchases come back separately through
                // ProcessPurchase.
                PlayerPrefs.SetInt("Restored", 1);
            });
        }
    }

    /// <summary>
    /// Maps ISO 4217 currency codes to display symbols for price strings. Several codes share "$",
    /// and some entries include a right-to-left mark or trailing space that become part of the
    /// displayed price.
    /// </summary>
    public static Dictionary<string, string> Currencies = new Dictionary<string, string>() {
        { "AED", "د.إ.\u200F" },
        { "AFN", "؋ " },
        { "ALL", "Lek" },
        { "AMD", "դր." },
        { "ARS", "$" },
        { "AUD", "$" },
        { "AZN", "man." },
        { "BAM", "KM" },
        { "BDT", "৳" },
        { "BGN", "лв." },
        { "BHD", "د.ب.\u200F " },
        { "BND", "$" },
        { "BOB", "$b" },
        { "BRL", "R$" },
        { "BYR", "р." },
        { "BZD", "BZ$" },
        { "CAD", "$" },
        { "CHF", "fr." },
        { "CLP", "$" },
        { "CNY", "¥" },
        { "COP", "$" },
        { "CRC", "₡" },
        { "CSD", "Din." },
        { "CZK", "Kč" },
        { "DKK", "kr." },
        { "DOP", "RD$" },
        { "DZD", "DZD" },
        { "EEK", "kr" },
        { "EGP", "ج.م.\u200F " },
        { "ETB", "ETB" },
        { "EUR", "€" },
        { "GBP", "£" },
        { "GEL", "Lari" },
        { "GTQ", "Q" },
        { "HKD", "HK$" },
        { "HNL", "L." },
        { "HRK", "kn" },
        { "HUF", "Ft" },
        { "IDR", "Rp" },
        { "ILS", "₪" },
        { "INR", "रु" },
        { "IQD", "د.ع.\u200F " },
        { "IRR", "ريال " },
        { "ISK", "kr." },
        { "JMD", "J$" },
        { "JOD", "د.ا.\u200F " },
        { "JPY", "¥" },
        { "KES", "S" },
        { "KGS", "сом" },
        { "KHR", "៛" },
        { "KRW", "₩" },
        { "KWD", "د.ك.\u200F " },
        { "KZT", "Т" },
        { "LAK", "₭" },
        { "LBP", "ل.ل.\u200F " },
        { "LKR", "රු." },
        { "LTL", "Lt" },
        { "LVL", "Ls" },
        { "LYD", "د.ل.\u200F " },
        { "MAD", "د.م.\u200F " },
        { "MKD", "ден." },
        { "MNT", "₮" },
        { "MOP", "MOP" },
        { "MVR", "ރ." },
        { "MXN", "$" },
        { "MYR", "RM" },
        { "NIO", "N" },
        { "NOK", "kr" },
        { "NPR", "रु" },
        { "NZD", "$" },
        { "OMR", "ر.ع.\u200F " },
        { "PAB", "B/." },
        { "PEN", "S/." },
        { "PHP", "PhP" },
        { "PKR", "Rs" },
        { "PLN", "zł" },
        { "PYG", "Gs" },
        { "QAR", "ر.ق.\u200F " },
        { "RON", "lei" },
        { "RSD", "Din." },
        { "RUB", "р." },
        { "RWF", "RWF" },
        { "SAR", "ر.س.\u200F " },
        { "SEK", "kr" },
        { "SGD", "$" },
        { "SYP", "ل.س.\u200F " },
        { "THB", "฿" },
        { "TJS", "т.р." },
        { "TMT", "m." },
        { "TND", "د.ت.\u200F " },
        { "TRY", "TL" },
        { "TTD", "TT$" },
        { "TWD", "NT$" },
        { "UAH", "₴" },
        { "USD", "$" },
        { "UYU", "$U" },
        { "UZS", "so'm" },
        { "VEF", "Bs. F." },
        { "VND", "₫" },
        { "XOF", "XOF" },
        { "YER", "ر.ي.\u200F " },
        { "ZAR", "R" },
        { "ZWL", "Z$" },
    };

    // Get currency symbol by code.
    // Example: getCurrencySymbol('USD') // returns $
    public static string GetCurrencySymbol(string code) {
        // Exact, case-sensitive key lookup. "USD" returns "$", and a code with no entry, such as
        // "XYZ", is returned unchanged as its own symbol.
        if(Currencies.ContainsKey(code)) {
            return Currencies[code];
        }

        return code;
    }


    /// <summary>
    /// Adds coins through GameConstan and records the quantity in GameSetting.numberBuyCoin, which
    /// OnAddGem mirrors for gems.
    /// </summary>
    private void OnAddCoin(int quantity)
    {
        GameConstan.AddCoin(quantity, true);
        GameSetting.numberBuyCoin = quantity;
    }

    /// <summary>
    /// Keeps a running spend total under the "Money" key and refreshes the VipUser tier from it.
    /// For example, a stored 4 plus money 5 gives 9, which GetTypeCustomer turns into "PUR_9".
    /// </summary>
    public void SetMoney(float money)
    {
        // The total is read through PlayerPrefsX.GetFloat and written back with
        // PlayerPrefs.SetFloat, with 0 as the default when nothing is stored.
        float Money = PlayerPrefsX.GetFloat("Money", 0);
        float a = Money + money;
        PlayerPrefs.SetFloat("Money", a);
        // Must run after the write above, because GetTypeCustomer reads the total back from
        // storage.
        GetTypeCustomer();
    }

    private void OnAddGem(int gemquantity)
    {
        GameConstan.AddGem(gemquantity, true);
        GameSetting.numberBuyGem = gemquantity;
    }
    /// <summary>
    /// Derives the player tier from the stored spend total and writes it both to the "VipUser"
    /// preference and to GameSetting.VipUser.
    /// </summary>
    public void GetTypeCustomer()
    {
        float money = PlayerPrefsX.GetFloat("Money", 0);

        // Exact zero means no recorded purchases and maps to "KM".
        if (money == 0)
        {
            // "KM"
            PlayerPrefs.SetString("VipUser", "KM");
            GameSetting.VipUser = "KM";

        }
        else if (money < 10)
        {
            // Totals above 0 and below 10 are written as "PUR_" followed by the float's string
            // form, so 3 becomes "PUR_3" and 9 becomes "PUR_9".
            PlayerPrefs.SetString("VipUser", "PUR_" + money);
            GameSetting.VipUser = "PUR_" + money;
        }
        else
        {
            // Totals of 10 or more use the "VIPC" prefix, so 10 becomes "VIPC10" and 60 becomes
            // "VIPC60".
            PlayerPrefs.SetString("VipUser", "VIPC" + money);
            GameSetting.VipUser = "VIPC" + money;
        }
    }
}
