// Stand-in for the Prime31 Google Play in-app billing plugin: GoogleIAB (init, queryInventory
// answered from the store's listing in store.json, purchaseProduct, consumeProduct),
// GooglePurchase, GoogleSkuInfo and GoogleIABManager, whose events carry each answer on a later
// frame. Nothing is paid here: a purchase answers a payment error (not a cancel) unless a test
// sets GoogleIAB.testPaymentAccepted.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

namespace Prime31
{
	/// <summary>A product as the store lists it.</summary>
	public class GoogleSkuInfo
	{
		public string productId;
		public string price;
		public string title;
		public string description;
		public string currencySymbol;
		public string currencyCode;
	}

	public class GooglePurchase
	{
		public enum GooglePurchaseState { Purchased, Canceled, Refunded }

		public string productId;
		public string originalJson;
		public string signature;
		public GooglePurchaseState purchaseState;

		/// <summary>Reads the purchase from the store's JSON, keeping the JSON and its signature.</summary>
		public GooglePurchase(string originalJson, string signature)
		{
			Dictionary<string, object> data = originalJson.dictionaryFromJson();
			productId = (string)data["productId"];
			purchaseState = (GooglePurchaseState)(long)data["purchaseState"];
			this.originalJson = originalJson;
			this.signature = signature;
		}
	}

	public static class GoogleIAB
	{
		public const int BILLING_RESPONSE_RESULT_USER_CANCELED = 1;
		public const int BILLING_RESPONSE_RESULT_ERROR = 6;

		static bool s_connected;
		static int s_orders;
		static readonly Dictionary<string, GooglePurchase> s_owned = new Dictionary<string, GooglePurchase>();
		static readonly List<GoogleSkuInfo> s_listing = JsonSerializer.Deserialize<List<GoogleSkuInfo>>(
			File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Prime31", "store.json")), new JsonSerializerOptions { IncludeFields = true });

		/// <summary>Set only by a test's own call: the purchases that follow are paid.</summary>
		public static bool testPaymentAccepted { get; set; }

		/// <summary>Connects to the store; the other calls fail until it has.</summary>
		public static void init(string publicKey)
		{
			s_connected = true;
			Debug.Log("Google Play Billing: connected");
		}

		/// <summary>Answers the listed products of those ids and every purchase owned and not consumed.</summary>
		public static void queryInventory(string[] skus)
		{
			string error = !s_connected ? "billing not initialised" : skus == null ? "no product ids" : null;
			if (error != null) { Answer(() => GoogleIABManager.Raise("queryInventoryFailedEvent", error)); return; }
			Debug.Log("Google Play Billing: querying " + string.Join(", ", skus));
			List<GoogleSkuInfo> products = s_listing.Where(p => skus.Contains(p.productId)).ToList();
			List<GooglePurchase> owned = s_owned.Values.ToList();
			Answer(() => GoogleIABManager.Raise("queryInventorySucceededEvent", owned, products));
		}

		public static void purchaseProduct(string sku, string developerPayload)
		{
			string error = !s_connected ? "billing not initialised"
				: !s_listing.Exists(p => p.productId == sku) ? "item unavailable: " + sku
				: s_owned.ContainsKey(sku) ? "item already owned: " + sku
				: !testPaymentAccepted ? "payment declined: " + sku + " was not paid" : null;
			if (error != null)
			{
				Debug.Log("Google Play Billing: purchase failed, " + error);
				Answer(() => GoogleIABManager.Raise("purchaseFailedEvent", error, BILLING_RESPONSE_RESULT_ERROR));
				return;
			}
			string json = JsonSerializer.Serialize(new Dictionary<string, object>
			{
				{ "orderId", "GPA.local-" + ++s_orders },
				{ "productId", sku },
				{ "purchaseTime", DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() },
				{ "purchaseState", (int)GooglePurchase.GooglePurchaseState.Purchased },
				{ "developerPayload", developerPayload },
			});
			// No store key signs here: a digest of the purchase stands in for the store's signature.
			var purchase = new GooglePurchase(json, Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(json))));
			s_owned[sku] = purchase;
			Debug.Log("Google Play Billing: purchased " + sku);
			Answer(() => GoogleIABManager.Raise("purchaseSucceededEvent", purchase));
		}

		/// <summary>Uses up the purchase of that id, so the product can be bought again.</summary>
		public static void consumeProduct(string sku)
		{
			if (!s_connected) { Answer(() => GoogleIABManager.Raise("consumePurchaseFailedEvent", "billing not initialised")); return; }
			s_owned.Remove(sku);
			Debug.Log("Google Play Billing: consumed " + sku);
			Answer(() => GoogleIABManager.Raise("consumePurchaseSucceededEvent", sku));
		}

		static void Answer(Action answer) { GoogleIABManager.Answer(answer); }
	}

	/// <summary>The plugin's answers, raised on the frame after each call.</summary>
	public class GoogleIABManager : PluginManager<GoogleIABManager>
	{
#pragma warning disable CS0067 // raised by name, through PluginManager.Raise
		public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static event Action<string> queryInventoryFailedEvent;
		public static event Action<GooglePurchase> purchaseSucceededEvent;
		/// <summary>The error and the store's response code.</summary>
		public static event Action<string, int> purchaseFailedEvent;
		/// <summary>The id of the product consumed.</summary>
		public static event Action<string> consumePurchaseSucceededEvent;
		public static event Action<string> consumePurchaseFailedEvent;
	}
}
