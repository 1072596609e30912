/*
 * Coin-pack shop icons, kept in a static list and hidden at start until TestConnectedAll or
 * OpenAllIcons opens them with the store price. Each open or lock also writes the shared IsLocked
 * and ClassShopScroll.IsLockMove flags, so the last icon processed decides their values. A pointer
 * release hands the icon to the coin slider.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ClassIconSliderCoints : ClassIconButSliderShop {

	public static bool IsLocked = false;
	
	public string idProduct;
	
	public Text textFieldValueCost;
	public GameObject piclockIcon;

	public static System.Collections.ArrayList ArrIcons = new System.Collections.ArrayList();

	public static bool qawe = false;

	// Use this for initialization
	void Start () {
		ArrIcons.Add(this);
		
		lockIcon (); // значала делаем неактивной кнопку
	}
	
	private void testConnected () {
		if (!Purchaser.IsInitialized) {
			lockIcon ();
		} else {
			openIcon ();
		}
	}
	
	public static void OpenAllIcons () {
		foreach (ClassIconSliderCoints item in ArrIcons) {
			item.openIcon();
		}
	}
	
	public static void TestConnectedAll () {
		foreach (ClassIconSliderCoints item in ArrIcons) {
			item.testConnected();
		}
	}

	/// <summary>
	/// Returns realCost of the first icon whose idProduct matches, or 0 when none does.
	/// </summary>
	public static int GetCountCoinsById (string idBuyProduct) {
		foreach (ClassIconSliderCoints item in ArrIcons) {
			if (idBuyProduct == item.idProduct) {
				return item.realCost;
			}
		}
		return 0;
	}
	
	private void openIcon (object sender = null) {
		
		// Price text comes from Purchaser; the object is activated again because lockIcon
		// deactivated it.
		string cost = Purchaser.ObjectPurchaser.getCostProductById(idProduct);

		gameObject.SetActive(true);
		
		if (piclockIcon != null) {
			piclockIcon.SetActive(	false);
		}
		
		textFieldValueCost.text = cost;
		
		ClassShopScroll.IsLockMove = false;
		IsLocked = false;
	}
	
	private void lockIcon (object sender = null) {
		
		if (piclockIcon != null) {
			piclockIcon.SetActive(	true);
		}
		gameObject.SetActive(false);
		
		ClassShopScroll.IsLockMove = true;
		IsLocked = true;
		
	}
	
	
	
	#region IPointerUpHandler implementation
	
	public override void OnPointerUp (UnityEngine.EventSystems.PointerEventData eventData) {
		
		base.OnPointerUp (eventData);
		
		ClassSliderCoints.SliderCoints.clickIconCoints (this);
	}
	#endregion
	

    void OnDestroy() {
        // Removal keeps the static loops from reaching destroyed icons.
        ArrIcons.Remove(this);
    }

}
