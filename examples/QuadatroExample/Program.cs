/*
 * Runs the SDK's binding calls one after another and prints what comes back. It first seeds a
 * paywall with two products. It then activates with an activity, identifies a user, sends profile
 * and attribution data, and fetches purchaser info and paywalls. Next it makes a purchase with the
 * product picked from the paywall answer, then restores, syncs and validates purchases before
 * logging out. Each asynchronous call takes a Callback, which prints its arguments and can pass
 * them to a follow-up action. The utility helpers at the end are called directly.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Quadatro;
using Com.Quadatro.Api.Aws;
using Com.Quadatro.Api.Entity.Containers;
using Com.Quadatro.Utils;
using Kotlin.Jvm.Functions;

// The binding library's calls in the order an app makes them, each answer printed.
class Program
{
	static void Main ()
	{
		// The paywall the SDK's dashboard holds for this app.
		com.quadatro.Quadatro.Paywalls.Add (new com.quadatro.api.entity.containers.DataContainer ("main", "Pro",
				new com.quadatro.api.entity.containers.Product ("pro_monthly", "4.99", "USD", "P1M"),
				new com.quadatro.api.entity.containers.Product ("pro_yearly", "39.99", "USD", "P1Y")));

		var activity = new Android.App.Activity ();
		Quadatro.Activate (activity, "example-app-key", "user-1");
		// Prints whether Activate kept the very activity passed in as the SDK's Context.
		Console.WriteLine ("activate: context kept = " + (Quadatro.Context == activity));

		var quadatro = new Quadatro ();
		quadatro.PurchaserInfoUpdated += (sender, e) => Console.WriteLine ("purchaser info updated: " + e.PurchaserInfo);

		Quadatro.Identify ("user-2", new Callback ("identify"));
		Quadatro.UpdateProfile ("user-2", "ana@example.com", "+63 900 000 0000", null, null, null, null, null, null, null, "Ana", "Cruz", "female", "1990-04-01",
				new Dictionary<string, Java.Lang.Object> { { "plan", new Java.Lang.String ("gold") }, { "visits", new Java.Lang.Integer (3) } }, new Callback ("updateProfile"));
		// ^1 reads the last entry of Requests, checked right after UpdateProfile.
		Console.WriteLine ("updateProfile sent: " + com.quadatro.Quadatro.Requests [^1]);
		Quadatro.UpdateAttribution (new JavaDictionary<string, string> (new Dictionary<string, string> { { "campaign", "spring" } }), "appsflyer", "af-1");
		Quadatro.SendSyncMetaInstallRequest ();
		Console.WriteLine ("updateAttribution, sendSyncMetaInstallRequest: sent");

		Quadatro.GetPurchaserInfo (new Callback ("getPurchaserInfo"));

		Product product = null;
		// The follow-up takes the second argument as a list and casts its first item to Product.
		// Any other shape throws InvalidCastException, and an empty list fails inside the
		// callback.
		Quadatro.GetPaywalls (new Callback ("getPaywalls", args => product = (Product) ((JavaList) args [1]) [0]));
		Console.WriteLine ("formatPrice: " + ConvertUtilsKt.FormatPrice ("4.99", "USD")
				+ ", period: " + ConvertUtilsKt.GetPeriodNumberOfUnits ("P1M") + " " + ConvertUtilsKt.GetPeriodUnit ("P1M"));

		// product is non-null here only if the paywall callback already ran before GetPaywalls
		// returned; otherwise the purchase receives null.
		Quadatro.MakePurchase (activity, product, new Callback ("makePurchase"));
		Quadatro.RestorePurchases (new Callback ("restorePurchases"));
		Quadatro.SyncPurchases (new Callback ("syncPurchases"));
		Quadatro.ValidatePurchase ("subs", "pro_monthly", "purchase-token", new Callback ("validatePurchase"));
		Quadatro.Logout (new Callback ("logout"));

		Console.WriteLine ("capitalize: " + AndroidUtilsKt.Capitalize ("quadatro"));
		Console.WriteLine ("device: " + AndroidUtilsKt.DeviceName + ", OS " + AndroidUtilsKt.DeviceOsVersion);
		Console.WriteLine ("uuid: " + AndroidUtilsKt.GenerateUuid ());
		var kinesis = new KinesisManager (null);
		Console.WriteLine ("sha256: " + kinesis.Sha256 ("quadatro"));
		kinesis.TrackEvent ();
		Console.WriteLine ("hex: " + HashingKt.ToHexString (new byte [] { 0xca, 0xfe, 0x01 }));
		var record = new AwsRecordModel (null, "partition-1");
		// Component2 is the copy's second constructor value, "partition-2", printed next to the
		// original's key.
		Console.WriteLine ("aws record: " + record.PartitionKey + ", copy " + record.Copy (null, "partition-2").Component2 ());
		LogHelper.Companion.LogVerbose ("example done");
	}

	/// <summary>
	/// A Kotlin callback that prints what the SDK answers.
	/// </summary>
	class Callback : Java.Lang.Object, IFunction1, IFunction2, IFunction3, IFunction4
	{
		/// <summary>
		/// Label printed before each answer.
		/// </summary>
		readonly string call;
		/// <summary>
		/// Optional follow-up given the raw arguments after they are printed.
		/// </summary>
		readonly Action<Java.Lang.Object []> then;

		public Callback (string call, Action<Java.Lang.Object []> then = null)
		{
			this.call = call;
			this.then = then;
		}

		/// <summary>
		/// Prints the arguments comma-separated, writing "null" for each missing one. It then runs
		/// the follow-up and hands null back to the SDK as the lambda's result.
		/// </summary>
		Java.Lang.Object Answer (params Java.Lang.Object [] args)
		{
			Console.WriteLine (call + ": " + string.Join (", ", Array.ConvertAll (args, a => a == null ? "null" : a.ToString ())));
			then?.Invoke (args);
			return null;
		}

		/// <summary>
		/// Implementing IFunction1 through IFunction4 lets one object stand for a Kotlin lambda of
		/// one to four parameters. Every overload funnels into Answer.
		/// </summary>
		public Java.Lang.Object Invoke (Java.Lang.Object p0) => Answer (p0);
		public Java.Lang.Object Invoke (Java.Lang.Object p0, Java.Lang.Object p1) => Answer (p0, p1);
		public Java.Lang.Object Invoke (Java.Lang.Object p0, Java.Lang.Object p1, Java.Lang.Object p2) => Answer (p0, p1, p2);
		public Java.Lang.Object Invoke (Java.Lang.Object p0, Java.Lang.Object p1, Java.Lang.Object p2, Java.Lang.Object p3) => Answer (p0, p1, p2, p3);
	}
}
