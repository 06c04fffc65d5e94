/*
 * Wraps a set of Java classes as C# peer types that call into Java through JNI. Each sealed class
 * holds a static JniPeerMembers table keyed by its JNI class name, and every call is looked up in
 * it by method name plus JNI signature. Managed string arguments become JNI local references
 * before a call and are deleted in a finally block, while references Java returns are taken over
 * with TransferLocalRef. Public constructors start with a zero handle, allocate the Java object,
 * attach the handle and then run the Java constructor. LogHelper's nested CompanionClass is
 * reached only through the static Companion field read.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Quadatro
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro']/class[@name='BuildConfig']"
	[Register ("com/quadatro/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.quadatro']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.quadatro']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.quadatro']/class[@name='BuildConfig']/field[@name='LIBRARY_PACKAGE_NAME']"
		[Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = "com.quadatro";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.quadatro']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
		public const int VersionCode = 41;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.quadatro']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
		public const string VersionName = "0.4.1";

		/// <summary>
		/// The shared lookup table for this peer type; every method and field lookup resolves
		/// against the JNI class name given here, so it must match the Java class exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/BuildConfig", typeof (BuildConfig));

		/// <summary>
		/// Raw JNI class handle; it returns the same value as ThresholdClass below.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the static table, so instance calls dispatch through
		/// this class's members rather than a base type's.
		/// </summary>
		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Both thresholds name this exact Java class and managed type, which the base class
		/// relates to the runtime type of an instance.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference, for example when a returned handle is turned into a
		/// peer. The transfer value decides whether this peer takes over the handle or leaves its
		/// release to the caller.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.quadatro']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle here means the base constructor already bound a Java instance to
			// this peer, so a second Java object must not be created.
			if (((Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Passes the runtime type of this object rather than a fixed type, so the runtime type
			// decides which Java class is allocated.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			// The peer takes over the new local reference before the Java constructor runs, so the
			// handle is already attached when FinishCreateInstance uses it.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the Java no-argument constructor on the allocated object, using the same "()V"
			// signature given to StartCreateInstance.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}

namespace Com.Quadatro.Utils
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.utils']/class[@name='AndroidUtilsKt']"
	[Register ("com/quadatro/utils/AndroidUtilsKt", DoNotGenerateAcw=true)]
	public sealed class AndroidUtilsKt : Java.Lang.Object
	{
		/// <summary>
		/// Holds only static calls; the sole constructor is internal, so C# code reaches the Java
		/// methods only through the static members below.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/utils/AndroidUtilsKt", typeof (AndroidUtilsKt));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal AndroidUtilsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='AndroidUtilsKt']/method[@name='capitalize' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("capitalize", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string Capitalize (string str)
		{
			// Creates a JNI local reference for the argument, which the finally block deletes even
			// when the Java call throws.
			IntPtr native_str = JNIEnv.NewString (str);
			try {
				// The one-slot argument array lives on the stack only for this call, which is
				// enough because the invocation completes before the method returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_str);
				// The lookup key is "name.signature", and the signature must match the Java method
				// exactly, including its String return type.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("capitalize.(Ljava/lang/String;)Ljava/lang/String;", __args);
				// GetString copies the Java string into a managed string and, with
				// TransferLocalRef, releases the returned reference, so only the argument needs
				// deleting below.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Only the argument reference is freed here; the result reference was already
				// released by GetString.
				JNIEnv.DeleteLocalRef (native_str);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='AndroidUtilsKt']/method[@name='getDeviceName' and count(parameter)=0]"
		public static unsafe string DeviceName {
			[Register ("getDeviceName", "()Ljava/lang/String;", "")]
			get {
				// Each read makes a fresh static Java call, and nothing is cached on the C# side.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getDeviceName.()Ljava/lang/String;", null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='AndroidUtilsKt']/method[@name='getDeviceOsVersion' and count(parameter)=0]"
		public static unsafe string DeviceOsVersion {
			[Register ("getDeviceOsVersion", "()Ljava/lang/String;", "")]
			get {
				// Same pattern as DeviceName: one static call per read, with the returned
				// reference released while it is converted to a managed string.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getDeviceOsVersion.()Ljava/lang/String;", null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='AndroidUtilsKt']/method[@name='generateUuid' and count(parameter)=0]"
		[Register ("generateUuid", "()Ljava/util/UUID;", "")]
		public static unsafe Java.Util.UUID GenerateUuid ()
		{
			// No arguments are passed, so the argument pointer is null.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("generateUuid.()Ljava/util/UUID;", null);
			// GetObject wraps the returned UUID in a Java.Util.UUID peer and takes over the local
			// reference, so no manual delete follows.
			return Java.Lang.Object.GetObject<Java.Util.UUID> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}
	}
}

namespace Com.Quadatro.Utils
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.utils']/class[@name='ConstantsKt']"
	[Register ("com/quadatro/utils/ConstantsKt", DoNotGenerateAcw=true)]
	public sealed class ConstantsKt : Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.quadatro.utils']/class[@name='ConstantsKt']/field[@name='QUADATRO_SDK_VERSION_INT']"
		[Register ("QUADATRO_SDK_VERSION_INT")]
		public const int QuadatroSdkVersionInt = 1;

		/// <summary>
		/// QuadatroSdkVersionInt above is compiled into callers as a const. It does not follow the
		/// Java field if the jar changes without regenerating this binding.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/utils/ConstantsKt", typeof (ConstantsKt));

		/// <summary>
		/// Only an internal constructor exists, so this class is never created from C# code.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ConstantsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}

namespace Com.Quadatro.Utils
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.utils']/class[@name='ConvertUtilsKt']"
	[Register ("com/quadatro/utils/ConvertUtilsKt", DoNotGenerateAcw=true)]
	public sealed class ConvertUtilsKt : Java.Lang.Object
	{
		/// <summary>
		/// Static-only wrapper like AndroidUtilsKt; its members convert values by calling the
		/// matching static Java methods.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/utils/ConvertUtilsKt", typeof (ConvertUtilsKt));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal ConvertUtilsKt (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='ConvertUtilsKt']/method[@name='formatPrice' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("formatPrice", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string FormatPrice (string price, string c)
		{
			// Both arguments become local references before the try, and the finally block below
			// deletes each one after the call.
			IntPtr native_price = JNIEnv.NewString (price);
			IntPtr native_c = JNIEnv.NewString (c);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_price);
				__args [1] = new JniArgumentValue (native_c);
				// The signature lists two String parameters in the same order as the argument
				// slots: price first, then c.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("formatPrice.(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both argument references are deleted whether or not the Java call throws; the
				// result reference is released by GetString.
				JNIEnv.DeleteLocalRef (native_price);
				JNIEnv.DeleteLocalRef (native_c);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='ConvertUtilsKt']/method[@name='generatePurchaserInfoModel' and count(parameter)=1 and parameter[1][@type='com.quadatro.api.entity.purchaserInfo.AttributePurchaserInfoRes']]"
		[Register ("generatePurchaserInfoModel", "(Lcom/quadatro/api/entity/purchaserInfo/AttributePurchaserInfoRes;)Lcom/quadatro/api/entity/purchaserInfo/model/PurchaserInfoModel;", "")]
		public static unsafe Com.Quadatro.Api.Entity.PurchaserInfo.Model.PurchaserInfoModel GeneratePurchaserInfoModel (Com.Quadatro.Api.Entity.PurchaserInfo.AttributePurchaserInfoRes res)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null res is passed as a zero handle, which Java receives as null.
			__args [0] = new JniArgumentValue (res == null ? IntPtr.Zero : ((Java.Lang.Object) res).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod ("generatePurchaserInfoModel.(Lcom/quadatro/api/entity/purchaserInfo/AttributePurchaserInfoRes;)Lcom/quadatro/api/entity/purchaserInfo/model/PurchaserInfoModel;", __args);
			// The returned reference is wrapped as a PurchaserInfoModel peer that takes over the
			// local reference.
			return Java.Lang.Object.GetObject<Com.Quadatro.Api.Entity.PurchaserInfo.Model.PurchaserInfoModel> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='ConvertUtilsKt']/method[@name='getPeriodNumberOfUnits' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getPeriodNumberOfUnits", "(Ljava/lang/String;)Ljava/lang/Integer;", "")]
		public static unsafe Java.Lang.Integer GetPeriodNumberOfUnits (string period)
		{
			IntPtr native_period = JNIEnv.NewString (period);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_period);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPeriodNumberOfUnits.(Ljava/lang/String;)Ljava/lang/Integer;", __args);
				// The Java signature returns the boxed Ljava/lang/Integer;, so the result is a
				// Java.Lang.Integer, and a zero handle from Java gives a null reference instead of
				// a number.
				return Java.Lang.Object.GetObject<Java.Lang.Integer> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_period);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='ConvertUtilsKt']/method[@name='getPeriodUnit' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getPeriodUnit", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public static unsafe string GetPeriodUnit (string period)
		{
			// Same pattern as GetPeriodUnit's sibling above, but the result is a String, converted
			// and released by GetString.
			IntPtr native_period = JNIEnv.NewString (period);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_period);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getPeriodUnit.(Ljava/lang/String;)Ljava/lang/String;", __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_period);
			}
		}
	}
}

namespace Com.Quadatro.Utils
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.utils']/class[@name='KinesisManager']"
	[Register ("com/quadatro/utils/KinesisManager", DoNotGenerateAcw=true)]
	public sealed class KinesisManager : Java.Lang.Object
	{
		/// <summary>
		/// Unlike the static-only wrappers, this class has a public constructor and instance
		/// methods, each of which calls the Java object behind this peer.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/utils/KinesisManager", typeof (KinesisManager));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal KinesisManager (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.quadatro.utils']/class[@name='KinesisManager']/constructor[@name='KinesisManager' and count(parameter)=1 and parameter[1][@type='com.quadatro.utils.PreferenceManager']]"
		[Register (".ctor", "(Lcom/quadatro/utils/PreferenceManager;)V", "")]
		public unsafe KinesisManager (global::Com.Quadatro.Utils.PreferenceManager preferenceManager)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (((Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null preferenceManager is passed to the Java constructor as a zero handle, that
			// is, as Java null.
			__args [0] = new JniArgumentValue (preferenceManager == null ? IntPtr.Zero : ((Java.Lang.Object) preferenceManager).Handle);
			// The constructor signature string must be identical here and in FinishCreateInstance,
			// or the two steps would resolve different constructors.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/quadatro/utils/PreferenceManager;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Lcom/quadatro/utils/PreferenceManager;)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='KinesisManager']/method[@name='sha256' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("sha256", "(Ljava/lang/String;)Ljava/lang/String;", "")]
		public unsafe string Sha256 (string _this_sha256)
		{
			IntPtr native__this_sha256 = JNIEnv.NewString (_this_sha256);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native__this_sha256);
				// The nonvirtual call runs exactly this class's Java sha256 on the object behind
				// this peer, without override dispatch.
				var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod ("sha256.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native__this_sha256);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='KinesisManager']/method[@name='trackEvent' and count(parameter)=0]"
		[Register ("trackEvent", "()V", "")]
		public unsafe void TrackEvent ()
		{
			// Calls the no-argument Java trackEvent on this peer's Java object; there is no return
			// value and no argument to free.
			_members.InstanceMethods.InvokeNonvirtualVoidMethod ("trackEvent.()V", this, null);
		}
	}
}

namespace Com.Quadatro.Utils
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.utils']/class[@name='LogHelper']"
	[Register ("com/quadatro/utils/LogHelper", DoNotGenerateAcw=true)]
	public sealed class LogHelper : Java.Lang.Object
	{
		// Metadata.xml XPath field reference: path="/api/package[@name='com.quadatro.utils']/class[@name='LogHelper']/field[@name='Companion']"
		[Register ("Companion")]
		public static global::Com.Quadatro.Utils.LogHelper.CompanionClass Companion {
			get {
				// Each read fetches the static Companion field afresh and wraps the returned
				// reference; LogError and LogVerbose are reached only through this object.
				var __v = _members.StaticFields.GetObjectValue ("Companion.Lcom/quadatro/utils/LogHelper$Companion;");
				return Java.Lang.Object.GetObject<global::Com.Quadatro.Utils.LogHelper.CompanionClass> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Although declared after Companion, this field is set before the Companion getter uses
		/// it, because static field initializers run before static fields are first accessed.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/utils/LogHelper", typeof (LogHelper));

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal LogHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.quadatro.utils']/class[@name='LogHelper']/constructor[@name='LogHelper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe LogHelper ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Same creation steps as the other public constructors: skip if a handle is already
			// bound, allocate, attach the handle, then run the "()V" constructor.
			if (((Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath class reference: path="/api/package[@name='com.quadatro.utils']/class[@name='LogHelper.Companion']"
		[Register ("com/quadatro/utils/LogHelper$Companion", DoNotGenerateAcw=true)]
		public sealed class CompanionClass : Java.Lang.Object {

			/// <summary>
			/// The nested class has its own table keyed by the "$Companion" JNI name; inside this
			/// class it shadows the outer LogHelper table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/utils/LogHelper$Companion", typeof (CompanionClass));

			internal static IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			protected override Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal CompanionClass (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='LogHelper.Companion']/method[@name='logError' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("logError", "(Ljava/lang/String;)V", "")]
			public unsafe void LogError (string log)
			{
				// The message becomes a local reference that the finally block deletes even if the
				// Java call throws.
				IntPtr native_log = JNIEnv.NewString (log);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_log);
					// Calls logError on the Java Companion object behind this peer; the method
					// returns nothing, so only the argument needs freeing.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("logError.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_log);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.quadatro.utils']/class[@name='LogHelper.Companion']/method[@name='logVerbose' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("logVerbose", "(Ljava/lang/String;)V", "")]
			public unsafe void LogVerbose (string log)
			{
				// Same steps as LogError but resolved under the logVerbose name, so the two differ
				// only in which Java method receives the message.
				IntPtr native_log = JNIEnv.NewString (log);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_log);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod ("logVerbose.(Ljava/lang/String;)V", this, __args);
				} finally {
					// The argument reference is released whether or not the Java call succeeded.
					JNIEnv.DeleteLocalRef (native_log);
				}
			}
		}
	}
}
