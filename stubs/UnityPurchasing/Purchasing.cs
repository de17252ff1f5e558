// Stand-in for Unity IAP (UnityEngine.Purchasing, 4.5 shape): a store that answers unpaid - nothing owned, every purchase fails.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }

	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }

	public enum PurchaseProcessingResult { Complete, Pending }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
		void InitiatePurchase(string productId);
		void ConfirmPendingPurchase(Product product);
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

	public class ProductDefinition
	{
		public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
		public string id { get; }
		public ProductType type { get; }
	}

	public class Product
	{
		internal Product(ProductDefinition definition) { this.definition = definition; }
		public ProductDefinition definition { get; }
		public bool availableToPurchase => true;
		public bool hasReceipt { get; internal set; }
		public string receipt => hasReceipt ? "{\"Store\":\"stand-in\",\"Payload\":\"test\"}" : null;
		public string transactionID { get; internal set; }
	}

	public class ProductCollection
	{
		internal ProductCollection(IEnumerable<Product> products) { all = products.ToArray(); }
		public Product[] all { get; }
		public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
		public Product purchasedProduct { get; }
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(new ProductDefinition(id, type)); return this; }
	}

	public static class UnityPurchasing
	{
		/// <summary>Test-only switch: while true, a purchase is paid (ProcessPurchase); otherwise it fails (PaymentDeclined). Cleared when the host resets.</summary>
		public static bool purchaseSucceedsForTest;

		static UnityPurchasing() { EngineHost.OnReset += () => purchaseSucceedsForTest = false; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, builder.products);
			listener.OnInitialized(store, store);
		}

		private class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			private readonly IStoreListener listener;

			public Store(IStoreListener listener, IEnumerable<ProductDefinition> definitions)
			{
				this.listener = listener;
				products = new ProductCollection(definitions.Select(d => new Product(d)));
			}

			public ProductCollection products { get; }

			public void InitiatePurchase(string productId) { InitiatePurchase(products.WithID(productId)); }

			public void InitiatePurchase(Product product)
			{
				if (product == null || !purchaseSucceedsForTest)
				{
					Debug.Log("[IAP] purchase failed: " + product?.definition.id);
					listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined);
					return;
				}
				product.hasReceipt = product.definition.type != ProductType.Consumable;
				product.transactionID = Guid.NewGuid().ToString();
				Debug.Log("[IAP] purchased (test): " + product.definition.id);
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}

			public void ConfirmPendingPurchase(Product product) { }

			public T GetExtension<T>() where T : IStoreExtension { return this is T t ? t : default(T); }

			public void RestoreTransactions(Action<bool> callback)
			{
				foreach (Product p in products.all.Where(p => p.hasReceipt))
				{
					listener.ProcessPurchase(new PurchaseEventArgs(p));
				}
				callback?.Invoke(true);
			}
		}
	}
}
