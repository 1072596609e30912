/*
 * Remove-ads shop icons kept in a static list. The purchase is stored under one PlayerPrefs key,
 * NAME_REMOVEADS followed by IS_BUY. Once it is set, hideBuyButton shows the check mark and sets
 * isSales, which turns openIcon, lockIcon and clicks into no-ops. Otherwise each icon follows
 * whether Purchaser is initialized. Locked icons clear the price, disable butFon and draw
 * imageNoAds at half alpha; open icons show the price at full alpha. PurchaserBuySuxses marks only
 * icons with the bought idProduct.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ClassIconSliderRemoveads : ClassIconButSliderShop {
	
	public static string NAME_REMOVEADS = "NAME_REMOVEADS";
	public static string IS_BUY = "IS_BUY";
	
	public static System.Collections.ArrayList ArrIcons = new System.Collections.ArrayList();
	
	public Text textFieldValueCost;
	
	private GameObject imageBuy;
	public Button butRestore;
	private GameObject galka;
	public bool isSales;
	public bool isLocked;
	
	public string idProduct;
	
	public Button butFon;
	public GameObject imageNoAds;
	
	// Use this for initialization
	void Start () {
		ArrIcons.Add(this);
		textFieldValueCost.text = string.Empty;
		
		// Both children are looked up by name and must exist under this transform.
		imageBuy = transform.Find("imageBuy").gameObject;
		galka = transform.Find("picGalIconWardrobe").gameObject;
		galka.SetActive(false);

	    if (GetIsRemoveAdsWasBuy() ==1) {
	        hideBuyButton();
	    } else {
	        // Each time an unsold icon starts, this rechecks every icon registered so far, not
	        // just this one.
	        TestConnectedAll();
	    }
        
        // Hidden whatever the purchase state.
        butRestore.gameObject.SetActive(false);
		
	}
	
	
	
	
	
	public static void TestConnectedAll () {
		foreach (ClassIconSliderRemoveads item in ArrIcons) {
			item.testConnected();
		}
	}
	
	/// <summary>
	/// Each icon compares the id itself, so only matching icons switch to the bought state.
	/// </summary>
	public static void PurchaserBuySuxses (string _idProduct) {
		foreach (ClassIconSliderRemoveads item in ArrIcons) {
			item.purchaserBuySuxses(_idProduct);
		}
	}
	
	private void purchaserBuySuxses (string _idProduct) {
        if (idProduct == _idProduct) {
			selectThis();
		}
    }
    
	private void testConnected () {
		
		print ("ClassIconSliderRemoveads testConnected numIcon="+numIcon);
		
		
		if (!Purchaser.IsInitialized) {
			lockIcon();
		} else {
			openIcon();
		}
	}
	
	
	private void openIcon (object sender = null) {
	    // Once sold, connection changes leave the icon untouched.
	    if (isSales) {
	        return;
	    }
	    
        print("ClassIconSliderRemoveads openIcon="+idProduct);

        string cost = Purchaser.ObjectPurchaser.getCostProductById(idProduct);

		gameObject.SetActive(true);
		textFieldValueCost.text = cost;
		imageBuy.SetActive(true);
		
		butFon.interactable = true;
		// Only the alpha changes; the rest of the Image colour is kept.
		Color c = imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color;
		c.a = 1f;
		imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color = c;
		
		isLocked = false;
	}
	
	private void lockIcon (object sender = null) {
	    if (isSales) {
	        return;
	    }
	    
        print ("ClassIconSliderRemoveads lockIcon");
		
		textFieldValueCost.text = string.Empty;
		imageBuy.SetActive(false);
		
		butFon.interactable = false;
		Color c = imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color;
		c.a = 0.5f;
		imageNoAds.GetComponent<CanvasRenderer>().GetComponent<Image>().color = c;
		
		isLocked = true;
		
	}
	
	private void hideBuyButton () {
		imageBuy.SetActive(false);
		
		galka.SetActive(true);
		isSales = true;
		
		textFieldValueCost.text = string.Empty;
		
        // Storing the flag here means the next Start goes straight to the bought state.
        PlayerPrefs.SetInt(NAME_REMOVEADS + IS_BUY, 1);
	}
	
	public static int GetIsRemoveAdsWasBuy () {
		int re = 0;
		// Any stored value other than 1 counts as not bought.
		if (PlayerPrefs.GetInt(NAME_REMOVEADS + IS_BUY) == 1) {
			re = 1;
		}
		return re;
	}

	public static void OpenAllIcons () {
		foreach (ClassIconSliderRemoveads item in ArrIcons) {
			item.openIcon();
		}
	}
	
	#region IPointerUpHandler implementation
	
	public override void OnPointerUp (UnityEngine.EventSystems.PointerEventData eventData) {
		// Locked or sold icons swallow the release without notifying the slider.
		if (isLocked) {
			return;
		}
		
		if (isSales) {
			return;
		}
		
		base.OnPointerUp (eventData);
		
		ClassSliderRemoveAds.SliderRemoveAds.clickIconRemoveAds (this);
		
	}
	#endregion
	
	private void selectThis () {
		
		hideBuyButton ();
		
	}
	
	void OnDestroy() {
        ArrIcons.Remove(this);
    }
}
