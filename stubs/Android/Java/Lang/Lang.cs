// Stand-in for java.lang: strings as char sequences, Integer, Java exceptions, and threads that run on the UI loop.
using System;

namespace Java.Lang
{
    public interface ICharSequence { }

    public sealed class String : Object, ICharSequence
    {
        readonly string value;
        public String(string value) { this.value = value; }
        public override string ToString() { return value; }
        internal override object JavaValue => value;
    }

    public sealed partial class Integer : Object
    {
        public Integer(int value) { Value = value; }
        public int Value { get; }
        public static explicit operator Integer(int value) { return new Integer(value); }
        public override string ToString() { return Value.ToString(); }
        internal override object JavaValue => Value;
    }

    public class Throwable : System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public string LocalizedMessage => Message;
        public void PrintStackTrace() { System.Console.Error.WriteLine(this); }
    }

    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
    }

    public class IllegalStateException : Exception
    {
        public IllegalStateException(string message) : base(message) { }
    }

    // A Java thread of the app: its body is queued on the host's one UI loop.
    public class Thread : Object
    {
        readonly Action body;
        public Thread(Action body) { this.body = body; }
        public void Start() { Android.App.Host.Loop.Enqueue(body); }
    }
}
