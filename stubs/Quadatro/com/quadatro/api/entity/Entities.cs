// Stand-in for the SDK's data classes (products, paywall containers, purchaser info, restore answer), shown as Kotlin data classes print.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Java.Interop;

namespace com.quadatro.api.entity.containers
{
	/// <summary>
	/// Equals compares references here because no class in this file overrides it, whereas a Kotlin
	/// data class compares its properties.
	/// </summary>
	[JniTypeSignature ("com/quadatro/api/entity/containers/Product")]
	public sealed class Product
	{
		public readonly string VendorProductId;
		public readonly string Price;
		public readonly string CurrencyCode;
		public readonly string SubscriptionPeriod;

		public Product (string vendorProductId, string price, string currencyCode, string subscriptionPeriod)
		{
			VendorProductId = vendorProductId;
			Price = price;
			CurrencyCode = currencyCode;
			SubscriptionPeriod = subscriptionPeriod;
		}

		/// <summary>
		/// The fields are joined as they are, so a null field prints as nothing here, whereas a
		/// Kotlin data class's toString prints null.
		/// </summary>
		public override string ToString ()
		{
			return "Product(vendorProductId=" + VendorProductId + ", price=" + Price + ", currencyCode=" + CurrencyCode
				+ ", subscriptionPeriod=" + SubscriptionPeriod + ")";
		}
	}

	[JniTypeSignature ("com/quadatro/api/entity/containers/DataContainer")]
	public sealed class DataContainer
	{
		public readonly string Id;
		public readonly string Name;
		public readonly List<object> Products;

		public DataContainer (string id, string name, params Product [] products)
		{
			Id = id;
			Name = name;
			Products = products.Cast<object> ().ToList ();
		}

		/// <summary>
		/// Id and Name are joined as they are, so a null one prints as nothing, as in Product.
		/// </summary>
		public override string ToString ()
		{
			return "DataContainer(id=" + Id + ", name=" + Name + ", products=" + JavaVM.ToJavaString (Products) + ")";
		}
	}
}

namespace com.quadatro.api.entity.purchaserInfo
{
	/// <summary>
	/// The server's purchaser info: the user and the permissions that are active for them.
	/// </summary>
	[JniTypeSignature ("com/quadatro/api/entity/purchaserInfo/AttributePurchaserInfoRes")]
	public sealed class AttributePurchaserInfoRes
	{
		public readonly string CustomerUserId;
		public readonly List<object> ActivePermissions;

		public AttributePurchaserInfoRes (string customerUserId, List<object> activePermissions)
		{
			CustomerUserId = customerUserId;
			ActivePermissions = activePermissions;
		}

		public override string ToString ()
		{
			return "AttributePurchaserInfoRes(customerUserId=" + JavaVM.ToJavaString (CustomerUserId) + ", activePermissions=" + JavaVM.ToJavaString (ActivePermissions) + ")";
		}
	}
}

namespace com.quadatro.api.entity.purchaserInfo.model
{
	/// <summary>
	/// Purchaser info as the app reads it: each permission with whether it is active.
	/// </summary>
	[JniTypeSignature ("com/quadatro/api/entity/purchaserInfo/model/PurchaserInfoModel")]
	public sealed class PurchaserInfoModel
	{
		public readonly string CustomerUserId;
		public readonly Dictionary<object, object> Permissions;

		public PurchaserInfoModel (string customerUserId, Dictionary<object, object> permissions)
		{
			CustomerUserId = customerUserId;
			Permissions = permissions;
		}

		public override string ToString ()
		{
			return "PurchaserInfoModel(customerUserId=" + JavaVM.ToJavaString (CustomerUserId) + ", permissions=" + JavaVM.ToJavaString (Permissions) + ")";
		}
	}
}

namespace com.quadatro.api.responses
{
	[JniTypeSignature ("com/quadatro/api/responses/RestoreReceiptResponse")]
	public sealed class RestoreReceiptResponse
	{
		public readonly List<object> Purchases;

		public RestoreReceiptResponse (List<object> purchases)
		{
			Purchases = purchases;
		}

		public override string ToString ()
		{
			return "RestoreReceiptResponse(purchases=" + JavaVM.ToJavaString (Purchases) + ")";
		}
	}
}
