// Stand-in for the SDK's entry class com.quadatro.Quadatro and its companion: answers as the SDK does for a user who has paid for nothing, on a device whose store has no billing.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using com.quadatro.api.entity.containers;
using com.quadatro.api.entity.purchaserInfo;
using com.quadatro.api.responses;
using com.quadatro.utils;
using Java.Interop;

namespace com.quadatro
{
	/// <summary>
	/// Unlike the SDK, no server or store is reached: each request is only recorded in Requests,
	/// and each callback is invoked before the call returns.
	/// </summary>
	[JniTypeSignature ("com/quadatro/Quadatro")]
	public sealed class Quadatro
	{
		/// <summary>
		/// What Play Billing answers on a device without billing (BILLING_UNAVAILABLE).
		/// </summary>
		public const string BillingUnavailable = "Billing service unavailable on device.";

		public static readonly CompanionObject Companion = new CompanionObject ();

		// The Java static field "context".
		public static object Context;

		public static string AppKey { get; private set; }

		public static string CustomerUserId { get; private set; }

		public static object Listener { get; private set; }

		/// <summary>
		/// The paywalls set up for the app on the SDK's dashboard, which the server hands out.
		/// </summary>
		public static readonly List<DataContainer> Paywalls = new List<DataContainer> ();

		/// <summary>
		/// The user profile fields the server holds, by field name.
		/// </summary>
		public static readonly Dictionary<string, object> Profile = new Dictionary<string, object> ();

		/// <summary>
		/// What went to the SDK's server and to the store, one "name(arguments)" line a request.
		/// </summary>
		public static readonly List<string> Requests = new List<string> ();

		public static void Activate (object context, string appKey) => Companion.Activate (context, appKey);
		public static void Activate (object context, string appKey, string customerUserId) => Companion.Activate (context, appKey, customerUserId);
		public static void GetPaywalls (object quadatroCallback) => Companion.GetPaywalls (quadatroCallback);
		public static void GetPurchaserInfo (object quadatroCallback) => Companion.GetPurchaserInfo (quadatroCallback);
		public static void Identify (string customerUserId, object quadatroCallback) => Companion.Identify (customerUserId, quadatroCallback);
		public static void Logout (object quadatroCallback) => Companion.Logout (quadatroCallback);
		public static void MakePurchase (object activity, object product, string variationId, object quadatroCallback) => Companion.MakePurchase (activity, product, variationId, quadatroCallback);
		public static void MakePurchase (object activity, object product, object quadatroCallback) => Companion.MakePurchase (activity, product, quadatroCallback);
		public static void RestorePurchases (object quadatroCallback) => Companion.RestorePurchases (quadatroCallback);
		public static void SendSyncMetaInstallRequest () => Companion.SendSyncMetaInstallRequest ();
		public static void SyncPurchases () => Companion.SyncPurchases ();
		public static void SyncPurchases (object quadatroCallback) => Companion.SyncPurchases (quadatroCallback);
		public static void UpdateAttribution (object attribution, string source) => Companion.UpdateAttribution (attribution, source);
		public static void UpdateAttribution (object attribution, string source, string networkUserId) => Companion.UpdateAttribution (attribution, source, networkUserId);

