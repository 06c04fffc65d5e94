// Stand-in for Android types not yet in the host stand-in (temporary: remove each once stubs/Android defines it).
namespace Android.Content
{
    public partial class Intent : Java.Lang.Object { }
}

namespace Java.Lang
{
    public sealed partial class Integer : Object
    {
        readonly int value;

        public Integer(int value) { this.value = value; }

        public int IntValue() => value;

        public static explicit operator Integer(int value) => new Integer(value);
    }

    public partial class IllegalStateException : System.Exception
    {
        public IllegalStateException(string message) : base(message) { }
    }
}
