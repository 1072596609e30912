using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store (Unity IAP): the coin packs and "remove_ads". The shop starts it; it tells the open
/// sliders (ClassSliderCoints, ClassSliderRemoveAds) that it has connected or failed, and how each
/// purchase ended.
/// </summary>
public class Purchaser : IStoreListener
{
	public static string REMOVE_ADS = "remove_ads";
	public static string[] ProductsCoins = { "coins_5000", "coins_20000", "coins_50000" };

	public static bool IsInitialized = false;
	public static bool IsInitializedFailed = false;

	public static Purchaser ObjectPurchaser = new Purchaser();

	private static IStoreController StoreController;
	private static IExtensionProvider StoreExtensions;

	/// <summary>
	/// Asks the store for the products, unless it has already answered.
	/// </summary>
	public static void InitializePurchasing()
	{
		if (IsInitialized)
		{
			return;
		}
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		foreach (string id in ProductsCoins)
		{
			builder.AddProduct(id, ProductType.Consumable);
		}
		builder.AddProduct(REMOVE_ADS, ProductType.NonConsumable);
		UnityPurchasing.Initialize(ObjectPurchaser, builder);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("Purchaser OnInitialized");
		StoreController = controller;
		StoreExtensions = extensions;
		IsInitialized = true;
		IsInitializedFailed = false;
		if (ClassSliderCoints.SliderCoints != null) ClassSliderCoints.SliderCoints.purchaserHasConnected();
		if (ClassSliderRemoveAds.SliderRemoveAds != null) ClassSliderRemoveAds.SliderRemoveAds.purchaserHasConnected();
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("Purchaser OnInitializeFailed " + error);
		IsInitializedFailed = true;
		if (ClassSliderCoints.SliderCoints != null) ClassSliderCoints.SliderCoints.purchaserInitializeFailed();
		if (ClassSliderRemoveAds.SliderRemoveAds != null) ClassSliderRemoveAds.SliderRemoveAds.purchaserInitializeFailed();
	}

	/// <summary>
	/// The store's price text, empty until it has answered.
	/// </summary>
	public string getCostProductById(string id)
	{
		Product product = IsInitialized ? StoreController.products.WithID(id) : null;
		return product == null ? string.Empty : product.metadata.localizedPriceString;
	}

	public void buyProductByID(string id)
	{
		Debug.Log("Purchaser buyProductByID " + id);
		if (IsInitialized && StoreController.products.WithID(id) != null)
		{
			StoreController.InitiatePurchase(id);
		}
		else
		{
			buyFailed(id);
		}
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
	{
		string id = e.purchasedProduct.definition.id;
		Debug.Log("Purchaser ProcessPurchase " + id);
		if (id == REMOVE_ADS)
		{
			if (ClassSliderRemoveAds.SliderRemoveAds != null) ClassSliderRemoveAds.SliderRemoveAds.purchaserBuySuxses(id);
		}
		else if (ClassSliderCoints.SliderCoints != null)
		{
			ClassSliderCoints.SliderCoints.purchaserBuySuxses(id);
		}
		ClassSliderRemoveAds.PurchaserBuySuxsesStatic(id);
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
	{
		Debug.Log("Purchaser OnPurchaseFailed " + product.definition.id + " " + reason);
		buyFailed(product.definition.id);
	}

	private void buyFailed(string id)
	{
		if (id == REMOVE_ADS)
		{
			if (ClassSliderRemoveAds.SliderRemoveAds != null) ClassSliderRemoveAds.SliderRemoveAds.purchaserBuyFailed();
		}
		else if (ClassSliderCoints.SliderCoints != null)
		{
			ClassSliderCoints.SliderCoints.purchaserBuyFailed();
		}
	}

	/// <summary>
	/// Asks the store to replay the products already owned ("remove_ads"); each comes back through
	/// ProcessPurchase.
	/// </summary>
	public void RestorePurchases()
	{
		if (!IsInitialized)
		{
			buyFailed(REMOVE_ADS);
			return;
		}
		StoreExtensions.GetExtension<IAppleExtensions>().RestoreTransactions(result => Debug.Log("Purchaser RestorePurchases " + result));
	}
}
