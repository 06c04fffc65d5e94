// Stand-in for the SDK's helpers com.quadatro.utils (device facts, price and period conversion, Kinesis events, logging), computed on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using com.quadatro.api.aws;
using com.quadatro.api.entity.purchaserInfo;
using com.quadatro.api.entity.purchaserInfo.model;
using Java.Interop;

namespace com.quadatro.utils
{
	[JniTypeSignature ("com/quadatro/utils/AndroidUtilsKt")]
	public static class AndroidUtilsKt
	{
		/// <summary>
		/// The first letter in upper case, the rest as it is.
		/// </summary>
		public static string Capitalize (string str)
		{
			if (string.IsNullOrEmpty (str))
				return str;
			return char.ToUpperInvariant (str [0]) + str.Substring (1);
		}

		/// <summary>
		/// Maker and model, as Android's Build.MANUFACTURER and Build.MODEL give them; here the machine's
		/// firmware names, or its host name when it has none.
		/// </summary>
		public static string GetDeviceName ()
		{
			var manufacturer = Read ("/sys/class/dmi/id/sys_vendor");
			var model = Read ("/sys/class/dmi/id/product_name");
			if (model == null)
				return Capitalize (Environment.MachineName);
			if (manufacturer == null || model.StartsWith (manufacturer, StringComparison.OrdinalIgnoreCase))
				return Capitalize (model);
			return Capitalize (manufacturer) + " " + model;
		}

		static string Read (string path)
		{
			try {
				var text = File.ReadAllText (path).Trim ();
				return text.Length == 0 ? null : text;
			} catch (IOException) {
				return null;
			} catch (UnauthorizedAccessException) {
				return null;
			}
		}

		public static string GetDeviceOsVersion ()
		{
			return Environment.OSVersion.Version.ToString ();
		}

		public static object GenerateUuid ()
		{
			return Guid.NewGuid ();
		}
	}

	[JniTypeSignature ("com/quadatro/utils/ConvertUtilsKt")]
	public static class ConvertUtilsKt
	{
		static readonly Regex period = new Regex ("^P([0-9]+)([DWMY])$");

		/// <summary>
		/// The price with two decimals after the currency's symbol (the currency code after it when this
		/// machine knows no symbol for it).
		/// </summary>
		public static string FormatPrice (string price, string c)
		{
			var amount = decimal.Parse (price, NumberStyles.Number, CultureInfo.InvariantCulture).ToString ("0.00", CultureInfo.InvariantCulture);
			if (string.IsNullOrEmpty (c))
				return amount;
			var symbol = CultureInfo.GetCultures (CultureTypes.SpecificCultures)
				.Select (culture => { try { return new RegionInfo (culture.Name); } catch (ArgumentException) { return null; } })
				.FirstOrDefault (region => region != null && region.ISOCurrencySymbol == c)?.CurrencySymbol;
			return symbol != null ? symbol + amount : amount + " " + c;
		}

		public static PurchaserInfoModel GeneratePurchaserInfoModel (AttributePurchaserInfoRes res)
		{
			if (res == null)
				return null;
			return new PurchaserInfoModel (res.CustomerUserId, res.ActivePermissions.ToDictionary (p => p, p => (object) true));
		}

		/// <summary>
		/// How many units an ISO 8601 period ("P1M", "P3M", "P1Y", "P7D") has; null when it is none.
		/// </summary>
		public static object GetPeriodNumberOfUnits (string period)
		{
			var match = ConvertUtilsKt.period.Match (period ?? "");
			return match.Success ? int.Parse (match.Groups [1].Value, CultureInfo.InvariantCulture) : null;
		}

		public static string GetPeriodUnit (string period)
		{
			var match = ConvertUtilsKt.period.Match (period ?? "");
			if (!match.Success)
				return null;
			switch (match.Groups [2].Value) {
			case "D": return "day";
			case "W": return "week";
			case "M": return "month";
			default: return "year";
			}
		}
	}

	/// <summary>
	/// Sends the SDK's analytics events as records of a Kinesis stream; with no network here, the records
	/// it would put are kept in Records.
	/// </summary>
	[JniTypeSignature ("com/quadatro/utils/KinesisManager")]
	public sealed class KinesisManager
	{
		public static readonly List<AwsRecordModel> Records = new List<AwsRecordModel> ();

		public KinesisManager (object preferenceManager)
		{
		}

		public string Sha256 (string text)
		{
			return HashingKt.ToHexString (SHA256.HashData (Encoding.UTF8.GetBytes (text)));
		}

		public void TrackEvent ()
		{
			var data = new Dictionary<object, object> {
				{ "event", "track" },
				{ "app_key", Quadatro.AppKey },
				{ "customer_user_id", Quadatro.CustomerUserId },
			};
			lock (Records)
				Records.Add (new AwsRecordModel (data, Sha256 (Quadatro.AppKey ?? "")));
		}
	}

	[JniTypeSignature ("com/quadatro/utils/LogHelper")]
	public sealed class LogHelper
	{
		public static readonly CompanionObject Companion = new CompanionObject ();

		/// <summary>
		/// Writes to the log as Android's Log does: level, tag, message.
		/// </summary>
		[JniTypeSignature ("com/quadatro/utils/LogHelper$Companion")]
		public sealed class CompanionObject
		{
			public void LogError (string log)
			{
				Console.Error.WriteLine ("E/Quadatro: " + log);
			}

			public void LogVerbose (string log)
			{
				Console.Error.WriteLine ("V/Quadatro: " + log);
			}
		}
	}
}
