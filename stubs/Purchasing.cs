// Plain stand-in for Unity IAP (UnityEngine.Purchasing): the store initialises with the products the
// game asks for and no prices (empty price strings); every purchase answers unpaid (OnPurchaseFailed).
// Only a test's own call (UnityPurchasing.PayNextPurchase) makes the next purchase pay; a restore
// replays the non-consumables paid that way.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable }

	public enum InitializationFailureReason { PurchasingUnavailable }

	public enum PurchaseFailureReason { UserCancelled }

	public enum PurchaseProcessingResult { Complete }

	public class ProductDefinition
	{
		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }

		public string id { get; }

		public ProductType type { get; }
	}

	public class ProductMetadata
	{
		public string localizedPriceString { get; internal set; } = string.Empty;
	}

	public class Product
	{
		internal Product(ProductDefinition definition) { this.definition = definition; }

		public ProductDefinition definition { get; }

		public ProductMetadata metadata { get; } = new ProductMetadata();

		public string receipt { get; internal set; }
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();

		public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }

		public Product purchasedProduct { get; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);

		void OnInitializeFailed(InitializationFailureReason error);

		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }

		void InitiatePurchase(string productId);
	}

	public interface IStoreExtension { }

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			definitions.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		private static bool payNext;
		private static readonly HashSet<string> owned = new HashSet<string>();

		/// <summary>Test control: the next purchase pays.</summary>
		public static void PayNextPurchase() { payNext = true; }

		internal static void Reset() { payNext = false; owned.Clear(); }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener);
			foreach (ProductDefinition d in builder.definitions) store.products.all.Add(new Product(d));
			// The listener is told synchronously, before Initialize returns. Unity IAP initialises
			// asynchronously and calls back later.
			listener.OnInitialized(store, store);
		}

		private class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			private readonly IStoreListener listener;

			public Store(IStoreListener listener) { this.listener = listener; }

			public ProductCollection products { get; } = new ProductCollection();

			public T GetExtension<T>() where T : IStoreExtension { return (T)(object)this; }

			public void InitiatePurchase(string productId)
			{
				Product p = products.WithID(productId);
				if (p == null || !payNext)
				{
					Debug.Log("Store: purchase of " + productId + " not paid");
					// The reason is UserCancelled even for an id that was never added. Unity IAP
					// reports such a purchase as ProductUnavailable.
					listener.OnPurchaseFailed(p ?? new Product(new ProductDefinition(productId, ProductType.Consumable)), PurchaseFailureReason.UserCancelled);
					return;
				}
				payNext = false;
				if (p.definition.type == ProductType.NonConsumable) owned.Add(productId);
				// The receipt is a plain made-up string, unlike Unity IAP, whose receipt is a JSON
				// document.
				p.receipt = "receipt:" + productId;
				listener.ProcessPurchase(new PurchaseEventArgs(p));
			}

			public void RestoreTransactions(Action<bool> callback)
			{
				foreach (Product p in products.all)
				{
					if (owned.Contains(p.definition.id)) listener.ProcessPurchase(new PurchaseEventArgs(p));
				}
				if (callback != null) callback(true);
			}
		}
	}
}
