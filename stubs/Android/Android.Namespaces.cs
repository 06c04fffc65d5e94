// Stand-in for Android: types in the namespaces the data layer names; filled out as the app comes into the build.
namespace Android.Content { public partial class Context : Java.Lang.Object { } }
namespace Android.OS { public partial class Bundle : Java.Lang.Object { } }
namespace Android.Graphics { public partial struct Color { } }
namespace Android.Database { public partial interface ICursor { } }
namespace Android.Database.Sqlite { public partial class SQLiteException : System.Exception { } }
namespace Java.Util { public partial class Date : Java.Lang.Object { } }
namespace Java.Interop { public partial class JniPeerMembers { } }
namespace Android.Views { public partial class View : Java.Lang.Object { } }
namespace Android.Widget { public partial class TextView : Android.Views.View { } }
namespace Android.App { public partial class Activity : Android.Content.Context { } }
namespace Android.Text { public partial interface ITextWatcher { } }
