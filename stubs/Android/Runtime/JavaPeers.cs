// Stand-in for the java.lang.Integer and java.util.UUID peers: the constructor the runtime wraps a Java object with.
using System;
using Android.Runtime;

namespace Java.Lang
{
	public partial class Integer : Java.Lang.Object
	{
		internal Integer (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}
	}
}

namespace Java.Util
{
	public partial class UUID : Java.Lang.Object
	{
		internal UUID (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}
	}
}
