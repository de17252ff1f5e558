using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// As an IStoreListener, this receives Unity IAP callbacks for store initialization, purchases and
/// purchase failures.
/// </summary>
public class IapServices : MonoBehaviour, IStoreListener
{
	public static IapServices me { get { return _me; } }

	private void Awake()
	{
		IapServices._me = this;
	}

	private void Start()
	{
		this.Init();
	}

	/// <summary>
	/// Asks the store for the products; the store answers with OnInitialized or OnInitializeFailed.
	/// </summary>
	private void Init()
	{
		if (this.IsInitialized())
		{
			return;
		}
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(G.NO_ADS, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		this.m_store_controller = controller;
		this.m_store_extension_provider = extensions;
		this.m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
	}

	/// <summary>
	/// The store hands each owned product to ProcessPurchase again, which runs callBackSuccess as a purchase would.
	/// </summary>
	public void RestorePurchases(Action callBackSuccess)
	{
		if (!this.IsInitialized())
		{
			return;
		}
		this.callBackSuccess = callBackSuccess;
		this.m_AppleExtensions.RestoreTransactions(delegate(bool result)
		{
			Debug.Log("RestorePurchases: " + result);
		});
	}

	public bool IsInitialized()
	{
		return this.m_store_controller != null && this.m_store_extension_provider != null;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed: " + error);
	}

	/// <summary>
	/// Unity IAP calls this for each purchase; Pending keeps the transaction open until
	/// ConfirmPendingPurchase, Complete finishes it.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		this.callBackSuccess?.Invoke();
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason p)
	{
		this.callBackFailed?.Invoke();
	}

	/// <summary>
	/// Buys a product: the store answers with ProcessPurchase (success) or OnPurchaseFailed.
	/// </summary>
	public void BuyIAP(string product_id, Action callBackSuccess, Action callBackFailed)
	{
		this.callBackSuccess = callBackSuccess;
		this.callBackFailed = callBackFailed;
		if (!this.IsInitialized())
		{
			callBackFailed?.Invoke();
			return;
		}
		this.m_store_controller.InitiatePurchase(product_id);
	}

	private IStoreController m_store_controller;

	private IExtensionProvider m_store_extension_provider;

	private IAppleExtensions m_AppleExtensions;

	private Action callBackSuccess;

	private Action callBackFailed;

	private static IapServices _me;
}
