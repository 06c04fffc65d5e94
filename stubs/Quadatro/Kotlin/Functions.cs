// Stand-in for the Kotlin standard library binding: the function interfaces kotlin.jvm.functions.Function1-4 that the SDK's callbacks are typed with.
using Android.Runtime;

namespace Kotlin.Jvm.Functions
{
	/// <summary>
	/// The invoker name is empty, unlike the generated binding, so JavaVM cannot wrap a Java
	/// Function1 no registered class implements.
	/// </summary>
	[Register ("kotlin/jvm/functions/Function1", "", "")]
	public interface IFunction1 : IJavaObject
	{
		[Register ("invoke", "(Ljava/lang/Object;)Ljava/lang/Object;", "")]
		Java.Lang.Object Invoke (Java.Lang.Object p0);
	}

	[Register ("kotlin/jvm/functions/Function2", "", "")]
	public interface IFunction2 : IJavaObject
	{
		[Register ("invoke", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "")]
		Java.Lang.Object Invoke (Java.Lang.Object p0, Java.Lang.Object p1);
	}

	[Register ("kotlin/jvm/functions/Function3", "", "")]
	public interface IFunction3 : IJavaObject
	{
		[Register ("invoke", "(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "")]
		Java.Lang.Object Invoke (Java.Lang.Object p0, Java.Lang.Object p1, Java.Lang.Object p2);
	}

	[Register ("kotlin/jvm/functions/Function4", "", "")]
	public interface IFunction4 : IJavaObject
	{
		[Register ("invoke", "(Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "")]
		Java.Lang.Object Invoke (Java.Lang.Object p0, Java.Lang.Object p1, Java.Lang.Object p2, Java.Lang.Object p3);
	}
}
