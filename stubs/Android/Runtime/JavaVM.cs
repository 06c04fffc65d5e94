// Stand-in for the Java VM under the binding runtime: a table of handles to Java objects and strings, and the dispatch of each name.signature call to the stand-in Java class of that name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Android.Runtime;

[assembly: InternalsVisibleTo ("Quadatro")]

namespace Java.Interop
{
	/// <summary>
	/// A Java object whose methods are written in managed code (a callable wrapper). Calls on it go to its
	/// managed peer, to the method that carries the matching Register name and signature.
	/// </summary>
	internal sealed class CallableWrapper
	{
		public readonly string ClassName;
		public Java.Lang.Object Peer;

		public CallableWrapper (string className, Java.Lang.Object peer)
		{
			ClassName = className;
			Peer = peer;
		}
	}

	/// <summary>
	/// A java.lang.Class: its JNI name and the stand-in type that implements it (null when the VM has none).
	/// </summary>
	internal sealed class JavaClass
	{
		public readonly string Name;
		public readonly Type Type;

		public JavaClass (string name, Type type)
		{
			Name = name;
			Type = type;
		}
	}

	/// <summary>
	/// A jmethodID: the method's name and signature.
	/// </summary>
	internal sealed class JavaMethodId
	{
		public readonly string Name;
		public readonly string Signature;

		public JavaMethodId (string name, string signature)
		{
			Name = name;
			Signature = signature;
		}
	}

	/// <summary>
	/// The VM. Java strings are System.String, java.lang.Integer a boxed int, java.util.UUID a Guid,
	/// java.util.ArrayList a List of objects, java.util.Map an IDictionary, byte[] itself; every other
	/// Java object is an instance of a stand-in class marked [JniTypeSignature ("its/jni/Name")], or a
	/// CallableWrapper when its methods are managed code.
	/// </summary>
	internal static class JavaVM
	{
		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, object> refs = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<object, Java.Lang.Object> peers = new Dictionary<object, Java.Lang.Object> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass> ();
		static readonly Dictionary<string, List<Type>> registered = new Dictionary<string, List<Type>> ();
		static readonly HashSet<Assembly> scanned = new HashSet<Assembly> ();
		static long next = 0x1000;

		static readonly Dictionary<string, Type> builtIn = new Dictionary<string, Type> {
			{ "java/lang/Object", typeof (object) },
			{ "java/lang/String", typeof (string) },
			{ "java/lang/Integer", typeof (int) },
			{ "java/util/UUID", typeof (Guid) },
			{ "java/util/ArrayList", typeof (List<object>) },
			{ "java/util/HashMap", typeof (Dictionary<object, object>) },
			{ "[B", typeof (byte[]) },
		};

		// ---- handles ----

		public static IntPtr NewRef (object value)
		{
			if (value == null)
				return IntPtr.Zero;
			lock (gate) {
				var handle = new IntPtr (next++);
				refs.Add (handle, value);
				return handle;
			}
		}

		public static object Deref (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate) {
				if (!refs.TryGetValue (handle, out var value))
					throw new InvalidOperationException ("JNI ERROR: use of deleted or invalid reference 0x" + handle.ToString ("x"));
				return value;
			}
		}

		public static void DeleteRef (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return;
			lock (gate)
				refs.Remove (handle);
		}

		// ---- peers ----

		/// <summary>
		/// Makes a peer's own reference from the given one (freeing that one when it is handed over) and
		/// binds the Java object to the peer.
		/// </summary>
		public static IntPtr Adopt (IntPtr value, JniHandleOwnership transfer, Java.Lang.Object peer)
		{
			if (value == IntPtr.Zero)
				return IntPtr.Zero;
			var java = Deref (value);
			var own = NewRef (java);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				DeleteRef (value);
			if (java is CallableWrapper wrapper) {
				if (wrapper.Peer == null)
					wrapper.Peer = peer;
			} else {
				lock (gate)
					peers.TryAdd (java, peer);
			}
			return own;
		}

