/*
 * Runs the coin shop panel: it shows the store connection status, turns an icon tap into a
 * purchase request sent to Purchaser 50 frames later, and applies the result by crediting coins,
 * closing the processing dialog and playing a sound. Results arrive through the public purchaser*
 * methods, while the IStoreListener callbacks here only log. The static SliderCoints points at
 * this panel from Start until OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;

public class ClassSliderCoints : MonoBehaviour, IStoreListener
{

    public static ClassSliderCoints SliderCoints = null;
    public Text textConnecting;

    public AudioClip soundPurhOk;
    public AudioClip soundMoneyOk;
    public AudioClip soundSliderFail;
    public AudioClip soundPurchFalse;

    /// <summary>
    /// Notification name posted after a successful coin purchase, with this panel as the sender.
    /// </summary>
    public static string PurchaserHappened = "PurchaserHappened";

    [HideInInspector]
    public AudioSource audioSours;

    private int n = 0;
    private string idProduct;
    /// <summary>
    /// True from an icon tap until Update sends the buy request; timeWaitPurch counts the frames in
    /// between.
    /// </summary>
    private bool isStartPutch;
    private int timeWaitPurch;

    void Start()
    {

        SliderCoints = this;
        audioSours = gameObject.AddComponent<AudioSource>();

        print("ClassSliderCoints Start ");
        testConnected();
        // testConnected runs in Awake, in Start, and again after the first fixed update through
        // waitStart, so the label picks up a store state that changed during startup.
        StartCoroutine(waitStart());
    }

    private void Awake()
    {
        print("ClassSliderCoints Awake");
        testConnected();
    }

    //purchase
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("ClassSliderCoints OnInitialized Available items:");
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log(string.Format("ClassSliderCoints Purchase OK: {0}", e.purchasedProduct.definition.id));
        Debug.Log(string.Format("ClassSliderCoints Receipt: {0}", e.purchasedProduct.receipt));

        // Returns Complete at once; coins are credited in purchaserBuySuxses, not in this
        // callback.
        return PurchaseProcessingResult.Complete;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("ClassSliderCoints Billing failed to initialize!");
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        Debug.Log(string.Format("ClassSliderCoints Purchase failed: {0}", item.definition.id));
        Debug.Log(r);
    }

    void OnTransactionsRestored(bool success)
    {
        Debug.Log("ClassSliderCoints Transactions restored.");
    }

    void OnDeferred(Product item)
    {
        Debug.Log("ClassSliderCoints Purchase deferred: " + item.definition.id);
    }



    IEnumerator waitStart()
    {
        yield return new WaitForFixedUpdate();
        testConnected();
    }

    public void testConnected()
    {

        textConnecting.text = "CONNECTING TO STORE...";
        textConnecting.gameObject.SetActive(true);

        print("ClassSliderCoints testConnected");

        // Failure is tested first, so a failed store shows the failure text rather than the
        // connecting text; only an initialized store hides the label.
        if (Purchaser.IsInitializedFailed)
        {
            textConnecting.text = "Connection Failed";
        }
        else if (!Purchaser.IsInitialized)
        {
            textConnecting.text = "CONNECTING TO STORE...";
        }
        else
        {
            textConnecting.gameObject.SetActive(false);
        }

        ClassIconSliderCoints.TestConnectedAll();
    }



    public void clickIconCoints(ClassIconSliderCoints iconConts)
    {

        // Taps are ignored while ClassShopScroll.IsWasMove is set.
        if (!ClassShopScroll.IsWasMove)
        {

            idProduct = iconConts.idProduct;

            ClassSliderYesNoMain.Show("processing...", false, false, true, 0, 30);

            isStartPutch = true;
            // A second tap during the wait resets the counter and replaces idProduct, so only the
            // latest product is bought, 50 frames after that tap.
            timeWaitPurch = 0;

            ClassShopScroll.ShopScroll.clickOnIconSlider();
        }
    }

    void Update()
    {
        if (isStartPutch)
        {
            // Pre-increment means the counter reaches 50 on the 50th Update after the tap; at 60
            // frames per second, for example, the buy starts about 0.8 s later.
            if (++timeWaitPurch == 50)
            {
                timeWaitPurch = 0;
                isStartPutch = false;

                Purchaser.ObjectPurchaser.buyProductByID(idProduct);
            }
        }
    }

    public void purchaserHasConnected()
    {
        print("ClassSliderCoints purchaserHasConnected Подключение к магазину произошло!!");

        if (ClassShopScroll.ShopScroll.nameOpenMode == ClassShopScroll.COINTS)
        {
            ClassShopScroll.ShopScroll.findNeedsIcon();
        }

        textConnecting.text = string.Empty;

        ClassIconSliderCoints.OpenAllIcons();
    }

    public void purchaserInitializeFailed()
    {
        print("ClassSliderCoints Ошибка подключения");

        textConnecting.text = "Connection Failed";
        ClassSliderYesNoMain.Close();
        Sound.Play(audioSours, soundSliderFail, 1, false, false, true);
    }

    public void purchaserBuySuxses(string idProduct)
    {

        // The parameter shadows the idProduct field, and the coin amount comes from the icon data
        // for that id.
        int прибавить = ClassIconSliderCoints.GetCountCoinsById(idProduct);
        ClassCoins.Instance.addCoins(прибавить);

        NotificationCenter.getI.postNotification(PurchaserHappened, this);

        textConnecting.text = string.Empty;
        ClassSliderYesNoMain.Close();
        Sound.Play(audioSours, soundMoneyOk, 1, false, false, true);
    }

    public void purchaserBuyFailed()
    {
        ClassSliderYesNoMain.Close();
        Sound.Play(audioSours, soundPurchFalse, 1, false, false, true);
    }



    void OnDestroy()
    {
        SliderCoints = null;
    }

}
