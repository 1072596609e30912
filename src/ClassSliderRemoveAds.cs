/*
 * A remove-ads shop panel. An icon tap or a restore request shows the processing dialog and starts
 * its own frame counter, and Update calls Purchaser's buy or restore on the 50th frame. Outcomes
 * arrive through the public purchaser* methods, which close the dialog, and the static method
 * stores a successful remove_ads purchase in PlayerPrefs; the IStoreListener callbacks only log.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;

public class ClassSliderRemoveAds : MonoBehaviour , IStoreListener
{

    /// <summary>
    /// Set in Start and cleared in OnDestroy, so it is null outside that span.
    /// </summary>
    public static ClassSliderRemoveAds SliderRemoveAds = null;

    private string idProduct;
    private bool isStartPutch;
    private int timeWaitPurch;

    private bool isStartRestore;
    private int timeWaitRestore;


    void Start()
    {
        SliderRemoveAds = this;
    }

    //purchase
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("+ClassSliderCoints OnInitialized Available items:");
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log(string.Format("+ClassSliderCoints Purchase OK: {0}", e.purchasedProduct.definition.id));
        Debug.Log(string.Format("+ClassSliderCoints Receipt: {0}", e.purchasedProduct.receipt));

        // Completes at once; nothing is recorded in this callback.
        return PurchaseProcessingResult.Complete;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("+ClassSliderCoints Billing failed to initialize!");
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log(string.Format("+ClassSliderCoints Purchase failed: {0}", item.definition.id));
        Debug.Log(r);
    }

    void OnTransactionsRestored(bool success)
    {
        Debug.Log("+ClassSliderCoints Transactions restored.");
    }

    void OnDeferred(Product item)
    {
        Debug.Log("+ClassSliderCoints Purchase deferred: " + item.definition.id);
    }

    public void clickIconRemoveAds(ClassIconSliderRemoveads iconRemoveFds)
    {
        if (!ClassShopScroll.IsWasMove)
        {

            print("ClassSliderRemoveAds clickIconRemoveAds " + iconRemoveFds.numIcon);

            // A tap during the wait replaces the product id and restarts the 50-frame count.
            idProduct = iconRemoveFds.idProduct;

            ClassSliderYesNoMain.Show("processing...", false, false, true, 0, 30);

            isStartPutch = true;
            timeWaitPurch = 0;

            ClassShopScroll.ShopScroll.clickOnIconSlider();
        }
    }
    public void startRestore() {
        ClassSliderYesNoMain.Show("processing...", false, false, true, 45, 30);
        // Restore uses a separate flag and counter, so it can run alongside a pending buy.
        timeWaitRestore = 0;
        isStartRestore = true;
    }
    void Update()
    {
        if (isStartPutch)
        {
            // Pre-increment means the request goes out on the 50th Update after the tap.
            if (++timeWaitPurch == 50)
            {
                timeWaitPurch = 0;
                isStartPutch = false;

                print("ClassSliderRemoveAds buyProductByID " + idProduct);
                Purchaser.ObjectPurchaser.buyProductByID(idProduct);
            }
        }

        if (isStartRestore)
        {
            if (++timeWaitRestore == 50)
            {
                timeWaitRestore = 0;
                isStartRestore = false;

                print("ClassSliderRemoveAds Restore... ");
                Purchaser.ObjectPurchaser.RestorePurchases();
            }
        }
    }

    public void purchaserHasConnected()
    {
        print("ClassSliderRemoveads purchaserHasConnected Подключение к магазину произошло!!");
        // Icons open only when the shop is in remove-ads mode; otherwise the connection is only
        // logged.
        if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.REMOVEADS)
        {
            ClassIconSliderRemoveads.OpenAllIcons();
        }
    }

    public void purchaserInitializeFailed()
    {
        print("ClassSliderRemoveads Ошибка подключения");

        // A failed connection only closes the dialog here, with no status text or sound, unlike
        // the coin panel.
        ClassSliderYesNoMain.Close();
    }

    public void purchaserBuySuxses(string idProduct)
    {
        print("ClassSliderRemoveads purchaserBuySuxses!!! idProduct=" + idProduct);
        ClassIconSliderRemoveads.PurchaserBuySuxses(idProduct);

        ClassSliderYesNoMain.Close();
    }

    public void purchaserBuyFailed()
    {
        print("ClassSliderRemoveads purchaserBuyFailed");
        ClassSliderYesNoMain.Close();
    }

    public static void PurchaserBuySuxsesStatic(string idProduct)
    {
        print("1 ClassSliderRemoveads PurchaserBuySuxsesStatic idProduct=" + idProduct);
        // Only the remove_ads id is stored, and other ids leave PlayerPrefs unchanged. Because the
        // method is static, it needs no panel instance.
        if (idProduct == "remove_ads")
        {
            print("2 ClassSliderRemoveads PurchaserBuySuxsesStatic!!!");
            PlayerPrefs.SetInt(ClassIconSliderRemoveads.NAME_REMOVEADS + ClassIconSliderRemoveads.IS_BUY, 1);
        }
    }


    void OnDestroy()
    {
        SliderRemoveAds = null;
    }
}