		public static void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string appmetricaDeviceId, string firstName, string lastName, string gender, string birthday, IDictionary customAttributes, object quadatroCallback)
			=> Companion.UpdateProfile (customerUserId, email, phoneNumber, facebookUserId, mixpanelUserId, amplitudeUserId, amplitudeDeviceId, appsflyerId, appmetricaProfileId, appmetricaDeviceId, firstName, lastName, gender, birthday, customAttributes, quadatroCallback);
		public static void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string appmetricaDeviceId, string firstName, string lastName, string gender, string birthday, object quadatroCallback)
			=> Companion.UpdateProfile (customerUserId, email, phoneNumber, facebookUserId, mixpanelUserId, amplitudeUserId, amplitudeDeviceId, appsflyerId, appmetricaProfileId, appmetricaDeviceId, firstName, lastName, gender, birthday, quadatroCallback);
		public static void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string firstName, string lastName, string gender, string birthday, object quadatroCallback)
			=> Companion.UpdateProfile (customerUserId, email, phoneNumber, facebookUserId, mixpanelUserId, amplitudeUserId, amplitudeDeviceId, appsflyerId, appmetricaProfileId, firstName, lastName, gender, birthday, quadatroCallback);
		public static void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string firstName, string lastName, string gender, string birthday, object quadatroCallback)
			=> Companion.UpdateProfile (customerUserId, email, phoneNumber, facebookUserId, mixpanelUserId, amplitudeUserId, amplitudeDeviceId, appsflyerId, firstName, lastName, gender, birthday, quadatroCallback);

		public static void ValidatePurchase (string purchaseType, string productId, string purchaseToken, string purchaseOrderId, object product, object quadatroCallback) => Companion.ValidatePurchase (purchaseType, productId, purchaseToken, purchaseOrderId, product, quadatroCallback);
		public static void ValidatePurchase (string purchaseType, string productId, string purchaseToken, string purchaseOrderId, object quadatroCallback) => Companion.ValidatePurchase (purchaseType, productId, purchaseToken, purchaseOrderId, quadatroCallback);
		public static void ValidatePurchase (string purchaseType, string productId, string purchaseToken, object quadatroCallback) => Companion.ValidatePurchase (purchaseType, productId, purchaseToken, quadatroCallback);

		/// <summary>
		/// One listener hears of each change of the purchaser info; null removes it.
		/// </summary>
		public static void SetOnPurchaserInfoUpdatedListener (object listener)
		{
			Listener = listener;
		}

		[JniTypeSignature ("com/quadatro/Quadatro$Companion")]
		public sealed class CompanionObject
		{
			public object GetContext () => Context;

			public void SetContext (object context) => Context = context;

			public void Activate (object context, string appKey) => Activate (context, appKey, null);

			public void Activate (object context, string appKey, string customerUserId)
			{
				Context = context;
				AppKey = appKey;
				CustomerUserId = customerUserId;
				Send ("activate", appKey, customerUserId);
			}

			/// <summary>
			/// Answers the paywalls, every product in them, the purchases the user owns (none) and no error.
			/// </summary>
			public void GetPaywalls (object quadatroCallback)
			{
				// The paywalls come from the in-memory Paywalls list, not from a server fetch.
				Send ("getPaywalls");
				var containers = Paywalls.Cast<object> ().ToList ();
				var products = Paywalls.SelectMany (p => p.Products).ToList ();
				Answer (quadatroCallback, containers, products, new List<object> (), null);
			}

			public void GetPurchaseContainers (object context, object quadatroCallback) => GetPaywalls (quadatroCallback);

			/// <summary>
			/// Answers the server's purchaser info, the model made from it, and no error.
			/// </summary>
			public void GetPurchaserInfo (object quadatroCallback)
			{
				Send ("getPurchaserInfo", CustomerUserId);
				var res = PurchaserInfo ();
				Answer (quadatroCallback, res, ConvertUtilsKt.GeneratePurchaserInfoModel (res), null);
			}

			public void Identify (string customerUserId, object quadatroCallback)
			{
				Send ("identify", customerUserId);
				CustomerUserId = customerUserId;
				Answer (quadatroCallback, (object) null);
				Updated ();
			}

			public void Logout (object quadatroCallback)
			{
				Send ("logout", CustomerUserId);
				CustomerUserId = null;
				Answer (quadatroCallback, (object) null);
				Updated ();
			}

			public void MakePurchase (object activity, object product, string variationId, object quadatroCallback)
			{
				// No billing flow is ever launched; every purchase fails with BillingUnavailable,
				// whatever the product or variation.
				Send ("makePurchase", product, variationId);
				Answer (quadatroCallback, null, null, BillingUnavailable);
			}

			public void MakePurchase (object activity, object product, object quadatroCallback) => MakePurchase (activity, product, null, quadatroCallback);

			/// <summary>
			/// The store has no purchases to give back: an empty restore answer and no error.
			/// </summary>
			public void RestorePurchases (object quadatroCallback)
			{
				Send ("restorePurchases");
				Answer (quadatroCallback, new RestoreReceiptResponse (new List<object> ()), null);
			}

			public void RestorePurchases (object activity, object quadatroCallback) => RestorePurchases (quadatroCallback);

			public void SendSyncMetaInstallRequest ()
			{
				// The device name and OS version are only recorded in Requests; no install data
				// goes anywhere.
				Send ("sendSyncMetaInstallRequest", AndroidUtilsKt.GetDeviceName (), AndroidUtilsKt.GetDeviceOsVersion ());
			}

			public void SendSyncMetaInstallRequest (object applicationContext) => SendSyncMetaInstallRequest ();

			public void SyncPurchases () => SyncPurchases (null);

			/// <summary>
			/// The store has no purchases to sync: no error.
			/// </summary>
			public void SyncPurchases (object quadatroCallback)
			{
				Send ("syncPurchases");
				Answer (quadatroCallback, (object) null);
			}

			public void UpdateAttribution (object attribution, string source) => UpdateAttribution (attribution, source, null);

			public void UpdateAttribution (object attribution, string source, string networkUserId)
			{
				Send ("updateAttribution", attribution, source, networkUserId);
			}

			/// <summary>
			/// Keeps each field given (a null leaves the field as it was) and answers no error.
			/// </summary>
			public void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string appmetricaDeviceId, string firstName, string lastName, string gender, string birthday, IDictionary customAttributes, object quadatroCallback)
			{
				var fields = new Dictionary<string, object> {
					{ "customerUserId", customerUserId }, { "email", email }, { "phoneNumber", phoneNumber },
					{ "facebookUserId", facebookUserId }, { "mixpanelUserId", mixpanelUserId }, { "amplitudeUserId", amplitudeUserId },
					{ "amplitudeDeviceId", amplitudeDeviceId }, { "appsflyerId", appsflyerId }, { "appmetricaProfileId", appmetricaProfileId },
					{ "appmetricaDeviceId", appmetricaDeviceId }, { "firstName", firstName }, { "lastName", lastName },
					{ "gender", gender }, { "birthday", birthday }, { "customAttributes", customAttributes },
				};
				Send ("updateProfile", fields.Values.ToArray ());
				foreach (var field in fields.Where (f => f.Value != null))
					Profile [field.Key] = field.Value;
				Answer (quadatroCallback, (object) null);
			}

			public void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string appmetricaDeviceId, string firstName, string lastName, string gender, string birthday, object quadatroCallback)
				=> UpdateProfile (customerUserId, email, phoneNumber, facebookUserId, mixpanelUserId, amplitudeUserId, amplitudeDeviceId, appsflyerId, appmetricaProfileId, appmetricaDeviceId, firstName, lastName, gender, birthday, null, quadatroCallback);

			public void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string firstName, string lastName, string gender, string birthday, object quadatroCallback)
				=> UpdateProfile (customerUserId, email, phoneNumber, facebookUserId, mixpanelUserId, amplitudeUserId, amplitudeDeviceId, appsflyerId, appmetricaProfileId, null, firstName, lastName, gender, birthday, null, quadatroCallback);

			public void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string firstName, string lastName, string gender, string birthday, object quadatroCallback)
				=> UpdateProfile (customerUserId, email, phoneNumber, facebookUserId, mixpanelUserId, amplitudeUserId, amplitudeDeviceId, appsflyerId, null, null, firstName, lastName, gender, birthday, null, quadatroCallback);

			/// <summary>
			/// A purchase token can only be checked against the store, which has no billing here.
			/// </summary>
			public void ValidatePurchase (string purchaseType, string productId, string purchaseToken, string purchaseOrderId, object product, object quadatroCallback)
			{
				Send ("validatePurchase", purchaseType, productId, purchaseToken, purchaseOrderId, product);
				Answer (quadatroCallback, null, BillingUnavailable);
			}

			public void ValidatePurchase (string purchaseType, string productId, string purchaseToken, string purchaseOrderId, object quadatroCallback)
				=> ValidatePurchase (purchaseType, productId, purchaseToken, purchaseOrderId, null, quadatroCallback);

			public void ValidatePurchase (string purchaseType, string productId, string purchaseToken, object quadatroCallback)
				=> ValidatePurchase (purchaseType, productId, purchaseToken, null, null, quadatroCallback);
		}

		/// <summary>
		/// The current user's purchaser info: nothing bought, so no permission is active.
		/// </summary>
		static AttributePurchaserInfoRes PurchaserInfo ()
		{
			return new AttributePurchaserInfoRes (CustomerUserId, new List<object> ());
		}

		static void Updated ()
		{
			if (Listener != null)
				JavaVM.Call (Listener, "didReceiveUpdatedPurchaserInfo", "(Lcom/quadatro/api/entity/purchaserInfo/model/PurchaserInfoModel;)V",
						ConvertUtilsKt.GeneratePurchaserInfoModel (PurchaserInfo ()));
		}

		/// <summary>
		/// Nothing leaves the process: for example, Send ("identify", "u1") appends identify(u1) to
		/// Requests, and a null argument is written as null.
		/// </summary>
		static void Send (string request, params object [] args)
		{
			lock (Requests)
				Requests.Add (request + "(" + string.Join (", ", args.Select (JavaVM.ToJavaString)) + ")");
		}

		/// <summary>
		/// Calls a Kotlin FunctionN callback with the answer.
		/// </summary>
		static void Answer (object callback, params object [] args)
		{
			if (callback == null)
				return;
			var signature = "(" + string.Concat (Enumerable.Repeat ("Ljava/lang/Object;", args.Length)) + ")Ljava/lang/Object;";
			JavaVM.Call (callback, "invoke", signature, args);
		}
	}
}
