// Stand-in for Unity IAP (UnityEngine.Purchasing, 4.5 shape): a store that answers unpaid - nothing owned, every purchase fails.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { NonConsumable }

	public enum InitializationFailureReason { }

	public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }

	public enum PurchaseProcessingResult { Complete }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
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

	public class Product
	{
		internal Product(string id) { this.id = id; }
		internal readonly string id;
		internal bool hasReceipt;
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs() { }
	}

	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		private static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
		public static StandardPurchasingModule Instance() { return instance; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<string> products = new List<string>();
		/// <summary>
		/// The modules are ignored and every call gives a new empty builder, whereas Unity IAP
		/// configures the builder with the modules passed in.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type) { products.Add(id); return this; }
	}

	public static class UnityPurchasing
	{
		/// <summary>Test-only switch: while true, a purchase is paid (ProcessPurchase); otherwise it fails (PaymentDeclined). Cleared when the host resets.</summary>
		public static bool purchaseSucceedsForTest;

		/// <summary>Test-only: the ids the player's store account owns from before this install; a restore hands them back. Cleared when the host resets.</summary>
		public static readonly List<string> ownedForTest = new List<string>();

		static UnityPurchasing() { EngineHost.OnReset += () => { purchaseSucceedsForTest = false; ownedForTest.Clear(); }; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, builder.products);
			// Initialization succeeds at once, inside this call, whereas Unity IAP reports
			// OnInitialized later, after the store has answered.
			listener.OnInitialized(store, store);
		}

		/// <summary>Its products are all non-consumable: a paid one is owned (hasReceipt) and restored.</summary>
		private class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			private readonly IStoreListener listener;
			private readonly List<Product> products;

			public Store(IStoreListener listener, List<string> ids)
			{
				this.listener = listener;
				products = ids.ConvertAll(id => new Product(id));
			}

			public void InitiatePurchase(string productId)
			{
				Product product = products.Find(p => p.id == productId);
				if (product == null || !purchaseSucceedsForTest)
				{
					Debug.Log("[IAP] purchase failed: " + product?.id);
					listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined);
					return;
				}
				product.hasReceipt = true;
				Debug.Log("[IAP] purchased (test): " + product.id);
				// The event arguments carry no product, unlike Unity IAP, where they name the
				// purchased one.
				listener.ProcessPurchase(new PurchaseEventArgs());
			}

			public T GetExtension<T>() where T : IStoreExtension { return this is T t ? t : default(T); }

			public void RestoreTransactions(Action<bool> callback)
			{
				foreach (Product p in products.FindAll(p => p.hasReceipt || ownedForTest.Contains(p.id)))
				{
					listener.ProcessPurchase(new PurchaseEventArgs());
				}
				callback?.Invoke(true);
			}
		}
	}
}
