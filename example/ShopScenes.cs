using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Shop scene (tabs of coin packs, wardrobe looks and ad removal; a coins counter; the back
/// button) and the UnityAds scene, which shows a rewarded ad and goes back.
/// </summary>
public static partial class Host
{
	/// <summary>Coin packs: the store's product and the coins it gives.</summary>
	private static readonly int[] CoinPacks = { 5000, 20000, 50000 };

	/// <summary>Wardrobe looks 1 to 8 (default, Christmas, winter, vikings, king, ninjas, pirates, fashion).</summary>
	private static readonly int[] LookCosts = { 0, 1000, 1000, 2000, 2000, 3000, 3000, 5000 };

	static partial void ShopPrefabs()
	{
		Scenes["Shop"] = Shop;
		Scenes["UnityAds"] = () => Obj("UnityAds", null).AddComponent<ClassStartUnityAdsFromGame>();
	}

	private static void Shop()
	{
		GameObject canvas = Obj("CanvasShop", null);
		canvas.AddComponent<Canvas>();
		ClassWardRobeCanvasMenu back = canvas.AddComponent<ClassWardRobeCanvasMenu>();
		Btn("butMenu", canvas, back, "onClickMenu", -7.5f, 4);
		CoinsCounter(canvas, 7, 4);

		ClassSliderCoints coins = Obj("sliderCoints", canvas).AddComponent<ClassSliderCoints>();
		coins.textConnecting = Label("textConnecting", coins.gameObject);
		coins.soundPurhOk = Clip("purchOk");
		coins.soundMoneyOk = Clip("moneyOk");
		coins.soundSliderFail = Clip("sliderFail");
		coins.soundPurchFalse = Clip("purchFalse");
		for (int i = 0; i < CoinPacks.Length; i++)
		{
			ClassIconSliderCoints icon = Obj("iconCoints" + (i + 1), coins.gameObject, -5 + 4 * i, 0).AddComponent<ClassIconSliderCoints>();
			icon.numIcon = i + 1;
			icon.idProduct = Purchaser.ProductsCoins[i];
			icon.realCost = CoinPacks[i];
			Label("textCoins", icon.gameObject, CoinPacks[i] + " coins");
			icon.textFieldValueCost = Label("textCost", icon.gameObject);
		}
		GameObject ads = Obj("butAdsCoins", coins.gameObject, 7, 0);
		ads.AddComponent<Image>();
		ads.AddComponent<ClassShowAdsButton>().but = ads.AddComponent<Button>();
		Label("textAds", ads, "1000 coins for a video");

		GameObject wardrobe = Obj("sliderWardrobe", canvas);
		wardrobe.AddComponent<ClassSliderWardrobe>();
		for (int i = 0; i < LookCosts.Length; i++)
		{
			ClassIconSliderWardrobe icon = Obj("iconWardrobe" + (i + 1), wardrobe, -6 + 3 * i, 0).AddComponent<ClassIconSliderWardrobe>();
			icon.numIcon = i + 1;
			icon.realCost = LookCosts[i];
			Obj("imageBuy", icon.gameObject).AddComponent<Image>();
			Label("imagePrice", icon.gameObject, LookCosts[i].ToString());
			Obj("Image", icon.gameObject).AddComponent<Image>();
			Label("picGalIconWardrobe", icon.gameObject, "ticked");
		}

		ClassSliderRemoveAds removeAds = Obj("sliderRemoveAds", canvas).AddComponent<ClassSliderRemoveAds>();
		ClassIconSliderRemoveads noAds = Obj("iconRemoveAds", removeAds.gameObject).AddComponent<ClassIconSliderRemoveads>();
		noAds.numIcon = 1;
		noAds.idProduct = Purchaser.REMOVE_ADS;
		noAds.textFieldValueCost = Label("textCost", noAds.gameObject);
		Obj("imageBuy", noAds.gameObject).AddComponent<Image>();
		Label("picGalIconWardrobe", noAds.gameObject, "ticked");
		noAds.butRestore = Btn("butRestore", noAds.gameObject, removeAds, "startRestore");
		noAds.butFon = Btn("butFon", noAds.gameObject, null, null);
		noAds.imageNoAds = Obj("imageNoAds", noAds.gameObject);
		noAds.imageNoAds.AddComponent<Image>();
		noAds.imageNoAds.AddComponent<CanvasRenderer>();
		Btn("butRestorePurchases", removeAds.gameObject, removeAds, "startRestore", 0, -3);

		// Made last, so that it starts after the tabs it opens and the store reaches them.
		ClassShopScroll scroll = Obj("ShopScroll", canvas).AddComponent<ClassShopScroll>();
		scroll.sliderCoints = coins.gameObject;
		scroll.sliderWardrobe = wardrobe;
		scroll.sliderRemoveAds = removeAds.gameObject;
		scroll.soundClick = Clip("click");
		Btn("butTabCoints", canvas, scroll, "clickCoints", -3, 3);
		Btn("butTabWardrobe", canvas, scroll, "clickWardrobe", 0, 3);
		Btn("butTabRemoveAds", canvas, scroll, "clickRemoveAds", 3, 3);
	}

	/// <summary>A coins counter: a text that follows ClassCoins.</summary>
	public static GameObject CoinsCounter(GameObject parent, float x, float y)
	{
		GameObject counter = Obj("coinsCounter", parent, x, y);
		Label("textCoins", counter).gameObject.AddComponent<CoinsText>();
		return counter;
	}

	/// <summary>Shows the coin balance in the Text beside it (the game's counter art has no script).</summary>
	private class CoinsText : MonoBehaviour
	{
		void Update()
		{
			GetComponent<Text>().text = ClassCoins.Instance.getCoins() + " coins";
		}
	}
}
