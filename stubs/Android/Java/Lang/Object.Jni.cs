// Stand-in for the JNI part of Java.Lang.Object: the peer's handle in the Java VM stand-in, its member table, and peers looked up by handle.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	public partial class Object : IJavaObject, IJavaPeerable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("java/lang/Object", typeof (Object));

		IntPtr handle;

		// True once the peer is tied to a given Java object (or to none, until SetHandle); an object made
		// in managed code with the plain constructor gets its callable wrapper on first use instead.
		bool bound;

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			bound = true;
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		// The Java value of a java.lang.String or Integer made in managed code; others have none.
		internal virtual object JavaValue => null;

		public IntPtr Handle {
			get {
				if (handle == IntPtr.Zero && !bound)
					SetHandle (JavaVM.NewRef (JavaValue ?? new CallableWrapper (JavaVM.JavaNameOf (GetType ()), this)), JniHandleOwnership.TransferLocalRef);
				return handle;
			}
		}

		public JniObjectReference PeerReference => new JniObjectReference (Handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => typeof (Object);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			bound = true;
			handle = JavaVM.Adopt (value, transfer, this);
		}

		protected virtual void Dispose (bool disposing)
		{
			JavaVM.DeleteRef (handle);
			handle = IntPtr.Zero;
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T) JavaVM.GetPeer (handle, transfer, typeof (T));
		}

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
		{
			return (T) JavaVM.GetPeer (handle, transfer, typeof (T));
		}

		/// <summary>
		/// Java's toString() of the object behind the peer.
		/// </summary>
		public override string ToString ()
		{
			return JavaVM.ToJavaString (JavaVM.Deref (Handle));
		}
	}
}
