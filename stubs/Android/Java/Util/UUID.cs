// Stand-in for the java.util.UUID peer: the constructor the runtime wraps a Java UUID with.
using System;
using Android.Runtime;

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
