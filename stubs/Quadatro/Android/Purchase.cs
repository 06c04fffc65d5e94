// Stand-in for the Play Billing library's binding: the Purchase peer that the SDK's purchase callback names.
using System;
using Android.Runtime;

namespace Android.BillingClient.Api
{
	[Register ("com/android/billingclient/api/Purchase", DoNotGenerateAcw = true)]
	public class Purchase : Java.Lang.Object
	{
		internal Purchase (IntPtr javaReference, JniHandleOwnership transfer)
			: base (javaReference, transfer)
		{
		}
	}
}
