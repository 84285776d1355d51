using System.Collections;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    public Ads ads;
    // Product identifiers for all products capable of being purchased.
    // Use these handles in the code to reference which product to purchase. Also use these values 
    // when defining the Product Identifiers on the store.
    public static string PRODUCT_REMOVE_ADS = "com.dalsavo.lightenupthestars.removeads";
    public static string PRODUCT_BUY_12 = "com.dalsavo.lightenupthestars.pack1";
    public static string PRODUCT_BUY_30 = "com.dalsavo.lightenupthestars.pack2";
    public static string PRODUCT_BUY_50 = "com.dalsavo.lightenupthestars.pack3";
    public static string PRODUCT_BUY_200 = "com.dalsavo.lightenupthestars.pack4";

    public static string PRODUCT_UNLOCKLV3 = "com.dalsavo.lightenupthestars.unlock1";
    public static string PRODUCT_UNLOCKLV4 = "com.dalsavo.lightenupthestars.unlock2";
    public static string PRODUCT_UNLOCKLV5 = "com.dalsavo.lightenupthestars.unlock3";
    public static string PRODUCT_UNLOCKLV6 = "com.dalsavo.lightenupthestars.unlock4";
    public static string PRODUCT_UNLOCKLV7 = "com.dalsavo.lightenupthestars.unlock5";
    public static string PRODUCT_UNLOCKLV8 = "com.dalsavo.lightenupthestars.unlock6";


    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }

        StartCoroutine(CheckProduct());


    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier.
        builder.AddProduct(PRODUCT_REMOVE_ADS, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_BUY_12, ProductType.Consumable);
        builder.AddProduct(PRODUCT_BUY_30, ProductType.Consumable);
        builder.AddProduct(PRODUCT_BUY_50, ProductType.Consumable);
        builder.AddProduct(PRODUCT_BUY_200, ProductType.Consumable);

        builder.AddProduct(PRODUCT_UNLOCKLV3, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_UNLOCKLV4, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_UNLOCKLV5, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_UNLOCKLV6, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_UNLOCKLV7, ProductType.NonConsumable);
        builder.AddProduct(PRODUCT_UNLOCKLV8, ProductType.NonConsumable);

        // Kick off the remainder of the set-up with an asynchrous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }


    public void BuyRemoveAds()
    {
        BuyProductID(PRODUCT_REMOVE_ADS);
    }
    public void Buy12Hint()
    {
        BuyProductID(PRODUCT_BUY_12);
    }
    public void Buy30Hint()
    {
        BuyProductID(PRODUCT_BUY_30);
    }
    public void Buy50Hint()
    {
        BuyProductID(PRODUCT_BUY_50);
    }
    public void Buy200Hint()
    {
        BuyProductID(PRODUCT_BUY_200);
    }
    public void BuyLV4()
    {
        BuyProductID(PRODUCT_UNLOCKLV4);
    }
    public void BuyLV3()
    {
        BuyProductID(PRODUCT_UNLOCKLV3);
    }

    void BuyProductID(string productId)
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
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.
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


    // Restore purchases previously made by this customer. Some platforms automatically restore purchases, like Google. 
    // Apple currently requires explicit purchase restoration for IAP, conditionally displaying a password prompt.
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
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) => {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    //  
    // --- IStoreListener
    //

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Purchasing set-up has not succeeded. Check error for reason. Consider sharing this reason with the user.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {

        if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_REMOVE_ADS, System.StringComparison.Ordinal))
        {
            ads.StopAds();
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_BUY_12, System.StringComparison.Ordinal))
        {
            Controller.main.SoundPrizeReceive();
            PlayerPrefs.SetInt("Hint", PlayerPrefs.GetInt("Hint") + 12);
            if (GameController.main)
                GameController.main.UpdateHint();
            if (Controller.main.shopPrefab)
                Controller.main.shopPrefab.GetComponent<Shop>().UpdateHintInfo();
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_BUY_30, System.StringComparison.Ordinal))
        {
            Controller.main.SoundPrizeReceive();
            PlayerPrefs.SetInt("Hint", PlayerPrefs.GetInt("Hint") + 30);
            if (GameController.main)
                GameController.main.UpdateHint();
            if (Controller.main.shopPrefab)
                Controller.main.shopPrefab.GetComponent<Shop>().UpdateHintInfo();
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_BUY_50, System.StringComparison.Ordinal))
        {
            Controller.main.SoundPrizeReceive();
            PlayerPrefs.SetInt("Hint", PlayerPrefs.GetInt("Hint") + 50);
            if (GameController.main)
                GameController.main.UpdateHint();
            if (Controller.main.shopPrefab)
                Controller.main.shopPrefab.GetComponent<Shop>().UpdateHintInfo();
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_BUY_200, System.StringComparison.Ordinal))
        {
            Controller.main.SoundPrizeReceive();
            PlayerPrefs.SetInt("Hint", PlayerPrefs.GetInt("Hint") + 200);
            if (GameController.main)
                GameController.main.UpdateHint();
            if (Controller.main.shopPrefab)
                Controller.main.shopPrefab.GetComponent<Shop>().UpdateHintInfo();
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_UNLOCKLV3, System.StringComparison.Ordinal))
        {
            if (!PlayerPrefs.HasKey("lvdmk3"))
            {
                PlayerPrefs.SetInt("lvdmk3", 1);
            }
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else if (string.Equals(args.purchasedProduct.definition.id, PRODUCT_UNLOCKLV4, System.StringComparison.Ordinal))
        {
            if (!PlayerPrefs.HasKey("lvdmk4"))
            {
                PlayerPrefs.SetInt("lvdmk4", 1);
            }
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    IEnumerator CheckProduct()
    {
        while (m_StoreController == null)
        {
            yield return new WaitForSeconds(1);
        }
        Product removeAds = m_StoreController.products.WithID(PRODUCT_REMOVE_ADS);
        print(removeAds.hasReceipt);
        if (!removeAds.hasReceipt)
        {
            ads.StartAds();
            print("Start ADS");
        }
    }
}
