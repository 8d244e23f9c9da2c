// Stand-in for Unity IAP (UnityEngine.Purchasing), one machine, no real store: like the editor's fake store it
// initialises on a later frame and lists the products given to the ConfigurationBuilder. Every purchase is answered
// unpaid (OnPurchaseFailed, UserCancelled) unless a test's own call StoreHost.MarkNextPurchasePaid() marks the next
// one paid; then ProcessPurchase gets the product with a receipt string.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Only Consumable exists here; Unity IAP also has NonConsumable and Subscription.
	/// </summary>
	public enum ProductType { Consumable }

	public enum PurchaseProcessingResult { Complete }

	public enum PurchaseFailureReason { ExistingPurchasePending, ProductUnavailable, UserCancelled }

	public enum InitializationFailureReason { NoProductsAvailable }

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
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		// The store this stand-in plays (the editor's fake store has this name).
		internal const string StoreName = "fake";
		static StandardPurchasingModule instance;

		public static StandardPurchasingModule Instance()
		{
			if (instance == null)
				instance = new StandardPurchasingModule();
			return instance;
		}
	}

	public static class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	// Store-specific product IDs: product ID per store name.
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores)
				byStore[store] = id;
		}

		internal string IdFor(string store, string fallback)
		{
			string id;
			return byStore.TryGetValue(store, out id) ? id : fallback;
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return byStore.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class ProductDefinition
	{
		public readonly string id;
		public readonly string storeSpecificId;

		public ProductDefinition(string id, string storeSpecificId)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
		}
	}

	public class ProductMetadata
	{
		public readonly string localizedPriceString;

		public ProductMetadata(string priceString)
		{
			localizedPriceString = priceString;
		}
	}

	public class Product
	{
		public ProductDefinition definition { get; private set; }
		public ProductMetadata metadata { get; private set; }
		public bool availableToPurchase { get; internal set; }
		public string receipt { get; internal set; }
		public string transactionID { get; internal set; }

		internal Product(ProductDefinition definition, ProductMetadata metadata)
		{
			this.definition = definition;
			this.metadata = metadata;
		}
	}

	public class ProductCollection
	{
		readonly Product[] products;

		internal ProductCollection(Product[] products) { this.products = products; }

		public Product[] all { get { return products; } }

		public Product WithID(string id)
		{
			foreach (Product p in products)
				if (p.definition.id == id)
					return p;
			foreach (Product p in products)
				if (p.definition.storeSpecificId == id)
					return p;
			return null;
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; private set; }

		internal PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		ConfigurationBuilder() { }

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			// The modules are not read, unlike Unity IAP, where the module decides which store the
			// builder configures; here the store is always the one named by StoreName.
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			return AddProduct(id, type, null);
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			string storeId = storeIDs == null ? id : storeIDs.IdFor(StandardPurchasingModule.StoreName, id);
			products.RemoveAll(p => p.id == id);
			products.Add(new ProductDefinition(id, storeId));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var definitions = builder.products.ToArray();
			Host.Later(() => {
				if (definitions.Length == 0) {
					listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
					return;
				}
				var products = new Product[definitions.Length];
				for (int i = 0; i < definitions.Length; i++) {
					// The store answers no real prices: the price as the editor's fake store gives it.
					products[i] = new Product(definitions[i], new ProductMetadata("$0.01"));
					products[i].availableToPurchase = true;
				}
				var store = new StandStore(listener, new ProductCollection(products));
				listener.OnInitialized(store, store);
			});
		}
	}

	// The store of one initialisation: controller and extension provider at once.
	class StandStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		readonly IStoreListener listener;
		readonly ProductCollection productCollection;
		Product inProgress;

		public StandStore(IStoreListener listener, ProductCollection products)
		{
			this.listener = listener;
			productCollection = products;
		}

		public ProductCollection products { get { return productCollection; } }

		public void InitiatePurchase(Product product)
		{
			if (product == null || !product.availableToPurchase) {
				Host.Later(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.ProductUnavailable));
				return;
			}
			if (inProgress != null) {
				Host.Later(() => listener.OnPurchaseFailed(product, PurchaseFailureReason.ExistingPurchasePending));
				return;
			}
			inProgress = product;
			UnityEngine.Debug.Log("[Unity IAP] purchase of " + product.definition.id + " started");
			Host.Later(() => {
				inProgress = null;
				if (!StoreHost.TakePaid()) {
					UnityEngine.Debug.Log("[Unity IAP] purchase of " + product.definition.id + " not paid");
					listener.OnPurchaseFailed(product, PurchaseFailureReason.UserCancelled);
					return;
				}
				product.transactionID = Guid.NewGuid().ToString("N");
				product.receipt = "{\"Store\":\"" + StandardPurchasingModule.StoreName + "\",\"TransactionID\":\"" + product.transactionID
					+ "\",\"Payload\":\"unsigned stand-in receipt for " + product.definition.storeSpecificId + "\"}";
				UnityEngine.Debug.Log("[Unity IAP] purchase of " + product.definition.id + " paid");
				// The returned result is not read; Unity IAP also has Pending, which keeps the
				// transaction open until it is confirmed, while here only Complete exists.
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			});
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			if (this is T)
				return (T)(object)this;
			return default(T);
		}

		// Only non-consumables are restored, and this store has recorded none: nothing is replayed.
		public void RestoreTransactions(Action<bool> callback)
		{
			Host.Later(() => callback(true));
		}
	}

	// Test-only host of the store stand-in.
	public static class StoreHost
	{
		static bool nextPaid;

		// The next purchase answered by the store is paid (once).
		public static void MarkNextPurchasePaid() { nextPaid = true; }

		// Forget a paid mark that no purchase has used.
		public static void Reset() { nextPaid = false; }

		internal static bool TakePaid()
		{
			bool paid = nextPaid;
			nextPaid = false;
			return paid;
		}
	}
}
