/*
 * Registers two consumable products mapped to Google Play IDs and starts Unity IAP with itself as
 * listener. It stores the controller and extensions once initialization succeeds.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Security;
using UnityEngine.UI;

/// <summary>
/// A plain class, so it must be constructed explicitly; construction alone starts initialization.
/// </summary>
public class MyIAPManager : IStoreListener
{
    private IStoreController controller;
    private IExtensionProvider extensions;

    public MyIAPManager()
    {
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct("full_charge", ProductType.Consumable, new IDs()
            {
                {"full_charge", GooglePlay.Name},

            });

        builder.AddProduct("unlimited_charge", ProductType.Consumable, new IDs()
            {
                {"unlimited_charge", GooglePlay.Name},

            });

        UnityPurchasing.Initialize(this, builder);


    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        this.controller = controller;
        this.extensions = extensions;
    }



    public void OnInitializeFailed(InitializationFailureReason error)
    {
        
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // Every purchase is reported Complete, so the store won't redeliver it, and nothing is
        // granted here.
        return PurchaseProcessingResult.Complete;
    }
 


    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
    }
}