		/// <summary>
		/// The managed object for a reference: the peer already bound to the Java object, or a new one of
		/// the managed type registered for its Java class (an invoker for an interface).
		/// </summary>
		public static IJavaObject GetPeer (IntPtr handle, JniHandleOwnership transfer, Type target)
		{
			if (handle == IntPtr.Zero)
				return null;
			var java = Deref (handle);
			Java.Lang.Object peer = null;
			if (java is CallableWrapper wrapper)
				peer = wrapper.Peer;
			else
				lock (gate)
					peers.TryGetValue (java, out peer);
			if (peer != null && target.IsInstanceOfType (peer)) {
				if (transfer == JniHandleOwnership.TransferLocalRef)
					DeleteRef (handle);
				return peer;
			}
			// A java.lang.Integer peer holds its value, so it is made from the value.
			var integer = typeof (JavaVM).Assembly.GetType ("Java.Lang.Integer");
			if (java is int number && integer != null && target.IsAssignableFrom (integer)) {
				if (transfer == JniHandleOwnership.TransferLocalRef)
					DeleteRef (handle);
				return (IJavaObject) Activator.CreateInstance (integer, number);
			}
			var type = ManagedTypeFor (ClassNameOf (java), target);
			try {
				return (IJavaObject) Activator.CreateInstance (type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
						null, new object [] { handle, transfer }, null);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		static Type ManagedTypeFor (string javaClass, Type target)
		{
			var found = Registered (javaClass).FirstOrDefault (t => target.IsAssignableFrom (t) && !t.IsAbstract && !t.IsInterface);
			if (found != null)
				return found;
			if (target.IsInterface) {
				var invoker = target.GetCustomAttribute<RegisterAttribute> (false)?.Connector;
				var type = string.IsNullOrEmpty (invoker) ? null : target.Assembly.GetType (invoker);
				if (type == null)
					throw new InvalidCastException ("Unable to convert instance of type '" + javaClass.Replace ('/', '.') + "' to type '" + target.FullName + "'.");
				return type;
			}
			return target;
		}

		static IEnumerable<Type> Registered (string javaClass)
		{
			ScanAssemblies ();
			var found = new List<Type> ();
			var slash = javaClass.LastIndexOf ('/');
			if (slash > 0) {
				var mapped = TypeManager.Lookup (javaClass.Substring (0, slash), javaClass);
				if (mapped != null)
					found.Add (mapped);
			}
			lock (gate)
				if (registered.TryGetValue (javaClass, out var types))
					found.AddRange (types);
			return found;
		}

		/// <summary>
		/// Notes the Register'd classes of every loaded assembly built against this runtime, and lets each
		/// register its Java packages, as the runtime does when an assembly loads.
		/// </summary>
		static void ScanAssemblies ()
		{
			foreach (var assembly in BuiltOnRuntime ()) {
				lock (gate) {
					if (!scanned.Add (assembly))
						continue;
				}
				foreach (var type in assembly.GetTypes ()) {
					var register = type.GetCustomAttribute<RegisterAttribute> (false);
					if (register == null || type.IsInterface || type.ContainsGenericParameters)
						continue;
					lock (gate) {
						if (!registered.TryGetValue (register.Name, out var list))
							registered [register.Name] = list = new List<Type> ();
						list.Add (type);
					}
				}
				assembly.GetType ("Java.Interop.__TypeRegistrations")?.GetMethod ("RegisterPackages", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (null, null);
			}
		}

		/// <summary>
		/// The Java class name a managed peer type stands for, from its Register attribute.
		/// </summary>
		public static string JavaNameOf (Type type)
		{
			for (var t = type; t != null; t = t.BaseType) {
				var register = t.GetCustomAttribute<RegisterAttribute> (false);
				if (register != null)
					return register.Name;
			}
			return "java/lang/Object";
		}

		// ---- classes ----

		/// <summary>
		/// Finds a class the way the class loader does: built-in classes, then the stand-in classes on the
		/// class path (the loaded assemblies and those they reference).
		/// </summary>
		public static JavaClass FindClass (string name)
		{
			lock (gate)
				if (classes.TryGetValue (name, out var known))
					return known;
			builtIn.TryGetValue (name, out var type);
			type = type ?? StandIn (name, false) ?? StandIn (name, true);
			var klass = new JavaClass (name, type);
			lock (gate)
				classes [name] = klass;
			return klass;
		}

		static Type StandIn (string name, bool loadReferences)
		{
			if (loadReferences) {
				foreach (var reference in BuiltOnRuntime ().SelectMany (a => a.GetReferencedAssemblies ()).Select (r => r.FullName).Distinct ().ToList ()) {
					try {
						Assembly.Load (reference);
					} catch (System.IO.IOException) {
					}
				}
			}
			foreach (var assembly in BuiltOnRuntime ()) {
				foreach (var type in assembly.GetTypes ()) {
					var signature = type.GetCustomAttribute<JniTypeSignatureAttribute> (false);
					if (signature != null && signature.SimpleReference == name)
						return type;
				}
			}
			return null;
		}

		/// <summary>
		/// The loaded assemblies built against this runtime: the app's class path.
		/// </summary>
		static List<Assembly> BuiltOnRuntime ()
		{
			var self = typeof (JavaVM).Assembly;
			return AppDomain.CurrentDomain.GetAssemblies ()
				.Where (a => a == self || (!a.IsDynamic && a.GetReferencedAssemblies ().Any (r => r.Name == self.GetName ().Name)))
				.ToList ();
		}

		public static string ClassNameOf (object value)
		{
			switch (value) {
			case CallableWrapper wrapper:
				return wrapper.ClassName;
			case JavaClass _:
				return "java/lang/Class";
			case IDictionary _:
				return "java/util/HashMap";
			}
			var signature = value.GetType ().GetCustomAttribute<JniTypeSignatureAttribute> (false);
			if (signature != null)
				return signature.SimpleReference;
			foreach (var pair in builtIn)
				if (pair.Value != typeof (object) && pair.Value == value.GetType ())
					return pair.Key;
			return "java/lang/Object";
		}

		public static bool IsInstanceOf (object value, JavaClass klass)
		{
			if (value == null || klass.Name == "java/lang/Object")
				return true;
			if (value is CallableWrapper wrapper) {
				if (wrapper.ClassName == klass.Name)
					return true;
				var type = wrapper.Peer?.GetType ();
				return type != null && type.GetInterfaces ().Concat (new [] { type }).Any (t => t.GetCustomAttribute<RegisterAttribute> (false)?.Name == klass.Name);
			}
			return klass.Type != null ? klass.Type.IsInstanceOfType (value) : ClassNameOf (value) == klass.Name;
		}

		// ---- calls from managed code into Java ----

		public static object New (JavaClass klass, string signature, object [] args)
		{
			if (klass.Type == null)
				return new CallableWrapper (klass.Name, null);
			var ctor = klass.Type.GetConstructors ().FirstOrDefault (c => Matches (c.GetParameters (), signature))
				?? throw new MissingMethodException ("java.lang.NoSuchMethodError: " + klass.Name + ".<init>" + signature);
			return Invoke (ctor, null, args);
		}

		public static object CallStatic (JavaClass klass, string name, string signature, object [] args)
		{
			return Invoke (Method (klass, name, signature, true), null, args);
		}

		public static object CallNonvirtual (JavaClass klass, object target, string name, string signature, object [] args)
		{
			if (target is CallableWrapper)
				return Call (target, name, signature, args);
			return Invoke (Method (klass, name, signature, false), target, args);
		}

		public static object GetStatic (JavaClass klass, string name)
		{
			return Field (klass, name).GetValue (null);
		}

		public static void SetStatic (JavaClass klass, string name, object value)
		{
			Field (klass, name).SetValue (null, value);
		}

		static MethodInfo Method (JavaClass klass, string name, string signature, bool isStatic)
		{
			var flags = BindingFlags.Public | (isStatic ? BindingFlags.Static : BindingFlags.Instance);
			return klass.Type?.GetMethods (flags).FirstOrDefault (m => string.Equals (m.Name, name, StringComparison.OrdinalIgnoreCase) && Matches (m.GetParameters (), signature))
				?? throw new MissingMethodException ("java.lang.NoSuchMethodError: " + klass.Name + "." + name + signature);
		}

		static FieldInfo Field (JavaClass klass, string name)
		{
			return klass.Type?.GetFields (BindingFlags.Public | BindingFlags.Static).FirstOrDefault (f => string.Equals (f.Name, name, StringComparison.OrdinalIgnoreCase))
				?? throw new MissingFieldException ("java.lang.NoSuchFieldError: " + klass.Name + "." + name);
		}

		static bool Matches (ParameterInfo [] parameters, string signature)
		{
			var types = ParameterTypes (signature);
			if (types.Count != parameters.Length)
				return false;
			for (int i = 0; i < types.Count; i++) {
				var p = parameters [i].ParameterType;
				var ok = types [i] switch {
					"I" => p == typeof (int),
					"Z" => p == typeof (bool),
					"J" => p == typeof (long),
					"Ljava/lang/String;" => p == typeof (string) || p == typeof (object),
					"[B" => p == typeof (byte[]) || p == typeof (object),
					_ => !p.IsValueType && p != typeof (string),
				};
				if (!ok)
					return false;
			}
			return true;
		}

		static object Invoke (MethodBase method, object target, object [] args)
		{
			try {
				return method is ConstructorInfo ctor ? ctor.Invoke (args) : method.Invoke (target, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}

		// ---- calls from Java code (the stand-in classes) into any Java object ----

		/// <summary>
		/// Calls a method on a Java object, as Java code does. On a callable wrapper it runs the managed
		/// peer's method with that Register name and signature, its arguments turned into managed objects.
		/// </summary>
		public static object Call (object target, string name, string signature, params object [] args)
		{
			if (target == null)
				throw new NullReferenceException ("java.lang.NullPointerException: " + name + signature + " on a null object");
			if (!(target is CallableWrapper wrapper))
				return Invoke (Method (new JavaClass (ClassNameOf (target), target.GetType ()), name, signature, false), target, args);
			var peer = wrapper.Peer;
			var method = Registered (peer.GetType (), name, signature)
				?? throw new MissingMethodException ("java.lang.AbstractMethodError: " + wrapper.ClassName + "." + name + signature);
			var parameters = method.GetParameters ();
			var handles = new List<IntPtr> ();
			var managed = new object [parameters.Length];
			for (int i = 0; i < parameters.Length; i++)
				managed [i] = ToManaged (args [i], parameters [i].ParameterType, handles);
			try {
				return ToJava (Invoke (method, peer, managed));
			} finally {
				foreach (var handle in handles)
					DeleteRef (handle);
			}
		}

		static MethodInfo Registered (Type type, string name, string signature)
		{
			foreach (var t in type.GetInterfaces ().Concat (new [] { type })) {
				foreach (var method in t.GetMethods (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)) {
					var register = method.GetCustomAttribute<RegisterAttribute> (false);
					if (register != null && register.Name == name && register.Signature == signature)
						return method;
				}
			}
			return null;
		}

		static object ToManaged (object java, Type type, List<IntPtr> handles)
		{
			if (java == null)
				return type.IsValueType ? Activator.CreateInstance (type) : null;
			if (type == typeof (string))
				return java as string ?? ToJavaString (java);
			if (type.IsValueType)
				return Convert.ChangeType (java, type, CultureInfo.InvariantCulture);
			var handle = NewRef (java);
			handles.Add (handle);
			return GetPeer (handle, JniHandleOwnership.DoNotTransfer, type);
		}

		static object ToJava (object managed)
		{
			switch (managed) {
			case null:
				return null;
			case IJavaObject peer:
				return Deref (peer.Handle);
			default:
				return managed;
			}
		}

		// ---- arguments ----

		public static unsafe object [] FromJni (string signature, JniArgumentValue* args)
		{
			var types = ParameterTypes (signature);
			var values = new object [types.Count];
			for (int i = 0; i < types.Count; i++) {
				values [i] = types [i] switch {
					"I" => args [i].i,
					"Z" => args [i].z,
					"J" => args [i].j,
					_ => Deref (args [i].l),
				};
			}
			return values;
		}

		static List<string> ParameterTypes (string signature)
		{
			var types = new List<string> ();
			int i = signature.IndexOf ('(') + 1;
			while (i > 0 && signature [i] != ')') {
				int start = i;
				while (signature [i] == '[')
					i++;
				if (signature [i] == 'L')
					i = signature.IndexOf (';', i);
				i++;
				types.Add (signature.Substring (start, i - start));
			}
			return types;
		}

		/// <summary>
		/// Splits a member key "name.signature" into its name and signature.
		/// </summary>
		public static (string name, string signature) Split (string encodedMember)
		{
			int dot = encodedMember.IndexOf ('.');
			return (encodedMember.Substring (0, dot), encodedMember.Substring (dot + 1));
		}

		// ---- toString ----

		/// <summary>
		/// What Java's toString() gives for a Java object.
		/// </summary>
		public static string ToJavaString (object value)
		{
			switch (value) {
			case null:
				return "null";
			case string s:
				return s;
			case bool b:
				return b ? "true" : "false";
			case IFormattable f:
				return f.ToString (null, CultureInfo.InvariantCulture);
			case IDictionary map:
				return "{" + string.Join (", ", map.Keys.Cast<object> ().Select (k => ToJavaString (k) + "=" + ToJavaString (map [k]))) + "}";
			case IList list when !(value is Array):
				return "[" + string.Join (", ", list.Cast<object> ().Select (ToJavaString)) + "]";
			case CallableWrapper wrapper:
				return wrapper.ClassName.Replace ('/', '.') + "@" + RuntimeHelpers.GetHashCode (wrapper).ToString ("x");
			case JavaClass klass:
				return "class " + klass.Name.Replace ('/', '.');
			case byte[] _:
				return "[B@" + RuntimeHelpers.GetHashCode (value).ToString ("x");
			default:
				return value.ToString ();
			}
		}
	}
}
