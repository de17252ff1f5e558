using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// As an IStoreListener, this receives Unity IAP callbacks for store initialization, purchases and
/// purchase failures.
/// </summary>
public class IapServices : MonoBehaviour, IStoreListener
{
	public static IapServices me { get; }

	private void Awake()
	{
	}

	private void Start()
	{
	}

	private void Init()
	{
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
	}

	public void RestorePurchases()
	{
	}

	public bool IsInitialized()
	{
		return default(bool);
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
	}

	/// <summary>
	/// Unity IAP calls this for each purchase; Pending keeps the transaction open until
	/// ConfirmPendingPurchase, Complete finishes it.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		return default(PurchaseProcessingResult);
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason p)
	{
	}

	public void BuyIAP(string product_id, Action callBackSuccess, Action callBackFailed)
	{
	}

	private IStoreController m_store_controller;

	private IExtensionProvider m_store_extension_provider;

	private IAppleExtensions m_AppleExtensions;

	private Action callBackSuccess;

	private Action callBackFailed;

	private static IapServices _me;
}
