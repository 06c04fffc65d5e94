// Stand-in for Android.Runtime's JNI layer (JNIEnv, JValue, Register, the peer member table, Java collections): every reference is a handle in the Java VM stand-in.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
	/// <summary>
	/// TransferGlobalRef and DoNotRegister, which Xamarin also defines, are absent here.
	/// </summary>
	public enum JniHandleOwnership
	{
		DoNotTransfer = 0,
		TransferLocalRef = 1,
	}

	public interface IJavaObject : IDisposable
	{
		IntPtr Handle { get; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Property,
			AllowMultiple = false)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute (string name)
		{
			Name = name;
		}

		public RegisterAttribute (string name, string signature, string connector)
		{
			Name = name;
			Signature = signature;
			Connector = connector;
		}

		public string Name { get; }

		public string Signature { get; }

		public string Connector { get; }

		public bool DoNotGenerateAcw { get; set; }
	}

	public class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType)
			: base (jniPeerTypeName, managedPeerType)
		{
		}
	}

	[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Explicit)]
	public struct JValue
	{
		[System.Runtime.InteropServices.FieldOffset (0)] IntPtr l;

		public JValue (IntPtr l)
		{
			this = default;
			this.l = l;
		}
	}

	public static class JNINativeWrapper
	{
		/// <summary>
		/// Returns the delegate unchanged, whereas Xamarin wraps it so managed exceptions are
		/// passed on to Java.
		/// </summary>
		public static Delegate CreateDelegate (Delegate dlg)
		{
			return dlg;
		}
	}

	public static class JNIEnv
	{
		public static IntPtr NewString (string text)
		{
			return JavaVM.NewRef (text);
		}

		public static string GetString (IntPtr value, JniHandleOwnership transfer)
		{
			var text = JavaVM.Deref (value);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JavaVM.DeleteRef (value);
			return text == null ? null : JavaVM.ToJavaString (text);
		}

		public static IntPtr NewArray (byte [] array)
		{
			return array == null ? IntPtr.Zero : JavaVM.NewRef ((byte []) array.Clone ());
		}

		public static void CopyArray (IntPtr src, byte [] dest)
		{
			var array = (byte []) JavaVM.Deref (src);
			Array.Copy (array, dest, Math.Min (array.Length, dest.Length));
		}

		public static IntPtr ToLocalJniHandle (IJavaObject value)
		{
			return value == null ? IntPtr.Zero : JavaVM.NewRef (JavaVM.Deref (value.Handle));
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
			JavaVM.DeleteRef (jobject);
		}

		public static IntPtr NewGlobalRef (IntPtr jobject)
		{
			return JavaVM.NewRef (JavaVM.Deref (jobject));
		}

		public static void DeleteGlobalRef (IntPtr jobject)
		{
			JavaVM.DeleteRef (jobject);
		}

		public static IntPtr GetObjectClass (IntPtr jobject)
		{
			return JavaVM.NewRef (JavaVM.FindClass (JavaVM.ClassNameOf (JavaVM.Deref (jobject))));
		}

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
		{
			return JavaVM.IsInstanceOf (JavaVM.Deref (obj), (JavaClass) JavaVM.Deref (clazz));
		}

		public static string GetClassNameFromInstance (IntPtr jobject)
		{
			return JavaVM.ClassNameOf (JavaVM.Deref (jobject)).Replace ('/', '.');
		}

		/// <summary>
		/// The class is not checked: any name and signature give an id, where JNI fails for a
		/// method the class lacks.
		/// </summary>
		public static IntPtr GetMethodID (IntPtr kls, string name, string signature)
		{
			return JavaVM.NewRef (new JavaMethodId (name, signature));
		}

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
			var method = (JavaMethodId) JavaVM.Deref (jmethod);
			JavaVM.Call (JavaVM.Deref (jobject), method.Name, method.Signature, JavaVM.FromJni (method.Signature, (JniArgumentValue*) parms));
		}

		/// <summary>
		/// Makes the Java object for a managed implementor; its constructor has already run here, so
		/// FinishCreateInstance has nothing left to do.
		/// </summary>
		public static unsafe IntPtr StartCreateInstance (string jniClassName, string signature, params JValue [] parms)
		{
			fixed (JValue* args = parms)
				return JavaVM.NewRef (JavaVM.New (JavaVM.FindClass (jniClassName), signature, JavaVM.FromJni (signature, (JniArgumentValue*) args)));
		}

		public static void FinishCreateInstance (IntPtr handle, string signature, params JValue [] parms)
		{
		}
	}

	/// <summary>
	/// A java.util.Map made from a managed dictionary.
	/// </summary>
	[Register ("java/util/HashMap", DoNotGenerateAcw = true)]
	public class JavaDictionary<K, V> : Java.Lang.Object
	{
		/// <summary>
		/// Only this constructor exists here; Xamarin's JavaDictionary also reads and writes the
		/// map as an IDictionary.
		/// </summary>
		public JavaDictionary (IDictionary<K, V> items)
			: base (ToLocalJniHandle (items), JniHandleOwnership.TransferLocalRef)
		{
		}

		public static IntPtr ToLocalJniHandle (IDictionary<K, V> dictionary)
		{
			if (dictionary == null)
				return IntPtr.Zero;
			var map = new Dictionary<object, object> ();
			foreach (var pair in dictionary)
				map [ToJava (pair.Key)] = ToJava (pair.Value);
			return JavaVM.NewRef (map);
		}

		static object ToJava (object value)
		{
			return value is IJavaObject peer ? JavaVM.Deref (peer.Handle) : value;
		}
	}

	/// <summary>
	/// A java.util.ArrayList seen from managed code: Java strings come out as strings, other objects as peers.
	/// </summary>
	[Register ("java/util/ArrayList", DoNotGenerateAcw = true)]
	public class JavaList : Java.Lang.Object, IEnumerable
	{
		/// <summary>
		/// Only Count, reading by index and enumeration exist here; Xamarin's JavaList is a full
		/// IList.
		/// </summary>
		public JavaList (IntPtr handle, JniHandleOwnership transfer)
			: base (handle, transfer)
		{
		}

		IList Items => (IList) JavaVM.Deref (Handle);

		public int Count => Items.Count;

		public object this [int index] {
			get {
				var item = Items [index];
				if (item == null || item is string)
					return item;
				return JavaVM.GetPeer (JavaVM.NewRef (item), JniHandleOwnership.TransferLocalRef, typeof (Java.Lang.Object));
			}
		}

		public IEnumerator GetEnumerator ()
		{
			for (int i = 0; i < Count; i++)
				yield return this [i];
		}
	}
}
