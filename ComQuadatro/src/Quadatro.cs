/*
 * Exposes a Java class and its Kotlin companion object to C# through JNI. Every call goes through
 * a cached member table that looks up a Java method or field by a "name.signature" string, packs
 * its arguments into a stack-allocated JniArgumentValue array and then invokes it. Quadatro's
 * static methods call Java static methods. The nested CompanionClass calls instance methods of the
 * same names on the object returned by the Companion property, and it adds a few deprecated forms
 * of its own. Each string, and the map in the largest UpdateProfile form, becomes a new JNI local
 * reference that the method deletes in a finally block. Object and callback arguments are passed
 * by the handle their wrapper already holds. The PurchaserInfoUpdated event routes C# handlers
 * into the single Java listener slot through a weakly held implementor object.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Quadatro
{
	/// <summary>
	/// Maps this C# type onto the existing Java class com/quadatro/Quadatro. With DoNotGenerateAcw
	/// set, no Java stub is produced for it, so the Java class itself has to be present in the app
	/// for any lookup below to succeed.
	/// </summary>
	[global::Android.Runtime.Register("com/quadatro/Quadatro", DoNotGenerateAcw=true)]
	public sealed class Quadatro : global::Java.Lang.Object
	{


		/// <summary>
		/// Holds the member table for every static field, static method and constructor call in the
		/// outer class. Each lookup key is a name followed by a JNI signature, for example
		/// "activate.(Landroid/content/Context;Ljava/lang/String;)V". The table caches each
		/// resolved ID, so a key that does not match the Java class exactly fails only when that
		/// member is first used.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/Quadatro", typeof (global::Com.Quadatro.Quadatro));

		/// <summary>
		/// Holds the listener implementor used by the PurchaserInfoUpdated event. The reference is
		/// weak, so this field alone does not keep the implementor alive, and EventHelper replaces
		/// it with a new one when it has been collected.
		/// </summary>
		WeakReference weak_implementor_SetOnPurchaserInfoUpdatedListener;

		/// <summary>
		/// Reads the Java static field named Companion, whose type is Quadatro$Companion. This is
		/// the receiver for every CompanionClass instance method.
		/// </summary>
		[global::Android.Runtime.Register ("Companion")]
		public static global::Com.Quadatro.Quadatro.CompanionClass Companion {
			get {
				// Field keys take the form "fieldName.JNI type descriptor". The part after the dot
				// has to match the declared Java type of the field.
				const string __id = "Companion.Lcom/quadatro/Quadatro$Companion;";

				// Every get reads the field again through JNI and receives a fresh local
				// reference. No value is cached on the C# side.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference to the wrapper, which frees it, so
				// this getter calls no DeleteLocalRef. A null Java field gives a zero handle, and
				// GetObject then returns null.
				return global::Java.Lang.Object.GetObject<global::Com.Quadatro.Quadatro.CompanionClass> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// This exposes the static context field of com/quadatro/Quadatro directly. Writes replace the
		/// Java-side value for every caller in the process.
		/// </summary>
		[global::Android.Runtime.Register ("context")]
		public static global::Android.Content.Context Context {
			get {
				const string __id = "context.Landroid/content/Context;";

				// The value is read again from the Java static field on every access, so a write
				// made on the Java side shows up on the next read.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// Ownership of the local reference passes to the returned Context wrapper in the
				// same way as in the Companion getter.
				return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				const string __id = "context.Landroid/content/Context;";

				// Makes a new local reference to the value's Java object. A null value gives
				// IntPtr.Zero, which stores Java null in the field.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					// The Java field keeps its own reference to the object once the assignment is
					// done, so the local reference is no longer needed after this call.
					_members.StaticFields.SetValue (__id, new JniObjectReference (native_value));
				} finally {
					// The local reference is released even if SetValue throws. Repeated writes on
					// one thread would otherwise fill the JNI local reference table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// This is the JNI class handle for com/quadatro/Quadatro, cached by the member table. The new
		/// modifier hides the base member of the same name, so code inside this class gets the
		/// Quadatro class, not java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// Returns the class handle that the member table resolved for
				// com/quadatro/Quadatro. That handle stays owned by the table, so callers must not
				// delete it.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// This returns the member table shared by the class, so base-class invocation helpers look
		/// up IDs on com/quadatro/Quadatro rather than on a parent class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Base-class helpers take field and method IDs from this table, so they search
			// com/quadatro/Quadatro and not java/lang/Object.
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType below, this tells the Java.Lang.Object base which Java class
		/// and which managed type this binding stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Gives the managed type registered in the member table, which is the sealed Quadatro
		/// type.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this constructor to wrap a Java Quadatro instance that already exists.
		/// The transfer flag says whether this wrapper now owns the given reference.
		/// </summary>
		internal Quadatro (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Creates a new Java Quadatro through its no-argument constructor and binds this wrapper
		/// to it.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe Quadatro () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the runtime has bound this wrapper to an existing Java
			// object. Returning here stops a second Java instance from being created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// "()V" is the JNI signature of a constructor that takes no arguments and returns
			// void.
			const string __id = "()V";
			try {
				// Passing the runtime type lets the member table choose how to create the instance
				// for that type. It returns a local reference to the new Java object.
				var __rm = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// SetHandle takes over the local reference and registers this wrapper as the peer
				// of the new Java object. That has to happen before FinishCreateInstance, which
				// receives this wrapper.
				SetHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				// Completes creation using the same "()V" key. It relies on SetHandle having
				// already bound the Java object to this wrapper.
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Calls the Java static activate(Context, String). The context is passed by the handle its
		/// wrapper holds, and only the string gets a local reference created here.
		/// </summary>
		[global::Android.Runtime.Register("activate", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
		public static unsafe void Activate(global::Android.Content.Context context, string appKey)
		{
			// Converts the C# string into a new Java string local reference. A null appKey gives a
			// zero handle, so Java receives null.
			IntPtr native_appKey = JNIEnv.NewString (appKey);
			try {
				// Allocates two argument slots on the stack. Their order has to match the
				// signature: the context in slot 0 and the string in slot 1.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The cast to Java.Lang.Object is how the handle is read. A null context becomes a
				// zero handle, and the handle stays owned by the context wrapper.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_appKey);
				// Calls the Java static method synchronously on this thread. Whatever it does
				// afterwards, the string's local reference is freed as soon as this call returns.
				_members.StaticMethods.InvokeVoidMethod ("activate.(Landroid/content/Context;Ljava/lang/String;)V", __args);
			} finally {
				// Only the string reference is deleted. The context handle belongs to its wrapper,
				// and deleting it here would leave that wrapper with a dead reference.
				JNIEnv.DeleteLocalRef (native_appKey);
			}
		}

		/// <summary>
		/// Has the same flow as the two-argument Activate, with customerUserId passed as a third
		/// string in slot 2.
		/// </summary>
		[global::Android.Runtime.Register("activate", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void Activate(global::Android.Content.Context context, string appKey, string customerUserId)
		{
			IntPtr native_appKey = JNIEnv.NewString (appKey);
			// Both strings are created before the try block, and each one gets its own matching
			// DeleteLocalRef in the finally block below.
			IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue (native_appKey);
				__args [2] = new JniArgumentValue (native_customerUserId);
				// The three-string-slot signature picks a separate Java overload from the
				// two-argument key, and each key resolves to its own cached ID.
				_members.StaticMethods.InvokeVoidMethod ("activate.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_appKey);
				// Releases the second string. Missing either delete would leak one local reference
				// on every call.
				JNIEnv.DeleteLocalRef (native_customerUserId);
			}
		}

		/// <summary>
		/// Calls the static getPaywalls and hands over a four-parameter Kotlin function as the
		/// callback. The C# side passes no other data and gets nothing back directly.
		/// </summary>
		[global::Android.Runtime.Register("getPaywalls", "(Lkotlin/jvm/functions/Function4;)V", "")]
		public static unsafe void GetPaywalls(global::Kotlin.Jvm.Functions.IFunction4 quadatroCallback)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// The callback has to be a Java.Lang.Object subclass that implements IFunction4. Any
			// other implementation makes this cast throw InvalidCastException. A null callback is
			// passed to Java as null.
			__args [0] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
			// No local reference is created here, so this method, unlike the string-taking ones,
			// has no try/finally.
			_members.StaticMethods.InvokeVoidMethod ("getPaywalls.(Lkotlin/jvm/functions/Function4;)V", __args);
		}

		/// <summary>
		/// Uses the same pattern as GetPaywalls, but the callback is a three-parameter Kotlin
		/// function matching the Function3 signature.
		/// </summary>
		[global::Android.Runtime.Register("getPurchaserInfo", "(Lkotlin/jvm/functions/Function3;)V", "")]
		public static unsafe void GetPurchaserInfo(global::Kotlin.Jvm.Functions.IFunction3 quadatroCallback)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
			// Returns as soon as the Java method returns. When the callback runs is up to the Java
			// side, since the C# side only passes its handle.
			_members.StaticMethods.InvokeVoidMethod ("getPurchaserInfo.(Lkotlin/jvm/functions/Function3;)V", __args);
		}

		/// <summary>
		/// Sends the customer ID string in slot 0 and the one-parameter callback in slot 1, the
		/// order given by the Java signature.
		/// </summary>
		[global::Android.Runtime.Register("identify", "(Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", "")]
		public static unsafe void Identify(string customerUserId, global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
		{
			// A null customerUserId gives a zero handle, which reaches Java as null.
			IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_customerUserId);
				__args [1] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				_members.StaticMethods.InvokeVoidMethod ("identify.(Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", __args);
			} finally {
				// Only the string is released. The callback handle stays owned by the callback's
				// wrapper.
				JNIEnv.DeleteLocalRef (native_customerUserId);
			}
		}

		/// <summary>
		/// Passes a single one-parameter callback and no other data.
		/// </summary>
		[global::Android.Runtime.Register("logout", "(Lkotlin/jvm/functions/Function1;)V", "")]
		public static unsafe void Logout(global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
			_members.StaticMethods.InvokeVoidMethod ("logout.(Lkotlin/jvm/functions/Function1;)V", __args);
		}

		/// <summary>
		/// Marked Obsolete, so a call to it compiles with a "deprecated" warning. It maps to the
		/// Java overload that also takes a variation ID string.
		/// </summary>
		[global::System.Obsolete ("deprecated")]
		[global::Android.Runtime.Register("makePurchase", "(Landroid/app/Activity;Lcom/quadatro/api/entity/containers/Product;Ljava/lang/String;Lkotlin/jvm/functions/Function3;)V", "")]
		public static unsafe void MakePurchase(global::Android.App.Activity activity, global::Com.Quadatro.Api.Entity.Containers.Product product, string variationId, global::Kotlin.Jvm.Functions.IFunction3 quadatroCallback)
		{
			// The variation ID string is the only local reference this overload creates, so it is
			// the only one deleted in finally.
			IntPtr native_variationId = JNIEnv.NewString (variationId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				// Both the activity and the product are passed by their existing handles, and a
				// null for either reaches Java as null.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				__args [1] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
				__args [2] = new JniArgumentValue (native_variationId);
				__args [3] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				// The signature key includes the Product class path, so the Java Product type has
				// to be present for the method lookup to succeed.
				_members.StaticMethods.InvokeVoidMethod ("makePurchase.(Landroid/app/Activity;Lcom/quadatro/api/entity/containers/Product;Ljava/lang/String;Lkotlin/jvm/functions/Function3;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_variationId);
			}
		}

		/// <summary>
		/// Has no string argument, so nothing needs freeing and no try/finally is used. Three
		/// handles are passed in the signature's order.
		/// </summary>
		[global::Android.Runtime.Register("makePurchase", "(Landroid/app/Activity;Lcom/quadatro/api/entity/containers/Product;Lkotlin/jvm/functions/Function3;)V", "")]
		public static unsafe void MakePurchase(global::Android.App.Activity activity, global::Com.Quadatro.Api.Entity.Containers.Product product, global::Kotlin.Jvm.Functions.IFunction3 quadatroCallback)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [3];
			__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
			__args [1] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
			__args [2] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
			_members.StaticMethods.InvokeVoidMethod ("makePurchase.(Landroid/app/Activity;Lcom/quadatro/api/entity/containers/Product;Lkotlin/jvm/functions/Function3;)V", __args);
		}

		/// <summary>
		/// The outer class binds only the callback-only form. The Activity-taking form exists on
		/// CompanionClass alone.
		/// </summary>
		[global::Android.Runtime.Register("restorePurchases", "(Lkotlin/jvm/functions/Function2;)V", "")]
		public static unsafe void RestorePurchases(global::Kotlin.Jvm.Functions.IFunction2 quadatroCallback)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
			// Passes a two-parameter Kotlin function as the only argument.
			_members.StaticMethods.InvokeVoidMethod ("restorePurchases.(Lkotlin/jvm/functions/Function2;)V", __args);
		}

		/// <summary>
		/// Takes no arguments, so a null argument pointer is passed to the invoke call instead of a
		/// stack array.
		/// </summary>
		[global::Android.Runtime.Register("sendSyncMetaInstallRequest", "()V", "")]
		public static unsafe void SendSyncMetaInstallRequest()
		{
			const string __id = "sendSyncMetaInstallRequest.()V";
			try {
				// Because nothing is allocated here, the finally block has nothing to release.
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

		/// <summary>
		/// Stores the listener in the Java class through a static call, so Java keeps a single
		/// listener slot no matter which Quadatro instance sets it. The PurchaserInfoUpdated event
		/// below calls this method.
		/// </summary>
		[global::Android.Runtime.Register("setOnPurchaserInfoUpdatedListener", "(Lcom/quadatro/api/entity/purchaserInfo/OnPurchaserInfoUpdatedListener;)V", "")]
		public static unsafe void SetOnPurchaserInfoUpdatedListener(global::Com.Quadatro.Api.Entity.PurchaserInfo.IOnPurchaserInfoUpdatedListener onPurchaserInfoUpdatedListener)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Passing null clears the Java listener, and the event's remove path relies on that.
			__args [0] = new JniArgumentValue ((onPurchaserInfoUpdatedListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) onPurchaserInfoUpdatedListener).Handle);
			_members.StaticMethods.InvokeVoidMethod ("setOnPurchaserInfoUpdatedListener.(Lcom/quadatro/api/entity/purchaserInfo/OnPurchaserInfoUpdatedListener;)V", __args);
		}

		/// <summary>
		/// Calls the Java no-argument syncPurchases with a null argument pointer.
		/// </summary>
		[global::Android.Runtime.Register("syncPurchases", "()V", "")]
		public static unsafe void SyncPurchases()
		{
			const string __id = "syncPurchases.()V";
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

		/// <summary>
		/// This overload differs only by taking a one-parameter callback, which gives it a separate
		/// signature key and a separate cached method ID.
		/// </summary>
		[global::Android.Runtime.Register("syncPurchases", "(Lkotlin/jvm/functions/Function1;)V", "")]
		public static unsafe void SyncPurchases(global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
			_members.StaticMethods.InvokeVoidMethod ("syncPurchases.(Lkotlin/jvm/functions/Function1;)V", __args);
		}

		/// <summary>
		/// Passes an arbitrary Java object together with a source string to the static
		/// updateAttribution.
		/// </summary>
		[global::Android.Runtime.Register("updateAttribution", "(Ljava/lang/Object;Ljava/lang/String;)V", "")]
		public static unsafe void UpdateAttribution(global::Java.Lang.Object attribution, string source)
		{
			IntPtr native_source = JNIEnv.NewString (source);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The attribution is already typed as Java.Lang.Object, so its Handle is read
				// without a cast. A null attribution reaches Java as null.
				__args [0] = new JniArgumentValue ((attribution == null) ? IntPtr.Zero : attribution.Handle);
				__args [1] = new JniArgumentValue (native_source);
				_members.StaticMethods.InvokeVoidMethod ("updateAttribution.(Ljava/lang/Object;Ljava/lang/String;)V", __args);
			} finally {
				// Only the source string was created here, so only that reference is freed. The
				// attribution handle remains owned by its wrapper.
				JNIEnv.DeleteLocalRef (native_source);
			}
		}

		/// <summary>
		/// Adds networkUserId as a third slot, with both strings freed together in finally.
		/// </summary>
		[global::Android.Runtime.Register("updateAttribution", "(Ljava/lang/Object;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public static unsafe void UpdateAttribution(global::Java.Lang.Object attribution, string source, string networkUserId)
		{
			IntPtr native_source = JNIEnv.NewString (source);
			IntPtr native_networkUserId = JNIEnv.NewString (networkUserId);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((attribution == null) ? IntPtr.Zero : attribution.Handle);
				__args [1] = new JniArgumentValue (native_source);
				__args [2] = new JniArgumentValue (native_networkUserId);
				_members.StaticMethods.InvokeVoidMethod ("updateAttribution.(Ljava/lang/Object;Ljava/lang/String;Ljava/lang/String;)V", __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_source);
				JNIEnv.DeleteLocalRef (native_networkUserId);
			}
		}

		/// <summary>
		/// This is the largest profile overload: fourteen strings, a map of custom attributes and a
		/// callback, passed by position in sixteen slots.
		/// </summary>
		[global::Android.Runtime.Register("updateProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Lkotlin/jvm/functions/Function1;)V", "")]
		public static unsafe void UpdateProfile(string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string appmetricaDeviceId, string firstName, string lastName, string gender, string birthday, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> customAttributes, global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
		{
			// Each of the fourteen strings becomes its own local reference. A null string becomes
			// a zero handle, so Java receives null for any field left out.
			IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
			IntPtr native_email = JNIEnv.NewString (email);
			IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
			IntPtr native_facebookUserId = JNIEnv.NewString (facebookUserId);
			IntPtr native_mixpanelUserId = JNIEnv.NewString (mixpanelUserId);
			IntPtr native_amplitudeUserId = JNIEnv.NewString (amplitudeUserId);
			IntPtr native_amplitudeDeviceId = JNIEnv.NewString (amplitudeDeviceId);
			IntPtr native_appsflyerId = JNIEnv.NewString (appsflyerId);
			IntPtr native_appmetricaProfileId = JNIEnv.NewString (appmetricaProfileId);
			IntPtr native_appmetricaDeviceId = JNIEnv.NewString (appmetricaDeviceId);
			IntPtr native_firstName = JNIEnv.NewString (firstName);
			IntPtr native_lastName = JNIEnv.NewString (lastName);
			IntPtr native_gender = JNIEnv.NewString (gender);
			IntPtr native_birthday = JNIEnv.NewString (birthday);
			// Converts the C# dictionary into a local reference to a java.util.Map, which the Java
			// method receives. A null dictionary gives a zero handle.
			IntPtr native_customAttributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (customAttributes);
			try {
				// Slots 0 to 13 hold the strings in declaration order, slot 14 the map and slot 15
				// the callback. Swapping two string arguments in C# still compiles but sends each
				// value to the other Java parameter.
				JniArgumentValue* __args = stackalloc JniArgumentValue [16];
				__args [0] = new JniArgumentValue (native_customerUserId);
				__args [1] = new JniArgumentValue (native_email);
				__args [2] = new JniArgumentValue (native_phoneNumber);
				__args [3] = new JniArgumentValue (native_facebookUserId);
				__args [4] = new JniArgumentValue (native_mixpanelUserId);
				__args [5] = new JniArgumentValue (native_amplitudeUserId);
				__args [6] = new JniArgumentValue (native_amplitudeDeviceId);
				__args [7] = new JniArgumentValue (native_appsflyerId);
				__args [8] = new JniArgumentValue (native_appmetricaProfileId);
				__args [9] = new JniArgumentValue (native_appmetricaDeviceId);
				__args [10] = new JniArgumentValue (native_firstName);
				__args [11] = new JniArgumentValue (native_lastName);
				__args [12] = new JniArgumentValue (native_gender);
				__args [13] = new JniArgumentValue (native_birthday);
				// The map goes in slot 14, just before the callback, to match the Ljava/util/Map;
				// entry in the signature.
				__args [14] = new JniArgumentValue (native_customAttributes);
				__args [15] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				// Java chooses the overload by exact signature, so this key with fourteen String
				// entries and a Map can only resolve to the sixteen-parameter Java method.
				_members.StaticMethods.InvokeVoidMethod ("updateProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Lkotlin/jvm/functions/Function1;)V", __args);
			} finally {
				// Frees all fifteen local references made above: the fourteen strings and the map.
				// The callback handle is not freed.
				JNIEnv.DeleteLocalRef (native_customerUserId);
				JNIEnv.DeleteLocalRef (native_email);
				JNIEnv.DeleteLocalRef (native_phoneNumber);
				JNIEnv.DeleteLocalRef (native_facebookUserId);
				JNIEnv.DeleteLocalRef (native_mixpanelUserId);
				JNIEnv.DeleteLocalRef (native_amplitudeUserId);
				JNIEnv.DeleteLocalRef (native_amplitudeDeviceId);
				JNIEnv.DeleteLocalRef (native_appsflyerId);
				JNIEnv.DeleteLocalRef (native_appmetricaProfileId);
				JNIEnv.DeleteLocalRef (native_appmetricaDeviceId);
				JNIEnv.DeleteLocalRef (native_firstName);
				JNIEnv.DeleteLocalRef (native_lastName);
				JNIEnv.DeleteLocalRef (native_gender);
				JNIEnv.DeleteLocalRef (native_birthday);
				// The map reference is freed last. It was created by the JavaDictionary
				// conversion, so it has to be released here like the strings.
				JNIEnv.DeleteLocalRef (native_customAttributes);
			}
		}

		/// <summary>
		/// Takes the same fourteen strings as the form above but no attribute map, so the callback
		/// moves from slot 15 to slot 14.
		/// </summary>
		[global::Android.Runtime.Register("updateProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", "")]
		public static unsafe void UpdateProfile(string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string appmetricaDeviceId, string firstName, string lastName, string gender, string birthday, global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
		{
			IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
			IntPtr native_email = JNIEnv.NewString (email);
			IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
			IntPtr native_facebookUserId = JNIEnv.NewString (facebookUserId);
			IntPtr native_mixpanelUserId = JNIEnv.NewString (mixpanelUserId);
			IntPtr native_amplitudeUserId = JNIEnv.NewString (amplitudeUserId);
			IntPtr native_amplitudeDeviceId = JNIEnv.NewString (amplitudeDeviceId);
			IntPtr native_appsflyerId = JNIEnv.NewString (appsflyerId);
			IntPtr native_appmetricaProfileId = JNIEnv.NewString (appmetricaProfileId);
			IntPtr native_appmetricaDeviceId = JNIEnv.NewString (appmetricaDeviceId);
			IntPtr native_firstName = JNIEnv.NewString (firstName);
			IntPtr native_lastName = JNIEnv.NewString (lastName);
			IntPtr native_gender = JNIEnv.NewString (gender);
			IntPtr native_birthday = JNIEnv.NewString (birthday);
			try {
				// Fifteen slots: indices 0 to 13 are strings and index 14 is the callback.
				JniArgumentValue* __args = stackalloc JniArgumentValue [15];
				__args [0] = new JniArgumentValue (native_customerUserId);
				__args [1] = new JniArgumentValue (native_email);
				__args [2] = new JniArgumentValue (native_phoneNumber);
				__args [3] = new JniArgumentValue (native_facebookUserId);
				__args [4] = new JniArgumentValue (native_mixpanelUserId);
				__args [5] = new JniArgumentValue (native_amplitudeUserId);
				__args [6] = new JniArgumentValue (native_amplitudeDeviceId);
				__args [7] = new JniArgumentValue (native_appsflyerId);
				__args [8] = new JniArgumentValue (native_appmetricaProfileId);
				__args [9] = new JniArgumentValue (native_appmetricaDeviceId);
				__args [10] = new JniArgumentValue (native_firstName);
				__args [11] = new JniArgumentValue (native_lastName);
				__args [12] = new JniArgumentValue (native_gender);
				__args [13] = new JniArgumentValue (native_birthday);
				__args [14] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				// The signature lists fourteen String entries and then Function1. This key has to
				// stay distinct from the map-taking key so that each resolves to its own overload.
				_members.StaticMethods.InvokeVoidMethod ("updateProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", __args);
			} finally {
				// Frees the fourteen string references. No map was created in this overload.
				JNIEnv.DeleteLocalRef (native_customerUserId);
				JNIEnv.DeleteLocalRef (native_email);
				JNIEnv.DeleteLocalRef (native_phoneNumber);
				JNIEnv.DeleteLocalRef (native_facebookUserId);
				JNIEnv.DeleteLocalRef (native_mixpanelUserId);
				JNIEnv.DeleteLocalRef (native_amplitudeUserId);
				JNIEnv.DeleteLocalRef (native_amplitudeDeviceId);
				JNIEnv.DeleteLocalRef (native_appsflyerId);
				JNIEnv.DeleteLocalRef (native_appmetricaProfileId);
				JNIEnv.DeleteLocalRef (native_appmetricaDeviceId);
				JNIEnv.DeleteLocalRef (native_firstName);
				JNIEnv.DeleteLocalRef (native_lastName);
				JNIEnv.DeleteLocalRef (native_gender);
				JNIEnv.DeleteLocalRef (native_birthday);
			}
		}

		/// <summary>
		/// Compared with the fifteen-slot form, this form drops the tenth string parameter.
		/// firstName therefore moves from index 10 to index 9, and the callback lands at index 13.
		/// </summary>
		[global::Android.Runtime.Register("updateProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", "")]
		public static unsafe void UpdateProfile(string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string firstName, string lastName, string gender, string birthday, global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
		{
			IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
			IntPtr native_email = JNIEnv.NewString (email);
			IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
			IntPtr native_facebookUserId = JNIEnv.NewString (facebookUserId);
			IntPtr native_mixpanelUserId = JNIEnv.NewString (mixpanelUserId);
			IntPtr native_amplitudeUserId = JNIEnv.NewString (amplitudeUserId);
			IntPtr native_amplitudeDeviceId = JNIEnv.NewString (amplitudeDeviceId);
			IntPtr native_appsflyerId = JNIEnv.NewString (appsflyerId);
			IntPtr native_appmetricaProfileId = JNIEnv.NewString (appmetricaProfileId);
			IntPtr native_firstName = JNIEnv.NewString (firstName);
			IntPtr native_lastName = JNIEnv.NewString (lastName);
			IntPtr native_gender = JNIEnv.NewString (gender);
			IntPtr native_birthday = JNIEnv.NewString (birthday);
			try {
				// Fourteen slots: thirteen strings followed by the callback.
				JniArgumentValue* __args = stackalloc JniArgumentValue [14];
				__args [0] = new JniArgumentValue (native_customerUserId);
				__args [1] = new JniArgumentValue (native_email);
				__args [2] = new JniArgumentValue (native_phoneNumber);
				__args [3] = new JniArgumentValue (native_facebookUserId);
				__args [4] = new JniArgumentValue (native_mixpanelUserId);
				__args [5] = new JniArgumentValue (native_amplitudeUserId);
				__args [6] = new JniArgumentValue (native_amplitudeDeviceId);
				__args [7] = new JniArgumentValue (native_appsflyerId);
				__args [8] = new JniArgumentValue (native_appmetricaProfileId);
				// Index 9 holds firstName here, one position earlier than in the fifteen-slot
				// overload, because one string parameter is left out before it.
				__args [9] = new JniArgumentValue (native_firstName);
				__args [10] = new JniArgumentValue (native_lastName);
				__args [11] = new JniArgumentValue (native_gender);
				__args [12] = new JniArgumentValue (native_birthday);
				__args [13] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				// The signature has thirteen String entries. Adding or removing a string parameter
				// means editing this key, the stackalloc size and every index after the change.
				_members.StaticMethods.InvokeVoidMethod ("updateProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", __args);
			} finally {
				// Thirteen deletes, one for each string created above.
				JNIEnv.DeleteLocalRef (native_customerUserId);
				JNIEnv.DeleteLocalRef (native_email);
				JNIEnv.DeleteLocalRef (native_phoneNumber);
				JNIEnv.DeleteLocalRef (native_facebookUserId);
				JNIEnv.DeleteLocalRef (native_mixpanelUserId);
				JNIEnv.DeleteLocalRef (native_amplitudeUserId);
				JNIEnv.DeleteLocalRef (native_amplitudeDeviceId);
				JNIEnv.DeleteLocalRef (native_appsflyerId);
				JNIEnv.DeleteLocalRef (native_appmetricaProfileId);
				JNIEnv.DeleteLocalRef (native_firstName);
				JNIEnv.DeleteLocalRef (native_lastName);
				JNIEnv.DeleteLocalRef (native_gender);
				JNIEnv.DeleteLocalRef (native_birthday);
			}
		}

		/// <summary>
		/// Drops both the ninth and tenth string parameters of the fifteen-slot form. firstName
		/// moves to index 8, and the callback sits at index 12 of thirteen slots.
		/// </summary>
		[global::Android.Runtime.Register("updateProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", "")]
		public static unsafe void UpdateProfile(string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string firstName, string lastName, string gender, string birthday, global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
		{
			IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
			IntPtr native_email = JNIEnv.NewString (email);
			IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
			IntPtr native_facebookUserId = JNIEnv.NewString (facebookUserId);
			IntPtr native_mixpanelUserId = JNIEnv.NewString (mixpanelUserId);
			IntPtr native_amplitudeUserId = JNIEnv.NewString (amplitudeUserId);
			IntPtr native_amplitudeDeviceId = JNIEnv.NewString (amplitudeDeviceId);
			IntPtr native_appsflyerId = JNIEnv.NewString (appsflyerId);
			IntPtr native_firstName = JNIEnv.NewString (firstName);
			IntPtr native_lastName = JNIEnv.NewString (lastName);
			IntPtr native_gender = JNIEnv.NewString (gender);
			IntPtr native_birthday = JNIEnv.NewString (birthday);
			try {
				// Thirteen slots: twelve strings and the callback.
				JniArgumentValue* __args = stackalloc JniArgumentValue [13];
				__args [0] = new JniArgumentValue (native_customerUserId);
				__args [1] = new JniArgumentValue (native_email);
				__args [2] = new JniArgumentValue (native_phoneNumber);
				__args [3] = new JniArgumentValue (native_facebookUserId);
				__args [4] = new JniArgumentValue (native_mixpanelUserId);
				__args [5] = new JniArgumentValue (native_amplitudeUserId);
				__args [6] = new JniArgumentValue (native_amplitudeDeviceId);
				__args [7] = new JniArgumentValue (native_appsflyerId);
				// firstName lands at index 8 because two string parameters before it are left out
				// in this overload.
				__args [8] = new JniArgumentValue (native_firstName);
				__args [9] = new JniArgumentValue (native_lastName);
				__args [10] = new JniArgumentValue (native_gender);
				__args [11] = new JniArgumentValue (native_birthday);
				__args [12] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				// Twelve String entries and then Function1. This key resolves to the smallest Java
				// updateProfile overload.
				_members.StaticMethods.InvokeVoidMethod ("updateProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", __args);
			} finally {
				// Twelve deletes, matching the twelve strings created above.
				JNIEnv.DeleteLocalRef (native_customerUserId);
				JNIEnv.DeleteLocalRef (native_email);
				JNIEnv.DeleteLocalRef (native_phoneNumber);
				JNIEnv.DeleteLocalRef (native_facebookUserId);
				JNIEnv.DeleteLocalRef (native_mixpanelUserId);
				JNIEnv.DeleteLocalRef (native_amplitudeUserId);
				JNIEnv.DeleteLocalRef (native_amplitudeDeviceId);
				JNIEnv.DeleteLocalRef (native_appsflyerId);
				JNIEnv.DeleteLocalRef (native_firstName);
				JNIEnv.DeleteLocalRef (native_lastName);
				JNIEnv.DeleteLocalRef (native_gender);
				JNIEnv.DeleteLocalRef (native_birthday);
			}
		}

		/// <summary>
		/// Sends four purchase strings, a Product object and a two-parameter callback to the static
		/// validatePurchase.
		/// </summary>
		[global::Android.Runtime.Register("validatePurchase", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/quadatro/api/entity/containers/Product;Lkotlin/jvm/functions/Function2;)V", "")]
		public static unsafe void ValidatePurchase(string purchaseType, string productId, string purchaseToken, string purchaseOrderId, global::Com.Quadatro.Api.Entity.Containers.Product product, global::Kotlin.Jvm.Functions.IFunction2 quadatroCallback)
		{
			IntPtr native_purchaseType = JNIEnv.NewString (purchaseType);
			IntPtr native_productId = JNIEnv.NewString (productId);
			IntPtr native_purchaseToken = JNIEnv.NewString (purchaseToken);
			IntPtr native_purchaseOrderId = JNIEnv.NewString (purchaseOrderId);
			try {
				// Six slots: indices 0 to 3 hold strings, 4 the product and 5 the callback.
				JniArgumentValue* __args = stackalloc JniArgumentValue [6];
				__args [0] = new JniArgumentValue (native_purchaseType);
				__args [1] = new JniArgumentValue (native_productId);
				__args [2] = new JniArgumentValue (native_purchaseToken);
				__args [3] = new JniArgumentValue (native_purchaseOrderId);
				// The product is borrowed by handle, and a null product reaches Java as null.
				__args [4] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
				__args [5] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				_members.StaticMethods.InvokeVoidMethod ("validatePurchase.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/quadatro/api/entity/containers/Product;Lkotlin/jvm/functions/Function2;)V", __args);
			} finally {
				// Frees the four string references. The product and callback handles are left with
				// their wrappers.
				JNIEnv.DeleteLocalRef (native_purchaseType);
				JNIEnv.DeleteLocalRef (native_productId);
				JNIEnv.DeleteLocalRef (native_purchaseToken);
				JNIEnv.DeleteLocalRef (native_purchaseOrderId);
			}
		}

		/// <summary>
		/// Like the six-slot form without the product, so the callback moves from slot 5 to slot 4.
		/// </summary>
		[global::Android.Runtime.Register("validatePurchase", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public static unsafe void ValidatePurchase(string purchaseType, string productId, string purchaseToken, string purchaseOrderId, global::Kotlin.Jvm.Functions.IFunction2 quadatroCallback)
		{
			IntPtr native_purchaseType = JNIEnv.NewString (purchaseType);
			IntPtr native_productId = JNIEnv.NewString (productId);
			IntPtr native_purchaseToken = JNIEnv.NewString (purchaseToken);
			IntPtr native_purchaseOrderId = JNIEnv.NewString (purchaseOrderId);
			try {
				// Five slots: four strings and then the callback.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				__args [0] = new JniArgumentValue (native_purchaseType);
				__args [1] = new JniArgumentValue (native_productId);
				__args [2] = new JniArgumentValue (native_purchaseToken);
				__args [3] = new JniArgumentValue (native_purchaseOrderId);
				__args [4] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				_members.StaticMethods.InvokeVoidMethod ("validatePurchase.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", __args);
			} finally {
				// Releases all four strings, including purchaseOrderId.
				JNIEnv.DeleteLocalRef (native_purchaseType);
				JNIEnv.DeleteLocalRef (native_productId);
				JNIEnv.DeleteLocalRef (native_purchaseToken);
				JNIEnv.DeleteLocalRef (native_purchaseOrderId);
			}
		}

		/// <summary>
		/// The smallest validatePurchase form has no order ID and no product: three strings and the
		/// callback in four slots.
		/// </summary>
		[global::Android.Runtime.Register("validatePurchase", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
		public static unsafe void ValidatePurchase(string purchaseType, string productId, string purchaseToken, global::Kotlin.Jvm.Functions.IFunction2 quadatroCallback)
		{
			IntPtr native_purchaseType = JNIEnv.NewString (purchaseType);
			IntPtr native_productId = JNIEnv.NewString (productId);
			IntPtr native_purchaseToken = JNIEnv.NewString (purchaseToken);
			try {
				// Four slots, with the callback at index 3.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_purchaseType);
				__args [1] = new JniArgumentValue (native_productId);
				__args [2] = new JniArgumentValue (native_purchaseToken);
				__args [3] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				_members.StaticMethods.InvokeVoidMethod ("validatePurchase.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", __args);
			} finally {
				// Three deletes, one for each string created above.
				JNIEnv.DeleteLocalRef (native_purchaseType);
				JNIEnv.DeleteLocalRef (native_productId);
				JNIEnv.DeleteLocalRef (native_purchaseToken);
			}
		}

		/// <summary>
		/// This class wraps the Kotlin companion object. Its methods are instance calls on the
		/// single Companion instance, while the static methods on Quadatro call the Java static forms
		/// directly. Both routes reach methods with the same names and signatures.
		/// </summary>
		[global::Android.Runtime.Register ("com/quadatro/Quadatro$Companion", DoNotGenerateAcw=true)]
		public sealed class CompanionClass : global::Java.Lang.Object
		{


			/// <summary>
			/// The companion has its own member table, keyed on the nested class name with '$'. Its
			/// method IDs are not shared with the outer Quadatro table.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/quadatro/Quadatro$Companion", typeof (global::Com.Quadatro.Quadatro.CompanionClass));

			/// <summary>
			/// Returns the Java class handle for Quadatro$Companion from this nested table. It
			/// differs from the outer class's class_ref.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Base-class helpers on a CompanionClass instance look up IDs in the companion's table
			/// rather than the outer table.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the companion's Java class to the Java.Lang.Object base.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports CompanionClass as the managed type that goes with the companion's Java
			/// class.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// The runtime uses this constructor to wrap the Java Companion instance returned by
			/// Quadatro.Companion. Application code has no public way to create a CompanionClass.
			/// </summary>
			internal CompanionClass (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			/// <summary>
			/// Goes through the companion's getContext and setContext methods rather than reading
			/// the outer class's static field directly. Each access makes a JNI call.
			/// </summary>
			public unsafe global::Android.Content.Context Context {
				[global::Android.Runtime.Register ("getContext", "()Landroid/content/Context;", "")]
				get {
					const string __id = "getContext.()Landroid/content/Context;";
					// Calls getContext on this instance without virtual dispatch. The result is a
					// local reference, and the wrapper returned below takes ownership of it.
					var __rm = _members.InstanceMethods.InvokeNonvirtualObjectMethod (__id, this, null);
					// TransferLocalRef lets the Context wrapper free the returned reference. A
					// null result gives null.
					return global::Java.Lang.Object.GetObject<global::Android.Content.Context> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				}
				[global::Android.Runtime.Register ("setContext", "(Landroid/content/Context;)V", "")]
				set {
					const string __id = "setContext.(Landroid/content/Context;)V";
					// One slot holds the new context handle.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value passes Java null to setContext. The handle stays owned by the
					// value's wrapper.
					__args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					// This is a nonvirtual instance call with this wrapper as the receiver, so the
					// companion object's Java reference has to still be valid.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				}
			}

			/// <summary>
			/// Does the same as the static Activate, but on the companion object, using its own
			/// member table.
			/// </summary>
			[global::Android.Runtime.Register ("activate", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
			public unsafe void Activate (global::Android.Content.Context context, string appKey)
			{
				// The key matches the outer class's activate key. The lookup runs in the
				// companion's table as an instance method, so the two IDs are cached separately.
				const string __id = "activate.(Landroid/content/Context;Ljava/lang/String;)V";
				IntPtr native_appKey = JNIEnv.NewString (appKey);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					__args [1] = new JniArgumentValue (native_appKey);
					// Nonvirtual dispatch calls Quadatro$Companion's own method directly. No
					// method table lookup on the receiver is needed.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					// The string reference is freed after the call, exactly as in the static form.
					JNIEnv.DeleteLocalRef (native_appKey);
				}
			}

			[global::Android.Runtime.Register ("activate", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V", "")]
			public unsafe void Activate (global::Android.Content.Context context, string appKey, string customerUserId)
			{
				// Three-argument activate on the companion, with customerUserId in slot 2.
				const string __id = "activate.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)V";
				IntPtr native_appKey = JNIEnv.NewString (appKey);
				IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
					__args [1] = new JniArgumentValue (native_appKey);
					__args [2] = new JniArgumentValue (native_customerUserId);
					// Uses the same receiver and dispatch as the two-argument form, with three
					// slots.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_appKey);
					// Frees both strings created above.
					JNIEnv.DeleteLocalRef (native_customerUserId);
				}
			}

			[global::Android.Runtime.Register ("getPaywalls", "(Lkotlin/jvm/functions/Function4;)V", "")]
			public unsafe void GetPaywalls (global::Kotlin.Jvm.Functions.IFunction4 quadatroCallback)
			{
				// Companion form of getPaywalls, with one callback slot.
				const string __id = "getPaywalls.(Lkotlin/jvm/functions/Function4;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				// No local references are created, so no finally block is needed.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Deprecated and found only on the companion. It takes a context and a four-parameter
			/// callback, and the outer class has nothing matching it.
			/// </summary>
			[global::System.Obsolete ("deprecated")]
			[global::Android.Runtime.Register ("getPurchaseContainers", "(Landroid/content/Context;Lkotlin/jvm/functions/Function4;)V", "")]
			public unsafe void GetPurchaseContainers (global::Android.Content.Context context, global::Kotlin.Jvm.Functions.IFunction4 quadatroCallback)
			{
				const string __id = "getPurchaseContainers.(Landroid/content/Context;Lkotlin/jvm/functions/Function4;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// Context in slot 0 and the callback in slot 1. Either one may be null.
				__args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
				__args [1] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Companion form of getPurchaserInfo, which takes a three-parameter callback.
			/// </summary>
			[global::Android.Runtime.Register ("getPurchaserInfo", "(Lkotlin/jvm/functions/Function3;)V", "")]
			public unsafe void GetPurchaserInfo (global::Kotlin.Jvm.Functions.IFunction3 quadatroCallback)
			{
				const string __id = "getPurchaserInfo.(Lkotlin/jvm/functions/Function3;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				// Only borrowed handles are passed, so nothing is freed afterwards.
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Companion form of identify: a string and then a one-parameter callback.
			/// </summary>
			[global::Android.Runtime.Register ("identify", "(Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", "")]
			public unsafe void Identify (string customerUserId, global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
			{
				const string __id = "identify.(Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V";
				// The string's local reference is created before the try block and deleted in its
				// finally block.
				IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (native_customerUserId);
					__args [1] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_customerUserId);
				}
			}

			/// <summary>
			/// Companion form of logout, with one callback slot.
			/// </summary>
			[global::Android.Runtime.Register ("logout", "(Lkotlin/jvm/functions/Function1;)V", "")]
			public unsafe void Logout (global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
			{
				const string __id = "logout.(Lkotlin/jvm/functions/Function1;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Deprecated companion makePurchase that also takes a variation ID string.
			/// </summary>
			[global::System.Obsolete ("deprecated")]
			[global::Android.Runtime.Register ("makePurchase", "(Landroid/app/Activity;Lcom/quadatro/api/entity/containers/Product;Ljava/lang/String;Lkotlin/jvm/functions/Function3;)V", "")]
			public unsafe void MakePurchase (global::Android.App.Activity activity, global::Com.Quadatro.Api.Entity.Containers.Product product, string variationId, global::Kotlin.Jvm.Functions.IFunction3 quadatroCallback)
			{
				const string __id = "makePurchase.(Landroid/app/Activity;Lcom/quadatro/api/entity/containers/Product;Ljava/lang/String;Lkotlin/jvm/functions/Function3;)V";
				// The variation ID is the only reference created here, and it is freed in finally.
				IntPtr native_variationId = JNIEnv.NewString (variationId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [4];
					__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
					__args [1] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
					__args [2] = new JniArgumentValue (native_variationId);
					__args [3] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
					// Four slots are passed: activity, product, string and callback, in the
					// signature's order.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_variationId);
				}
			}

			/// <summary>
			/// Companion makePurchase without a variation ID. It holds only borrowed handles, so it
			/// has no try/finally.
			/// </summary>
			[global::Android.Runtime.Register ("makePurchase", "(Landroid/app/Activity;Lcom/quadatro/api/entity/containers/Product;Lkotlin/jvm/functions/Function3;)V", "")]
			public unsafe void MakePurchase (global::Android.App.Activity activity, global::Com.Quadatro.Api.Entity.Containers.Product product, global::Kotlin.Jvm.Functions.IFunction3 quadatroCallback)
			{
				const string __id = "makePurchase.(Landroid/app/Activity;Lcom/quadatro/api/entity/containers/Product;Lkotlin/jvm/functions/Function3;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				__args [1] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
				__args [2] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Deprecated companion-only restorePurchases that also takes an Activity before the
			/// callback.
			/// </summary>
			[global::System.Obsolete ("deprecated")]
			[global::Android.Runtime.Register ("restorePurchases", "(Landroid/app/Activity;Lkotlin/jvm/functions/Function2;)V", "")]
			public unsafe void RestorePurchases (global::Android.App.Activity activity, global::Kotlin.Jvm.Functions.IFunction2 quadatroCallback)
			{
				const string __id = "restorePurchases.(Landroid/app/Activity;Lkotlin/jvm/functions/Function2;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The activity goes first and the callback second. Either may be null.
				__args [0] = new JniArgumentValue ((activity == null) ? IntPtr.Zero : ((global::Java.Lang.Object) activity).Handle);
				__args [1] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Callback-only restorePurchases, matching the static form in the outer class.
			/// </summary>
			[global::Android.Runtime.Register ("restorePurchases", "(Lkotlin/jvm/functions/Function2;)V", "")]
			public unsafe void RestorePurchases (global::Kotlin.Jvm.Functions.IFunction2 quadatroCallback)
			{
				const string __id = "restorePurchases.(Lkotlin/jvm/functions/Function2;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}

			[global::Android.Runtime.Register ("sendSyncMetaInstallRequest", "()V", "")]
			public unsafe void SendSyncMetaInstallRequest ()
			{
				// The no-argument form passes a null argument pointer.
				const string __id = "sendSyncMetaInstallRequest.()V";
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			}

			/// <summary>
			/// Deprecated, companion-only form that takes an application context. It has its own
			/// signature key, separate from the no-argument form.
			/// </summary>
			[global::System.Obsolete ("deprecated")]
			[global::Android.Runtime.Register ("sendSyncMetaInstallRequest", "(Landroid/content/Context;)V", "")]
			public unsafe void SendSyncMetaInstallRequest (global::Android.Content.Context applicationContext)
			{
				const string __id = "sendSyncMetaInstallRequest.(Landroid/content/Context;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// The context handle is borrowed, and a null one reaches Java as null.
				__args [0] = new JniArgumentValue ((applicationContext == null) ? IntPtr.Zero : ((global::Java.Lang.Object) applicationContext).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// The no-argument syncPurchases on the companion object.
			/// </summary>
			[global::Android.Runtime.Register ("syncPurchases", "()V", "")]
			public unsafe void SyncPurchases ()
			{
				const string __id = "syncPurchases.()V";
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, null);
			}

			/// <summary>
			/// syncPurchases with a one-parameter callback, found through its own signature key.
			/// </summary>
			[global::Android.Runtime.Register ("syncPurchases", "(Lkotlin/jvm/functions/Function1;)V", "")]
			public unsafe void SyncPurchases (global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
			{
				const string __id = "syncPurchases.(Lkotlin/jvm/functions/Function1;)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
				_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
			}

			/// <summary>
			/// Companion updateAttribution with an attribution object and a source string.
			/// </summary>
			[global::Android.Runtime.Register ("updateAttribution", "(Ljava/lang/Object;Ljava/lang/String;)V", "")]
			public unsafe void UpdateAttribution (global::Java.Lang.Object attribution, string source)
			{
				const string __id = "updateAttribution.(Ljava/lang/Object;Ljava/lang/String;)V";
				IntPtr native_source = JNIEnv.NewString (source);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					// No cast is needed because the parameter is already a Java.Lang.Object.
					__args [0] = new JniArgumentValue ((attribution == null) ? IntPtr.Zero : attribution.Handle);
					__args [1] = new JniArgumentValue (native_source);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_source);
				}
			}

			/// <summary>
			/// Three-slot attribution form, adding networkUserId.
			/// </summary>
			[global::Android.Runtime.Register ("updateAttribution", "(Ljava/lang/Object;Ljava/lang/String;Ljava/lang/String;)V", "")]
			public unsafe void UpdateAttribution (global::Java.Lang.Object attribution, string source, string networkUserId)
			{
				const string __id = "updateAttribution.(Ljava/lang/Object;Ljava/lang/String;Ljava/lang/String;)V";
				IntPtr native_source = JNIEnv.NewString (source);
				IntPtr native_networkUserId = JNIEnv.NewString (networkUserId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [3];
					__args [0] = new JniArgumentValue ((attribution == null) ? IntPtr.Zero : attribution.Handle);
					__args [1] = new JniArgumentValue (native_source);
					__args [2] = new JniArgumentValue (native_networkUserId);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_source);
					// Frees both strings created for this call.
					JNIEnv.DeleteLocalRef (native_networkUserId);
				}
			}

			/// <summary>
			/// Companion form of the sixteen-slot profile update, with the same slot layout as the
			/// static version.
			/// </summary>
			[global::Android.Runtime.Register ("updateProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Lkotlin/jvm/functions/Function1;)V", "")]
			public unsafe void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string appmetricaDeviceId, string firstName, string lastName, string gender, string birthday, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> customAttributes, global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
			{
				// The instance-method key has the same text as the static key but is resolved in
				// the companion table.
				const string __id = "updateProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;Lkotlin/jvm/functions/Function1;)V";
				IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
				IntPtr native_email = JNIEnv.NewString (email);
				IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
				IntPtr native_facebookUserId = JNIEnv.NewString (facebookUserId);
				IntPtr native_mixpanelUserId = JNIEnv.NewString (mixpanelUserId);
				IntPtr native_amplitudeUserId = JNIEnv.NewString (amplitudeUserId);
				IntPtr native_amplitudeDeviceId = JNIEnv.NewString (amplitudeDeviceId);
				IntPtr native_appsflyerId = JNIEnv.NewString (appsflyerId);
				IntPtr native_appmetricaProfileId = JNIEnv.NewString (appmetricaProfileId);
				IntPtr native_appmetricaDeviceId = JNIEnv.NewString (appmetricaDeviceId);
				IntPtr native_firstName = JNIEnv.NewString (firstName);
				IntPtr native_lastName = JNIEnv.NewString (lastName);
				IntPtr native_gender = JNIEnv.NewString (gender);
				IntPtr native_birthday = JNIEnv.NewString (birthday);
				// Converts the attribute dictionary into a Java Map local reference, which is
				// freed in the finally block below.
				IntPtr native_customAttributes = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (customAttributes);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [16];
					__args [0] = new JniArgumentValue (native_customerUserId);
					__args [1] = new JniArgumentValue (native_email);
					__args [2] = new JniArgumentValue (native_phoneNumber);
					__args [3] = new JniArgumentValue (native_facebookUserId);
					__args [4] = new JniArgumentValue (native_mixpanelUserId);
					__args [5] = new JniArgumentValue (native_amplitudeUserId);
					__args [6] = new JniArgumentValue (native_amplitudeDeviceId);
					__args [7] = new JniArgumentValue (native_appsflyerId);
					__args [8] = new JniArgumentValue (native_appmetricaProfileId);
					__args [9] = new JniArgumentValue (native_appmetricaDeviceId);
					__args [10] = new JniArgumentValue (native_firstName);
					__args [11] = new JniArgumentValue (native_lastName);
					__args [12] = new JniArgumentValue (native_gender);
					__args [13] = new JniArgumentValue (native_birthday);
					__args [14] = new JniArgumentValue (native_customAttributes);
					__args [15] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
					// Sixteen slots are passed with this companion wrapper as the receiver.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_customerUserId);
					JNIEnv.DeleteLocalRef (native_email);
					JNIEnv.DeleteLocalRef (native_phoneNumber);
					JNIEnv.DeleteLocalRef (native_facebookUserId);
					JNIEnv.DeleteLocalRef (native_mixpanelUserId);
					JNIEnv.DeleteLocalRef (native_amplitudeUserId);
					JNIEnv.DeleteLocalRef (native_amplitudeDeviceId);
					JNIEnv.DeleteLocalRef (native_appsflyerId);
					JNIEnv.DeleteLocalRef (native_appmetricaProfileId);
					JNIEnv.DeleteLocalRef (native_appmetricaDeviceId);
					JNIEnv.DeleteLocalRef (native_firstName);
					JNIEnv.DeleteLocalRef (native_lastName);
					JNIEnv.DeleteLocalRef (native_gender);
					JNIEnv.DeleteLocalRef (native_birthday);
					// The map reference is freed along with the fourteen strings.
					JNIEnv.DeleteLocalRef (native_customAttributes);
				}
			}

			/// <summary>
			/// Companion fifteen-slot profile form without the attribute map.
			/// </summary>
			[global::Android.Runtime.Register ("updateProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", "")]
			public unsafe void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string appmetricaDeviceId, string firstName, string lastName, string gender, string birthday, global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
			{
				const string __id = "updateProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V";
				IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
				IntPtr native_email = JNIEnv.NewString (email);
				IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
				IntPtr native_facebookUserId = JNIEnv.NewString (facebookUserId);
				IntPtr native_mixpanelUserId = JNIEnv.NewString (mixpanelUserId);
				IntPtr native_amplitudeUserId = JNIEnv.NewString (amplitudeUserId);
				IntPtr native_amplitudeDeviceId = JNIEnv.NewString (amplitudeDeviceId);
				IntPtr native_appsflyerId = JNIEnv.NewString (appsflyerId);
				IntPtr native_appmetricaProfileId = JNIEnv.NewString (appmetricaProfileId);
				IntPtr native_appmetricaDeviceId = JNIEnv.NewString (appmetricaDeviceId);
				IntPtr native_firstName = JNIEnv.NewString (firstName);
				IntPtr native_lastName = JNIEnv.NewString (lastName);
				IntPtr native_gender = JNIEnv.NewString (gender);
				IntPtr native_birthday = JNIEnv.NewString (birthday);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [15];
					__args [0] = new JniArgumentValue (native_customerUserId);
					__args [1] = new JniArgumentValue (native_email);
					__args [2] = new JniArgumentValue (native_phoneNumber);
					__args [3] = new JniArgumentValue (native_facebookUserId);
					__args [4] = new JniArgumentValue (native_mixpanelUserId);
					__args [5] = new JniArgumentValue (native_amplitudeUserId);
					__args [6] = new JniArgumentValue (native_amplitudeDeviceId);
					__args [7] = new JniArgumentValue (native_appsflyerId);
					__args [8] = new JniArgumentValue (native_appmetricaProfileId);
					__args [9] = new JniArgumentValue (native_appmetricaDeviceId);
					__args [10] = new JniArgumentValue (native_firstName);
					__args [11] = new JniArgumentValue (native_lastName);
					__args [12] = new JniArgumentValue (native_gender);
					__args [13] = new JniArgumentValue (native_birthday);
					__args [14] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
					// The callback sits at index 14, right after the fourteen strings.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_customerUserId);
					JNIEnv.DeleteLocalRef (native_email);
					JNIEnv.DeleteLocalRef (native_phoneNumber);
					JNIEnv.DeleteLocalRef (native_facebookUserId);
					JNIEnv.DeleteLocalRef (native_mixpanelUserId);
					JNIEnv.DeleteLocalRef (native_amplitudeUserId);
					JNIEnv.DeleteLocalRef (native_amplitudeDeviceId);
					JNIEnv.DeleteLocalRef (native_appsflyerId);
					JNIEnv.DeleteLocalRef (native_appmetricaProfileId);
					JNIEnv.DeleteLocalRef (native_appmetricaDeviceId);
					JNIEnv.DeleteLocalRef (native_firstName);
					JNIEnv.DeleteLocalRef (native_lastName);
					JNIEnv.DeleteLocalRef (native_gender);
					JNIEnv.DeleteLocalRef (native_birthday);
				}
			}

			/// <summary>
			/// Companion fourteen-slot form. One string parameter is left out compared with the
			/// fifteen-slot form, so firstName sits at index 9.
			/// </summary>
			[global::Android.Runtime.Register ("updateProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", "")]
			public unsafe void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string appmetricaProfileId, string firstName, string lastName, string gender, string birthday, global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
			{
				const string __id = "updateProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V";
				IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
				IntPtr native_email = JNIEnv.NewString (email);
				IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
				IntPtr native_facebookUserId = JNIEnv.NewString (facebookUserId);
				IntPtr native_mixpanelUserId = JNIEnv.NewString (mixpanelUserId);
				IntPtr native_amplitudeUserId = JNIEnv.NewString (amplitudeUserId);
				IntPtr native_amplitudeDeviceId = JNIEnv.NewString (amplitudeDeviceId);
				IntPtr native_appsflyerId = JNIEnv.NewString (appsflyerId);
				IntPtr native_appmetricaProfileId = JNIEnv.NewString (appmetricaProfileId);
				IntPtr native_firstName = JNIEnv.NewString (firstName);
				IntPtr native_lastName = JNIEnv.NewString (lastName);
				IntPtr native_gender = JNIEnv.NewString (gender);
				IntPtr native_birthday = JNIEnv.NewString (birthday);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [14];
					__args [0] = new JniArgumentValue (native_customerUserId);
					__args [1] = new JniArgumentValue (native_email);
					__args [2] = new JniArgumentValue (native_phoneNumber);
					__args [3] = new JniArgumentValue (native_facebookUserId);
					__args [4] = new JniArgumentValue (native_mixpanelUserId);
					__args [5] = new JniArgumentValue (native_amplitudeUserId);
					__args [6] = new JniArgumentValue (native_amplitudeDeviceId);
					__args [7] = new JniArgumentValue (native_appsflyerId);
					__args [8] = new JniArgumentValue (native_appmetricaProfileId);
					__args [9] = new JniArgumentValue (native_firstName);
					__args [10] = new JniArgumentValue (native_lastName);
					__args [11] = new JniArgumentValue (native_gender);
					__args [12] = new JniArgumentValue (native_birthday);
					__args [13] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
					// The callback is at index 13.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_customerUserId);
					JNIEnv.DeleteLocalRef (native_email);
					JNIEnv.DeleteLocalRef (native_phoneNumber);
					JNIEnv.DeleteLocalRef (native_facebookUserId);
					JNIEnv.DeleteLocalRef (native_mixpanelUserId);
					JNIEnv.DeleteLocalRef (native_amplitudeUserId);
					JNIEnv.DeleteLocalRef (native_amplitudeDeviceId);
					JNIEnv.DeleteLocalRef (native_appsflyerId);
					JNIEnv.DeleteLocalRef (native_appmetricaProfileId);
					JNIEnv.DeleteLocalRef (native_firstName);
					JNIEnv.DeleteLocalRef (native_lastName);
					JNIEnv.DeleteLocalRef (native_gender);
					JNIEnv.DeleteLocalRef (native_birthday);
				}
			}

			/// <summary>
			/// Companion thirteen-slot form, with twelve strings and the callback at index 12.
			/// </summary>
			[global::Android.Runtime.Register ("updateProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V", "")]
			public unsafe void UpdateProfile (string customerUserId, string email, string phoneNumber, string facebookUserId, string mixpanelUserId, string amplitudeUserId, string amplitudeDeviceId, string appsflyerId, string firstName, string lastName, string gender, string birthday, global::Kotlin.Jvm.Functions.IFunction1 quadatroCallback)
			{
				const string __id = "updateProfile.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function1;)V";
				IntPtr native_customerUserId = JNIEnv.NewString (customerUserId);
				IntPtr native_email = JNIEnv.NewString (email);
				IntPtr native_phoneNumber = JNIEnv.NewString (phoneNumber);
				IntPtr native_facebookUserId = JNIEnv.NewString (facebookUserId);
				IntPtr native_mixpanelUserId = JNIEnv.NewString (mixpanelUserId);
				IntPtr native_amplitudeUserId = JNIEnv.NewString (amplitudeUserId);
				IntPtr native_amplitudeDeviceId = JNIEnv.NewString (amplitudeDeviceId);
				IntPtr native_appsflyerId = JNIEnv.NewString (appsflyerId);
				IntPtr native_firstName = JNIEnv.NewString (firstName);
				IntPtr native_lastName = JNIEnv.NewString (lastName);
				IntPtr native_gender = JNIEnv.NewString (gender);
				IntPtr native_birthday = JNIEnv.NewString (birthday);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [13];
					__args [0] = new JniArgumentValue (native_customerUserId);
					__args [1] = new JniArgumentValue (native_email);
					__args [2] = new JniArgumentValue (native_phoneNumber);
					__args [3] = new JniArgumentValue (native_facebookUserId);
					__args [4] = new JniArgumentValue (native_mixpanelUserId);
					__args [5] = new JniArgumentValue (native_amplitudeUserId);
					__args [6] = new JniArgumentValue (native_amplitudeDeviceId);
					__args [7] = new JniArgumentValue (native_appsflyerId);
					__args [8] = new JniArgumentValue (native_firstName);
					__args [9] = new JniArgumentValue (native_lastName);
					__args [10] = new JniArgumentValue (native_gender);
					__args [11] = new JniArgumentValue (native_birthday);
					__args [12] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
					// Sends the smallest profile signature to the companion instance.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_customerUserId);
					JNIEnv.DeleteLocalRef (native_email);
					JNIEnv.DeleteLocalRef (native_phoneNumber);
					JNIEnv.DeleteLocalRef (native_facebookUserId);
					JNIEnv.DeleteLocalRef (native_mixpanelUserId);
					JNIEnv.DeleteLocalRef (native_amplitudeUserId);
					JNIEnv.DeleteLocalRef (native_amplitudeDeviceId);
					JNIEnv.DeleteLocalRef (native_appsflyerId);
					JNIEnv.DeleteLocalRef (native_firstName);
					JNIEnv.DeleteLocalRef (native_lastName);
					JNIEnv.DeleteLocalRef (native_gender);
					JNIEnv.DeleteLocalRef (native_birthday);
				}
			}

			/// <summary>
			/// Companion validatePurchase with four strings, a product and a callback in six slots.
			/// </summary>
			[global::Android.Runtime.Register ("validatePurchase", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/quadatro/api/entity/containers/Product;Lkotlin/jvm/functions/Function2;)V", "")]
			public unsafe void ValidatePurchase (string purchaseType, string productId, string purchaseToken, string purchaseOrderId, global::Com.Quadatro.Api.Entity.Containers.Product product, global::Kotlin.Jvm.Functions.IFunction2 quadatroCallback)
			{
				const string __id = "validatePurchase.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/quadatro/api/entity/containers/Product;Lkotlin/jvm/functions/Function2;)V";
				IntPtr native_purchaseType = JNIEnv.NewString (purchaseType);
				IntPtr native_productId = JNIEnv.NewString (productId);
				IntPtr native_purchaseToken = JNIEnv.NewString (purchaseToken);
				IntPtr native_purchaseOrderId = JNIEnv.NewString (purchaseOrderId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [6];
					__args [0] = new JniArgumentValue (native_purchaseType);
					__args [1] = new JniArgumentValue (native_productId);
					__args [2] = new JniArgumentValue (native_purchaseToken);
					__args [3] = new JniArgumentValue (native_purchaseOrderId);
					__args [4] = new JniArgumentValue ((product == null) ? IntPtr.Zero : ((global::Java.Lang.Object) product).Handle);
					__args [5] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
					// The product handle in slot 4 is borrowed from its wrapper and is not freed.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_purchaseType);
					JNIEnv.DeleteLocalRef (native_productId);
					JNIEnv.DeleteLocalRef (native_purchaseToken);
					JNIEnv.DeleteLocalRef (native_purchaseOrderId);
				}
			}

			/// <summary>
			/// Companion validatePurchase without a product, in five slots.
			/// </summary>
			[global::Android.Runtime.Register ("validatePurchase", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
			public unsafe void ValidatePurchase (string purchaseType, string productId, string purchaseToken, string purchaseOrderId, global::Kotlin.Jvm.Functions.IFunction2 quadatroCallback)
			{
				const string __id = "validatePurchase.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V";
				IntPtr native_purchaseType = JNIEnv.NewString (purchaseType);
				IntPtr native_productId = JNIEnv.NewString (productId);
				IntPtr native_purchaseToken = JNIEnv.NewString (purchaseToken);
				IntPtr native_purchaseOrderId = JNIEnv.NewString (purchaseOrderId);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [5];
					__args [0] = new JniArgumentValue (native_purchaseType);
					__args [1] = new JniArgumentValue (native_productId);
					__args [2] = new JniArgumentValue (native_purchaseToken);
					__args [3] = new JniArgumentValue (native_purchaseOrderId);
					__args [4] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_purchaseType);
					JNIEnv.DeleteLocalRef (native_productId);
					JNIEnv.DeleteLocalRef (native_purchaseToken);
					JNIEnv.DeleteLocalRef (native_purchaseOrderId);
				}
			}

			/// <summary>
			/// Companion validatePurchase with three strings and the callback in four slots.
			/// </summary>
			[global::Android.Runtime.Register ("validatePurchase", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V", "")]
			public unsafe void ValidatePurchase (string purchaseType, string productId, string purchaseToken, global::Kotlin.Jvm.Functions.IFunction2 quadatroCallback)
			{
				const string __id = "validatePurchase.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lkotlin/jvm/functions/Function2;)V";
				IntPtr native_purchaseType = JNIEnv.NewString (purchaseType);
				IntPtr native_productId = JNIEnv.NewString (productId);
				IntPtr native_purchaseToken = JNIEnv.NewString (purchaseToken);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [4];
					__args [0] = new JniArgumentValue (native_purchaseType);
					__args [1] = new JniArgumentValue (native_productId);
					__args [2] = new JniArgumentValue (native_purchaseToken);
					__args [3] = new JniArgumentValue ((quadatroCallback == null) ? IntPtr.Zero : ((global::Java.Lang.Object) quadatroCallback).Handle);
					// The callback sits at index 3, right after the three strings.
					_members.InstanceMethods.InvokeNonvirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_purchaseType);
					JNIEnv.DeleteLocalRef (native_productId);
					JNIEnv.DeleteLocalRef (native_purchaseToken);
				}
			}

		}

		/// <summary>
		/// Adapts C# event handlers onto the Java listener. Handlers are stored on one implementor
		/// object, and that implementor is what the Java side is given.
		/// </summary>
		public event EventHandler<global::Com.Quadatro.Api.Entity.PurchaserInfo.PurchaserInfoUpdatedEventArgs> PurchaserInfoUpdated {
			// Adding a handler either reuses the implementor that the weak field still points to,
			// or creates one with the factory below and passes it to
			// SetOnPurchaserInfoUpdatedListener.
			add {
				// The ref argument lets EventHelper read and replace the weak field. The lambda
				// attaches this particular handler to the implementor's Handler delegate.
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Quadatro.Api.Entity.PurchaserInfo.IOnPurchaserInfoUpdatedListener, global::Com.Quadatro.Api.Entity.PurchaserInfo.IOnPurchaserInfoUpdatedListenerImplementor>(
						ref weak_implementor_SetOnPurchaserInfoUpdatedListener,
						__CreateIOnPurchaserInfoUpdatedListenerImplementor,
						SetOnPurchaserInfoUpdatedListener,
						__h => __h.Handler += value);
			}
			// Removing a handler detaches it from the implementor. Once __IsEmpty reports that no
			// handlers are left, the Java listener is cleared by passing null.
			remove {
				// The clearing lambda ignores its argument and always passes null, because the
				// Java side holds only one listener.
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Quadatro.Api.Entity.PurchaserInfo.IOnPurchaserInfoUpdatedListener, global::Com.Quadatro.Api.Entity.PurchaserInfo.IOnPurchaserInfoUpdatedListenerImplementor>(
						ref weak_implementor_SetOnPurchaserInfoUpdatedListener,
						global::Com.Quadatro.Api.Entity.PurchaserInfo.IOnPurchaserInfoUpdatedListenerImplementor.__IsEmpty,
						__v => SetOnPurchaserInfoUpdatedListener (null),
						__h => __h.Handler -= value);
			}
		}

		/// <summary>
		/// Builds the implementor that receives Java listener calls, passing this Quadatro as the
		/// constructor argument. EventHelper calls it only when no live implementor is stored.
		/// </summary>
		global::Com.Quadatro.Api.Entity.PurchaserInfo.IOnPurchaserInfoUpdatedListenerImplementor __CreateIOnPurchaserInfoUpdatedListenerImplementor ()
		{
			return new global::Com.Quadatro.Api.Entity.PurchaserInfo.IOnPurchaserInfoUpdatedListenerImplementor (this);
		}
	}
}
