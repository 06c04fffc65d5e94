// Stand-in for Java.Lang.Object, the base of every Java peer in Xamarin.Android.
using System;

namespace Java.Lang
{
    public partial class Object : IDisposable
    {
        public Object() { }

        public virtual void Dispose() { }
    }
}
