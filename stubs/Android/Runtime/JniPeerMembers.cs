// Stand-in for Java.Interop's member tables, references and argument blocks: each name.signature call goes to the Java VM stand-in.
using System;
using Android.Runtime;

namespace Java.Interop
{
	/// <summary>
	/// Gives generated bindings the Java.Interop call surface, backed by the JavaVM class of this
	/// runtime. A member key "name.signature" is split, its argument block is read as the
	/// signature's parameters, and the call goes to the class that JniType resolves on first use;
	/// object results come back as new handles. EventHelper keeps one listener implementor behind a
	/// weak reference, and TypeManager maps Java packages to lookup delegates.
	/// </summary>
	public interface IJavaPeerable
	{
		JniObjectReference PeerReference { get; }
	}

	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
	}

	[System.Runtime.InteropServices.StructLayout (System.Runtime.InteropServices.LayoutKind.Explicit)]
	public struct JniArgumentValue
	{
		[System.Runtime.InteropServices.FieldOffset (0)] internal bool z;
		[System.Runtime.InteropServices.FieldOffset (0)] internal int i;
		[System.Runtime.InteropServices.FieldOffset (0)] internal long j;
		[System.Runtime.InteropServices.FieldOffset (0)] internal IntPtr l;

		/// <summary>
		/// The IntPtr constructor is the only one here; Java.Interop's JniArgumentValue also has
		/// constructors for the primitive types.
		/// </summary>
		public JniArgumentValue (IntPtr value)
		{
			this = default;
			l = value;
		}
	}

	/// <summary>
	/// Marks a stand-in Java class with the JNI name the VM stand-in finds it by.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false)]
	public sealed class JniTypeSignatureAttribute : Attribute
	{
		public JniTypeSignatureAttribute (string simpleReference)
		{
			SimpleReference = simpleReference;
		}

		public string SimpleReference { get; }
	}

	public sealed class JniType
	{
		public JniType (string classname)
		{
			Name = classname;
			// Unlike Java.Interop's JniType, which throws when the class cannot be found, this
			// stub always gets a reference: an unknown class becomes a JavaClass with a null Type.
			PeerReference = new JniObjectReference (JavaVM.NewRef (JavaVM.FindClass (classname)));
		}

		public string Name { get; }

		public JniObjectReference PeerReference { get; }

		internal JavaClass Class => (JavaClass) JavaVM.Deref (PeerReference.Handle);
	}

	public partial class JniPeerMembers
	{
		readonly string jniPeerTypeName;
		JniType jniPeerType;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			this.jniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			StaticFields = new JniStaticFields (this);
			StaticMethods = new JniStaticMethods (this);
			InstanceMethods = new JniInstanceMethods (this);
		}

		public JniType JniPeerType => jniPeerType ??= new JniType (jniPeerTypeName);

		public Type ManagedPeerType { get; }

		public JniStaticFields StaticFields { get; }

		public JniStaticMethods StaticMethods { get; }

		public JniInstanceMethods InstanceMethods { get; }

		public sealed class JniStaticFields
		{
			readonly JniPeerMembers members;

			internal JniStaticFields (JniPeerMembers members)
			{
				this.members = members;
			}

			public JniObjectReference GetObjectValue (string encodedMember)
			{
				var (name, _) = JavaVM.Split (encodedMember);
				return new JniObjectReference (JavaVM.NewRef (JavaVM.GetStatic (members.JniPeerType.Class, name)));
			}

			public void SetValue (string encodedMember, JniObjectReference value)
			{
				var (name, _) = JavaVM.Split (encodedMember);
				JavaVM.SetStatic (members.JniPeerType.Class, name, JavaVM.Deref (value.Handle));
			}
		}

		public sealed class JniStaticMethods
		{
			readonly JniPeerMembers members;

			internal JniStaticMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters)
			{
				var (name, signature) = JavaVM.Split (encodedMember);
				JavaVM.CallStatic (members.JniPeerType.Class, name, signature, JavaVM.FromJni (signature, parameters));
			}

			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
			{
				var (name, signature) = JavaVM.Split (encodedMember);
				return new JniObjectReference (JavaVM.NewRef (JavaVM.CallStatic (members.JniPeerType.Class, name, signature, JavaVM.FromJni (signature, parameters))));
			}
		}

		public sealed class JniInstanceMethods
		{
			readonly JniPeerMembers members;

			internal JniInstanceMethods (JniPeerMembers members)
			{
				this.members = members;
			}

			/// <summary>
			/// Runs the Java constructor; a managed subclass gets a callable wrapper instead.
			/// </summary>
			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
			{
				var klass = members.JniPeerType.Class;
				var java = declaringType == members.ManagedPeerType
					? JavaVM.New (klass, constructorSignature, JavaVM.FromJni (constructorSignature, parameters))
					: new CallableWrapper (JavaVM.JavaNameOf (declaringType), null);
				return new JniObjectReference (JavaVM.NewRef (java));
			}

			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public unsafe void InvokeNonvirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				var (name, signature) = JavaVM.Split (encodedMember);
				JavaVM.CallNonvirtual (members.JniPeerType.Class, JavaVM.Deref (self.PeerReference.Handle), name, signature, JavaVM.FromJni (signature, parameters));
			}

			public unsafe JniObjectReference InvokeNonvirtualObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
			{
				var (name, signature) = JavaVM.Split (encodedMember);
				var result = JavaVM.CallNonvirtual (members.JniPeerType.Class, JavaVM.Deref (self.PeerReference.Handle), name, signature, JavaVM.FromJni (signature, parameters));
				return new JniObjectReference (JavaVM.NewRef (result));
			}
		}
	}

	public static class EventHelper
	{
		/// <summary>
		/// Adds a handler to the live implementor, or makes one and hands it to the Java setter first.
		/// </summary>
		public static void AddEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor> creator,
				Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null) {
				impl = creator ();
				implementor = new WeakReference (impl, true);
				setListener (impl);
			}
			add (impl);
		}

		/// <summary>
		/// Removes a handler; when the implementor is left with none, clears the Java listener.
		/// </summary>
		public static void RemoveEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor, bool> empty,
				Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			var impl = implementor?.Target as TImplementor;
			if (impl == null)
				return;
			remove (impl);
			if (empty (impl)) {
				unsetListener (impl);
				implementor = null;
			}
		}
	}

	public static class TypeManager
	{
		static readonly System.Collections.Generic.Dictionary<string, Converter<string, Type>> packages = new System.Collections.Generic.Dictionary<string, Converter<string, Type>> ();

		public static void RegisterPackages (string [] packages, Converter<string, Type> [] lookups)
		{
			lock (TypeManager.packages)
				for (int i = 0; i < packages.Length; i++)
					TypeManager.packages [packages [i]] = lookups [i];
		}

		/// <summary>
		/// Finds "javaType:Managed.Type" among the mappings and gives the managed name ('/' for nesting
		/// becomes '+').
		/// </summary>
		public static string LookupTypeMapping (string [] mappings, string javaType)
		{
			foreach (var mapping in mappings)
				if (mapping.Length > javaType.Length && mapping [javaType.Length] == ':' && mapping.StartsWith (javaType, StringComparison.Ordinal))
					return mapping.Substring (javaType.Length + 1).Replace ('/', '+');
			return null;
		}

		internal static Type Lookup (string package, string javaType)
		{
			Converter<string, Type> lookup;
			lock (packages)
				packages.TryGetValue (package, out lookup);
			return lookup?.Invoke (javaType);
		}
	}
}
