using UnityEngine;

/// <summary>
/// The store.
/// </summary>
public class Purchaser
{
	public static bool IsInitialized = false;
	public static bool IsInitializedFailed = false;

	public static Purchaser ObjectPurchaser = new Purchaser();

	public string getCostProductById(string id)
	{
		return string.Empty;
	}

	public void buyProductByID(string id)
	{
	}

	public void RestorePurchases()
	{
	}
}
