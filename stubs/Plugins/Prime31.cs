// Stand-in for the Prime31 Google in-app billing plug-in (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo, Utils): nothing is paid, so a purchase fails unless a test allows the next one.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class GoogleIAB
	{
		static bool nextPurchaseSucceeds;
		static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

		// For tests only: the next purchaseProduct succeeds.
		public static void SucceedNextPurchase()
		{
			nextPurchaseSucceeds = true;
		}

		/// <summary>
		/// Always reports billing as supported, at once, whatever the key.
		/// </summary>
		public static void init(string publicKey)
		{
			GoogleIABManager.billingSupportedEvent?.Invoke();
		}

		// The store holds no purchases and prices no products.
		public static void queryInventory(string[] skus)
		{
			GoogleIABManager.queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
		}

		public static void purchaseProduct(string sku)
		{
			purchaseProduct(sku, "");
		}

		/// <summary>
		/// Events fire before this call returns, unlike the real plug-in, whose results arrive
		/// later from the store, so handlers must be subscribed beforehand.
		/// </summary>
		public static void purchaseProduct(string sku, string developerPayload)
		{
			if (!nextPurchaseSucceeds)
			{
				GoogleIABManager.purchaseFailedEvent?.Invoke("Purchase not paid: " + sku, 1);
				return;
			}
			nextPurchaseSucceeds = false;
			GooglePurchase purchase = new GooglePurchase();
			purchase.productId = sku;
			purchase.developerPayload = developerPayload;
			purchase.originalJson = "{\"productId\":\"" + sku + "\"}";
			purchase.signature = "";
			owned.Add(purchase);
			GoogleIABManager.purchaseSucceededEvent?.Invoke(purchase);
		}

		public static void consumeProduct(string sku)
		{
			GooglePurchase purchase = owned.Find(p => p.productId == sku);
			if (purchase == null)
			{
				GoogleIABManager.consumePurchaseFailedEvent?.Invoke("Product not owned: " + sku);
				return;
			}
			owned.Remove(purchase);
			GoogleIABManager.consumePurchaseSucceededEvent?.Invoke(purchase);
		}
	}

	public static class GoogleIABManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<string, string> purchaseCompleteAwaitingVerificationEvent;
		public static Action<GooglePurchase> purchaseSucceededEvent;
		public static Action<string, int> purchaseFailedEvent;
		public static Action<GooglePurchase> consumePurchaseSucceededEvent;
		public static Action<string> consumePurchaseFailedEvent;
	}

	public class GooglePurchase
	{
		public string productId;
		public string developerPayload;
		public string originalJson;
		public string signature;

		public override string ToString()
		{
			return string.Format("<GooglePurchase> productId: {0}, developerPayload: {1}", productId, developerPayload);
		}
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public string price;
	}

	public static class Utils
	{
		// Logs the object, or each element of a list.
		public static void logObject(object obj)
		{
			IEnumerable list = obj as IEnumerable;
			if (list == null || obj is string)
			{
				Debug.Log(obj);
				return;
			}
			foreach (object item in list)
			{
				Debug.Log(item);
			}
		}
	}
}
