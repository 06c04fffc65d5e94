/*
 * Tests the Quadatro binding through both its static members and its Companion object. Each call
 * is checked against the process-wide state of the SDK it wraps, reached through the Sdk alias:
 * app key, customer user id, listener, paywalls, profile, the request log and the Kinesis record
 * list. The constructor re-activates with "app-key" and "user-1" before every test, so a call that
 * changes the user leaves nothing for the next test. Callbacks are caught by Answer, which keeps
 * the arguments of whichever Kotlin function arity the SDK invokes. Results are mostly compared by
 * their ToString text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Runtime;
using Com.Quadatro;
using Com.Quadatro.Api.Aws;
using Com.Quadatro.Api.Entity.Containers;
using Com.Quadatro.Api.Entity.PurchaserInfo;
using Com.Quadatro.Api.Entity.PurchaserInfo.Model;
using Com.Quadatro.Api.Responses;
using Com.Quadatro.Utils;
using Kotlin.Jvm.Functions;
using Xunit;
using Sdk = com.quadatro.Quadatro;

// The stand-in SDK keeps one process-wide state, as the Java SDK does.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace ComQuadatro.Tests
{
	public class QuadatroTests
	{
		/// <summary>
		/// Error text expected as the last argument of the purchase and validation callbacks.
		/// </summary>
		const string Unavailable = "Billing service unavailable on device.";

		/// <summary>
		/// xUnit builds a new instance of the class for each test, so every test gets its own
		/// activity.
		/// </summary>
		readonly Android.App.Activity activity = new Android.App.Activity ();

		public QuadatroTests ()
		{
			// Runs before every test; without it a test would see the key or user left by
			// Activate, Identify or Logout in an earlier one.
			Quadatro.Activate (activity, "app-key", "user-1");
		}

		/// <summary>
		/// Newest entry of the SDK's request log. It is written as the method name with its
		/// arguments in call order, and "null" for each one not given; Last throws if nothing was
		/// logged.
		/// </summary>
		static string LastRequest => Sdk.Requests.Last ();

		[Fact]
		public void Activate_KeepsKeyUserAndContext ()
		{
			var other = new Android.App.Activity ();
			// The two-argument overload sets no user, so the "user-1" from the constructor becomes
			// null.
			Quadatro.Activate (other, "key-2");
			Assert.Equal (("key-2", null), (Sdk.AppKey, Sdk.CustomerUserId));
			Assert.Same (other, Quadatro.Context);

			Quadatro.Companion.Activate (activity, "key-3", "user-3");
			Assert.Equal (("key-3", "user-3"), (Sdk.AppKey, Sdk.CustomerUserId));
			Assert.Same (activity, Quadatro.Companion.Context);
			// Static and Companion members share one context, so a value set through either shows
			// through the other.
			Quadatro.Companion.Context = other;
			Assert.Same (other, Quadatro.Context);
		}

		[Fact]
		public void IdentifyAndLogout_ChangeTheUser ()
		{
			var identified = new Answer ();
			Quadatro.Identify ("user-2", identified);
			// Success is a one-argument call with null, meaning no error.
			Assert.Equal (new object [] { null }, identified.Args);
			Assert.Equal ("user-2", Sdk.CustomerUserId);

			var loggedOut = new Answer ();
			Quadatro.Companion.Logout (loggedOut);
			Assert.Equal (new object [] { null }, loggedOut.Args);
			Assert.Null (Sdk.CustomerUserId);
		}

		[Fact]
		public void ListenerAndEvent_GetTheUpdatedPurchaserInfo ()
		{
			var listener = new Listener ();
			Quadatro.SetOnPurchaserInfoUpdatedListener (listener);
			// The listener fires even when Identify gets no callback.
			Quadatro.Identify ("user-2", null);
			Assert.Equal ("PurchaserInfoModel(customerUserId=user-2, permissions={})", listener.Last.ToString ());

			var quadatro = new Quadatro ();
			var updates = new List<(object, PurchaserInfoModel)> ();
			EventHandler<PurchaserInfoUpdatedEventArgs> handler = (sender, e) => updates.Add ((sender, e.PurchaserInfo));
			// Subscribing the event fills the same listener slot that
			// SetOnPurchaserInfoUpdatedListener uses, as removing it below leaves that slot null;
			// updates then arrive with this instance as sender.
			quadatro.PurchaserInfoUpdated += handler;
			Quadatro.Logout (null);
			Assert.Same (quadatro, Assert.Single (updates).Item1);
			Assert.Equal ("PurchaserInfoModel(customerUserId=null, permissions={})", updates [0].Item2.ToString ());

			quadatro.PurchaserInfoUpdated -= handler;
			// Removing the handler clears the slot rather than giving back the earlier Listener.
			Assert.Null (Sdk.Listener);
		}

		[Fact]
		public void GetPurchaserInfo_AnswersNoActivePermission ()
		{
			var answer = new Answer ();
			Quadatro.GetPurchaserInfo (answer);
			// The callback carries three arguments: the raw response, the model made from it and a
			// null error. The model matches what GeneratePurchaserInfoModel gives for the same
			// response.
			var res = Assert.IsType<AttributePurchaserInfoRes> (answer.Args [0]);
			Assert.Equal ("AttributePurchaserInfoRes(customerUserId=user-1, activePermissions=[])", res.ToString ());
			Assert.Equal ("PurchaserInfoModel(customerUserId=user-1, permissions={})", Assert.IsType<PurchaserInfoModel> (answer.Args [1]).ToString ());
			Assert.Null (answer.Args [2]);
			Assert.Equal ("PurchaserInfoModel(customerUserId=user-1, permissions={})", ConvertUtilsKt.GeneratePurchaserInfoModel (res).ToString ());
		}

		[Fact]
		public void GetPaywalls_AnswersTheConfiguredProductsNoneOwned ()
		{
			// Paywalls is process-wide and Product() also fills it, so it is cleared first to make
			// the container below the only one.
			Sdk.Paywalls.Clear ();
			// The lower-case namespace holds the SDK's own types, filled here directly; the
			// callback hands back the binding's DataContainer and Product.
			Sdk.Paywalls.Add (new com.quadatro.api.entity.containers.DataContainer ("main", "Pro",
					new com.quadatro.api.entity.containers.Product ("pro_monthly", "4.99", "USD", "P1M")));
			var answer = new Answer ();
			Quadatro.GetPaywalls (answer);
			// Four arguments: the containers, every product taken out of them, a third list that
			// is empty here, and a null error.
			var containers = Assert.IsType<JavaList> (answer.Args [0]);
			Assert.IsType<DataContainer> (Assert.Single (containers.Cast<object> ()));
			var product = Assert.IsType<Product> (Assert.Single (((JavaList) answer.Args [1]).Cast<object> ()));
			Assert.Equal ("Product(vendorProductId=pro_monthly, price=4.99, currencyCode=USD, subscriptionPeriod=P1M)", product.ToString ());
			Assert.Equal (0, ((JavaList) answer.Args [2]).Count);
			Assert.Null (answer.Args [3]);

			var old = new Answer ();
			Quadatro.Companion.GetPurchaseContainers (activity, old);
			// GetPurchaseContainers must answer the same text argument by argument; null arguments
			// compare as null through ?. .
			Assert.Equal (answer.Args.Select (a => a?.ToString ()), old.Args.Select (a => a?.ToString ()));
		}

		[Fact]
		public void MakePurchaseAndValidate_AnswerBillingUnavailable ()
		{
			var product = Product ();
			var purchase = new Answer ();
			Quadatro.MakePurchase (activity, product, purchase);
			// Three arguments, the first two null and the third the error text. The purchase is
			// still logged, with null for the missing variation id.
			Assert.Equal (new object [] { null, null, Unavailable }, purchase.Args.Select (a => a?.ToString ()));
			Assert.Equal ("makePurchase(" + product + ", null)", LastRequest);
			// The Companion overload passes a variation id, which takes the second place in the
			// log.
			Quadatro.Companion.MakePurchase (activity, product, "variation-1", purchase);
			Assert.Equal ("makePurchase(" + product + ", variation-1)", LastRequest);

			var validation = new Answer ();
			Quadatro.ValidatePurchase ("subs", "pro_monthly", "token-1", "order-1", product, validation);
			Assert.Equal ("validatePurchase(subs, pro_monthly, token-1, order-1, " + product + ")", LastRequest);
			// Validation answers two arguments: null, then the error text.
			Assert.Equal (new object [] { null, Unavailable }, validation.Args.Select (a => a?.ToString ()));
			// Overloads without a product, or without an order id, log null in those places.
			Quadatro.ValidatePurchase ("subs", "pro_monthly", "token-1", "order-1", validation);
			Assert.Equal ("validatePurchase(subs, pro_monthly, token-1, order-1, null)", LastRequest);
			Quadatro.Companion.ValidatePurchase ("inapp", "coins", "token-2", validation);
			Assert.Equal ("validatePurchase(inapp, coins, token-2, null, null)", LastRequest);
		}

		[Fact]
		public void RestoreAndSync_FindNothing ()
		{
			var restored = new Answer ();
			Quadatro.RestorePurchases (restored);
			// No purchases are found and the error is null.
			Assert.Equal ("RestoreReceiptResponse(purchases=[])", Assert.IsType<RestoreReceiptResponse> (restored.Args [0]).ToString ());
			Assert.Null (restored.Args [1]);

			var synced = new Answer ();
			Quadatro.SyncPurchases (synced);
			Assert.Equal (new object [] { null }, synced.Args);
			// Without a callback the call is still logged.
			Quadatro.SyncPurchases ();
			Assert.Equal ("syncPurchases()", LastRequest);
		}

		[Fact]
		public void UpdateProfile_KeepsEachFieldInItsPlace ()
		{
			var answer = new Answer ();
			var custom = new Dictionary<string, Java.Lang.Object> { { "plan", new Java.Lang.String ("gold") }, { "visits", new Java.Lang.Integer (3) } };
			// Sixteen arguments, fourteen of them strings. Each string is read back from the
			// profile entry of the field at the same position, so swapping two same-typed
			// parameters would fail here.
			Quadatro.UpdateProfile ("u", "e@x.com", "+1", "fb", "mp", "au", "ad", "af", "amp", "amd", "Ana", "Cruz", "female", "1990-04-01", custom, answer);
			Assert.Equal (new object [] { null }, answer.Args);
			Assert.Equal (new [] { "u", "e@x.com", "+1", "fb", "mp", "au", "ad", "af", "amp", "amd", "Ana", "Cruz", "female", "1990-04-01" },
					new [] { "customerUserId", "email", "phoneNumber", "facebookUserId", "mixpanelUserId", "amplitudeUserId", "amplitudeDeviceId", "appsflyerId",
						"appmetricaProfileId", "appmetricaDeviceId", "firstName", "lastName", "gender", "birthday" }.Select (f => Sdk.Profile [f]));
			var attributes = (System.Collections.IDictionary) Sdk.Profile ["customAttributes"];
			// The custom values go in as Java objects and must come back equal to plain "gold" and
			// 3.
			Assert.Equal (new object [] { "gold", 3 }, new [] { attributes ["plan"], attributes ["visits"] });

			// This overload takes no appmetrica ids, so appmetricaProfileId keeps the "amp" of the
			// first call while firstName changes.
			Quadatro.Companion.UpdateProfile ("u2", "e2", "p2", "fb2", "mp2", "au2", "ad2", "af2", "Bea", "Reyes", "f", "2000-01-01", answer);
			Assert.Equal (("Bea", "amp"), (Sdk.Profile ["firstName"], Sdk.Profile ["appmetricaProfileId"]));
		}

		[Fact]
		public void AttributionAndInstallMeta_ReachTheSdk ()
		{
			Quadatro.UpdateAttribution (new JavaDictionary<string, string> (new Dictionary<string, string> { { "campaign", "spring" } }), "appsflyer", "af-1");
			// The attribution map is logged in Java map form, {key=value}.
			Assert.Equal ("updateAttribution({campaign=spring}, appsflyer, af-1)", LastRequest);
			// With no map and no network user id, both places log as null.
			Quadatro.Companion.UpdateAttribution (null, "adjust");
			Assert.Equal ("updateAttribution(null, adjust, null)", LastRequest);
			Quadatro.SendSyncMetaInstallRequest ();
			// The install request carries the device name and the OS version from
			// Environment.OSVersion.
			Assert.Equal ("sendSyncMetaInstallRequest(" + AndroidUtilsKt.DeviceName + ", " + Environment.OSVersion.Version + ")", LastRequest);
		}

		[Fact]
		public void Utilities_AreComputed ()
		{
			// Only the first letter is upper-cased; the rest is left as given.
			Assert.Equal ("Quadatro sdk", AndroidUtilsKt.Capitalize ("quadatro sdk"));
			Assert.False (string.IsNullOrWhiteSpace (AndroidUtilsKt.DeviceName));
			Assert.Equal (Environment.OSVersion.Version.ToString (), AndroidUtilsKt.DeviceOsVersion);
			Assert.True (Guid.TryParse (AndroidUtilsKt.GenerateUuid ().ToString (), out var uuid) && uuid != Guid.Empty);
			// Only the end is checked, so whatever precedes the number is not pinned down; "12.5"
			// gets two decimals, "12.50".
			Assert.EndsWith ("12.50", ConvertUtilsKt.FormatPrice ("12.5", "USD"));
			// "P3M" parses as 3 units of month and "P1Y" as year; text not in that period form,
			// such as "monthly", gives a null count.
			Assert.Equal (("3", "month"), (ConvertUtilsKt.GetPeriodNumberOfUnits ("P3M").ToString (), ConvertUtilsKt.GetPeriodUnit ("P3M")));
			Assert.Equal ("year", ConvertUtilsKt.GetPeriodUnit ("P1Y"));
			Assert.Null (ConvertUtilsKt.GetPeriodNumberOfUnits ("monthly"));
		}

		[Fact]
		public void HashingAndKinesis_ComputeDigestsAndRecords ()
		{
			var kinesis = new KinesisManager (null);
			// The standard SHA-256 digest of "abc", as lower-case hex.
			Assert.Equal ("ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad", kinesis.Sha256 ("abc"));
			// Each byte becomes two lower-case hex digits, keeping the leading zero, so 0x00,
			// 0xff, 0x10 give "00ff10".
			Assert.Equal ("00ff10", HashingKt.ToHexString (new byte [] { 0x00, 0xff, 0x10 }));
			// Records is static and other tests may add to it, so the count is checked relative to
			// its value before.
			var before = com.quadatro.utils.KinesisManager.Records.Count;
			kinesis.TrackEvent ();
			Assert.Equal (before + 1, com.quadatro.utils.KinesisManager.Records.Count);
			// The new record's partition key is the SHA-256 of the app key set in the constructor.
			Assert.Equal (kinesis.Sha256 ("app-key"), com.quadatro.utils.KinesisManager.Records.Last ().GetPartitionKey ());
		}

		[Fact]
		public void AwsRecordModel_KeepsItsValuesOnTheJavaSide ()
		{
			var data = new Java.Lang.Object ();
			var record = new AwsRecordModel (data, "pk-1");
			Assert.Same (data, record.Data);
			// The property and Component2 read the same value, and a later set shows through both.
			Assert.Equal (("pk-1", "pk-1"), (record.PartitionKey, record.Component2 ()));
			record.PartitionKey = "pk-2";
			record.Data = null;
			Assert.Equal ("pk-2", record.Component2 ());
			Assert.Null (record.Component1 ());
			// Copy gives a new record with the values passed and leaves the original's key
			// unchanged.
			var copy = record.Copy (data, "pk-3");
			Assert.Equal (("pk-3", "pk-2"), (copy.PartitionKey, record.PartitionKey));
			Assert.Same (data, copy.Data);
		}

		[Fact]
		public void LogHelper_WritesToTheLog ()
		{
			var log = new StringWriter ();
			var error = Console.Error;
			// Console.Error is swapped so the log lines can be read. It is restored in finally so
			// a failing call does not leave it captured for later tests.
			Console.SetError (log);
			try {
				LogHelper.Companion.LogError ("failed");
				LogHelper.Companion.LogVerbose ("detail");
			} finally {
				Console.SetError (error);
			}
			// Each line is a priority letter, "/Quadatro: " and the message.
			Assert.Equal ("E/Quadatro: failed" + Environment.NewLine + "V/Quadatro: detail" + Environment.NewLine, log.ToString ());
		}

		/// <summary>
		/// Seeds a single paywall and returns the product as GetPaywalls hands it: the first item
		/// of its second argument.
		/// </summary>
		static Product Product ()
		{
			Sdk.Paywalls.Clear ();
			Sdk.Paywalls.Add (new com.quadatro.api.entity.containers.DataContainer ("main", "Pro",
					new com.quadatro.api.entity.containers.Product ("pro_monthly", "4.99", "USD", "P1M")));
			var answer = new Answer ();
			Quadatro.GetPaywalls (answer);
			return (Product) ((JavaList) answer.Args [1]) [0];
		}

		/// <summary>
		/// A Kotlin callback that keeps what it was called with.
		/// </summary>
		class Answer : Java.Lang.Object, IFunction1, IFunction2, IFunction3, IFunction4
		{
			/// <summary>
			/// Only the latest call is kept. Each invocation replaces the array, and its length
			/// tells which arity was used.
			/// </summary>
			public Java.Lang.Object [] Args;

			Java.Lang.Object Keep (params Java.Lang.Object [] args)
			{
				Args = args;
				return null;
			}

			/// <summary>
			/// One Invoke per arity lets a single object serve callbacks of one to four arguments.
			/// </summary>
			public Java.Lang.Object Invoke (Java.Lang.Object p0) => Keep (p0);
			public Java.Lang.Object Invoke (Java.Lang.Object p0, Java.Lang.Object p1) => Keep (p0, p1);
			public Java.Lang.Object Invoke (Java.Lang.Object p0, Java.Lang.Object p1, Java.Lang.Object p2) => Keep (p0, p1, p2);
			public Java.Lang.Object Invoke (Java.Lang.Object p0, Java.Lang.Object p1, Java.Lang.Object p2, Java.Lang.Object p3) => Keep (p0, p1, p2, p3);
		}

		class Listener : Java.Lang.Object, IOnPurchaserInfoUpdatedListener
		{
			/// <summary>
			/// Keeps only the latest update.
			/// </summary>
			public PurchaserInfoModel Last;

			public void DidReceiveUpdatedPurchaserInfo (PurchaserInfoModel purchaserInfo) => Last = purchaserInfo;
		}
	}
}
