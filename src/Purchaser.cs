/*
 * Sells two consumable coin packs through Unity IAP. Start begins initialization once, and the
 * store reports back through OnInitialized. Only then do GetPrices, the buy methods and
 * RestorePurchases act; before that they return silently. Completed purchases reach
 * ProcessPurchase, which validates the receipt, credits coins through the CoinsManager on the
 * object named "Coins" and sets the RemovedAds preference.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so every Purchaser shares one store connection; a second Purchaser sees it set and
    /// skips initialization.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.


    //SET for apple/amazon based on store used
    public static string kProductIDFullCharge = "5000_coins";
    /// <summary>
    /// Product IDs are public statics; ProcessPurchase matches the purchased ID against them with
    /// ordinal comparison.
    /// </summary>
    public static string kProductIDUnlimitedCharge = "50000_coins";

    /// <summary>
    /// Filled only by GetPrices after initialization has succeeded.
    /// </summary>
    public string fullChargePrice = string.Empty;
    public string unlimitedChargePrice = string.Empty;


    // Use this for initialization
    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
            InitializePurchasing();
        }

    }

    //get prices in localized currency format
    public void GetPrices()
    {
        //First check to make sure we have store and extensions from unity IAP
        if (!IsInitialized())
        {
            // Prices stay as they were if the store isn't ready yet, so callers may need to call
            // again later.
            return;
        }

        Product[] ProductList = m_StoreController.products.all;

        // Prices are assigned by array position, not product ID: element 0 feeds fullChargePrice
        // and element 1 feeds unlimitedChargePrice. The fields therefore follow the order of
        // products.all, and any further products are ignored.
        for (int i = 0; i < ProductList.Length; i++)
        {
            if (i == 0)
            {
                fullChargePrice = ProductList[i].metadata.localizedPriceString;
            }
            else if (i == 1)
            {
                unlimitedChargePrice = ProductList[i].metadata.localizedPriceString;
            }
        }
    }
    //first called when component is loaded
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


        // Add our purchasable products
        builder.AddProduct(kProductIDFullCharge, ProductType.Consumable);
        // Both are registered without store-specific IDs, so the same ID string is used on every
        // store.
        builder.AddProduct(kProductIDUnlimitedCharge, ProductType.Consumable);


      
        // Kick off the remaining asynchronous initialization, 
        //routing the results to the callbacks below.
        UnityPurchasing.Initialize(this, builder);
    }
    //check if we have the extensions and the store from unity IAP
    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
    //call from components onclick methods to buy respective product
    public void BuyFullCharge()
    {
        BuyProductID(kProductIDFullCharge);
    }
    //call from components onclick methods to buy respective product
    public void BuyUnlimitedCharge()
    {
        BuyProductID(kProductIDUnlimitedCharge);
    }
    //call from the respective buy methods
    void BuyProductID(string productId)
    {
        // Before initialization completes, or when the product is unknown or not purchasable, the
        // request is dropped with no feedback.
        if (IsInitialized())    // If Purchasing has been initialized ...
        {
         
            // ... look up the Product reference with the general product identifier and the Purchasing system's products collection 
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                // Asynchronous: the outcome arrives later in ProcessPurchase or OnPurchaseFailed.
                m_StoreController.InitiatePurchase(product);
            }
            else
            {

            }

        }
        else
        {

        }
        


    }
    //call from comonents onclick to restore purchases
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... stop restoring.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases.
            apple.RestoreTransactions((result) => {
            });
        }
        else
        {

        } 




    }



    //overriden from Store interface to handle the initialize success case
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        m_StoreController = controller;

        // Both references must be set for IsInitialized to report true.
        m_StoreExtensionProvider = extensions;

    }

    /// <summary>
    /// Left empty, so the references stay null and every later call returns early until a
    /// Purchaser's Start, or a direct InitializePurchasing call, tries again.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    //overriden from Store interface to handle any case where purchases have succeeded
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Set false if the product is invalidated by Cross Platform validator            
        bool validPurchase = true;

        CrossPlatformValidator validator;

        // Receipts are checked locally against the Google Play and Apple tangle data and the app's
        // bundle identifier.
        validator = new CrossPlatformValidator(GooglePlayTangle.Data(), AppleTangle.Data(),

        Application.bundleIdentifier);
        // Validate throws IAPSecurityException for a receipt that fails the check, and that is the
        // only way validPurchase turns false.
        try
        {
            // On Google Play, result has a single product ID.  // On Apple stores, receipts contain multiple products. 
            var result = validator.Validate(args.purchasedProduct.receipt);

            foreach (IPurchaseReceipt productReceipt in result)
            {
            }
        }
        catch (IAPSecurityException)
        {
            UIFunctions.DoStatusBarWarning("Error purchasing content.");
            // The failure is shown to the player but still falls through to the Complete return
            // below, so a rejected receipt is consumed without coins.
            validPurchase = false;
        }        


        // Coins are granted only for a validated receipt with a known product ID; an unknown ID
        // only shows an error.
        if (validPurchase)
        {
            // Or ... a consumable product has been purchased by this user.
            if (string.Equals(args.purchasedProduct.definition.id, kProductIDFullCharge, System.StringComparison.Ordinal))
            {
                UIFunctions.DoStatusBarWarning("Successfully purchased 5,000 coins.  Thankyou.");

                // Depends on an active object named "Coins" holding a CoinsManager at purchase
                // time.
                GameObject.Find("Coins").GetComponent<CoinsManager>().AddRemoveCoins(5000);

                //Remove ads
                PlayerPrefs.SetInt("RemovedAds", 1);
            }
            // Or ... a consumable product has been purchased by this user.
            else if (string.Equals(args.purchasedProduct.definition.id, kProductIDUnlimitedCharge, System.StringComparison.Ordinal))
            {
                // The larger pack credits 50000 and also sets RemovedAds, just as the smaller pack
                // does.
                GameObject.Find("Coins").GetComponent<CoinsManager>().AddRemoveCoins(50000);

                UIFunctions.DoStatusBarWarning("Successfully purchased 50,000 coins.  Thankyou.");

                //Remove ads
                PlayerPrefs.SetInt("RemovedAds", 1);
            }
            else
            {
                //this case should never really hit because we only have two possible purchases
                UIFunctions.DoStatusBarWarning("Error purchasing content.");

            }
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }
    //catch for the failure case when a purchase does not go through
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason )
    {
    }
}
