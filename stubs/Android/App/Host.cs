// Stand-in for the Android system host: activity stack, dialogs, toasts, data folder, and the typed commands that drive the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    // A command the screen cannot take (no such view, no dialog, no such button or item).
    public class HostCommandException : Exception
    {
        public HostCommandException(string message) : base(message) { }
    }

    public static class Host
    {
        public static UiLoop Loop { get; private set; } = new UiLoop();
        public static string DataDir { get; private set; }
        public static string ExternalDir { get; private set; }
        public static Assembly AppAssembly { get; private set; }
        public static Application App { get; private set; }
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<Dialog> Dialogs = new List<Dialog>();
        internal static PopupMenu OpenPopup;
        internal static Action SnackbarAction;
        static readonly List<string> messages = new List<string>();

        public static Activity Top => Stack.Count > 0 ? Stack[Stack.Count - 1] : null;
        // Only the top activity's window shows its dialogs; those of the activities below wait under it.
        public static Dialog TopDialog => Dialogs.LastOrDefault(d => d.Owner == Top);

        // Makes the data folder, points HOME at it and creates HOME/Documents (SpecialFolder.Personal).
        public static string PrepareHome(string dataDir)
        {
            dataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(Path.Combine(dataDir, "Documents"));
            Environment.SetEnvironmentVariable("HOME", dataDir);
            return dataDir;
        }

        public static void Start(Assembly appAssembly, string dataDir)
        {
            AppAssembly = appAssembly;
            DataDir = Path.GetFullPath(dataDir);
            ExternalDir = DataDir.TrimEnd('/') + "-external";
            Directory.CreateDirectory(DataDir);
            Directory.CreateDirectory(ExternalDir);
            Stack.Clear(); Dialogs.Clear(); messages.Clear(); OpenPopup = null; SnackbarAction = null;
            Loop = new UiLoop();
            ResourceTable.Load(appAssembly);
            App = new Application();
            Type launcher = appAssembly.GetTypes().FirstOrDefault(t => t.GetCustomAttributes<ActivityAttribute>().Any(a => a.MainLauncher));
            if (launcher == null) throw new InvalidOperationException("no activity with MainLauncher = true");
            Run(() => StartActivity(new Intent(App, launcher)));
        }

        public static void Message(string text) { lock (messages) messages.Add(text); }

        // Time the UI loop's clock moves on with each command (a user's step), for delayed posts.
        public const int CommandMillis = 1000;

        // Runs one host action on the UI thread, then pumps the loop until idle; app exceptions are reported.
        public static void Run(Action action)
        {
            var previous = SynchronizationContext.Current;
            Loop.Attach();
            // The loop clock moves 1000 ms per command, whatever the real time. So a post delayed
            // 2500 ms during one command runs on the third command after it, not after 2.5 seconds
            // as on Android.
            Loop.Advance(CommandMillis);
            try { Loop.RunUntilIdle(); action(); Loop.RunUntilIdle(); }
            catch (HostCommandException) { throw; }
            catch (Exception e) { Message("app error: " + (e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e)); }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
        }

        internal static void StartActivity(Intent intent)
        {
            // An intent that no activity of this app takes is only written to the messages here.
            // Android would hand it to another app or throw ActivityNotFoundException.
            if (intent.ComponentType == null && !Deliver(intent)) { Message("intent: " + intent); return; }
            Loop.Enqueue(() =>
            {
                var single = Stack.FirstOrDefault(a => a.GetType() == intent.ComponentType && a.GetType().GetCustomAttribute<ActivityAttribute>()?.LaunchMode == Android.Content.PM.LaunchMode.SingleTask);
                if (single != null)
                {
                    foreach (var above in Stack.Skip(Stack.IndexOf(single) + 1).ToArray()) above.Finish();
                    if (single.Resumed) single.CallPause();
                    single.CallNewIntent(intent);
                    if (single == Top) single.CallResume();
                    return;
                }
                var below = Top;
                // The covered activity is only paused, never stopped, and it is started and
                // resumed again when it comes back to the top. Android also stops an activity that
                // a new one fully covers.
                below?.CallPause();
                var act = (Activity)Activator.CreateInstance(intent.ComponentType);
                act.Intent = intent;
                Stack.Add(act);
                act.CallCreate();
                act.CallStart();
                act.CallResume();
            });
        }

        // An intent with no class (a browser redirect) goes to the app's activity whose intent filter takes its action and scheme.
        static bool Deliver(Intent intent)
        {
            string data = intent.Data?.ToString() ?? "";
            string scheme = data.Contains(':') ? data.Substring(0, data.IndexOf(':')) : null;
            // Only the filter's actions and data scheme are compared here. Android also checks the
            // filter's categories and its data host and path before an activity takes an implicit
            // intent.
            var target = AppAssembly?.GetTypes().FirstOrDefault(t => t.GetCustomAttributes<IntentFilterAttribute>()
                .Any(f => f.Actions.Contains(intent.Action) && f.DataScheme != null && f.DataScheme == scheme));
            if (target == null) return false;
            intent.ComponentType = target;
            return true;
        }

        internal static void Finish(Activity act)
        {
            Loop.Enqueue(() =>
            {
                int i = Stack.IndexOf(act);
                if (i < 0) return;
                bool wasTop = i == Stack.Count - 1;
                if (wasTop && act.Resumed) act.CallPause();
                Stack.RemoveAt(i);
                Dialogs.RemoveAll(d => d.Owner == act);
                act.CallDestroy();
                if (wasTop && Top != null) { Top.CallStart(); Top.CallResume(); }
            });
        }

        // The view with that id that is shown: in the dialog on top, else in the top activity.
        static View Find(string idName)
        {
            int id;
            try { id = ResourceTable.Id(idName); } catch (ArgumentException e) { throw new HostCommandException(e.Message); }
            View root = TopDialog != null ? TopDialog.ContentView : Top?.Root;
            View v = root?.Descendants().FirstOrDefault(x => x.Id == id && Shown(x));
            if (v == null) throw new HostCommandException("no view " + idName + " shown");
            return v;
        }

        static bool Shown(View v)
        {
            for (; v != null; v = v.Parent as View)
            {
                if (v.Visibility != ViewStates.Visible) return false;
                if (v is Google.Android.Material.Navigation.NavigationView && v.Parent is AndroidX.DrawerLayout.Widget.DrawerLayout d && !d.Open) return false;
            }
            return true;
        }

        public static void Type(string idName, string text) => Run(() =>
        {
            var v = Find(idName);
            v.RequestFocus();
            ((TextView)v).Text = text;
        });

        public static void Tap(string idName) => Run(() => { var v = Find(idName); if (v.Focusable) v.RequestFocus(); v.PerformClick(); });
        public static void LongTap(string idName) => Run(() => Find(idName).PerformLongClick());

        // The user scrolls a view to y, or drags a finger on it from one y to another.
        public static void Scroll(string idName, int y) => Run(() => { var v = Find(idName); v.ScrollY = y; v.ViewTreeObserver.RaiseScrollChanged(v); });
        public static void Drag(string idName, float fromY, float toY) => Run(() =>
        {
            var v = Find(idName);
            foreach (var e in new[] { (MotionEventActions.Down, fromY), (MotionEventActions.Move, toY), (MotionEventActions.Up, toY) })
                v.DispatchTouchEvent(new MotionEvent(e.Item1, e.Item2));
        });

        public static void Row(string listIdName, int n) => Run(() =>
        {
            var v = Find(listIdName);
            var list = v as AndroidX.RecyclerView.Widget.RecyclerView;
            if (list == null && v.OnTouchEvent(new MotionEvent(MotionEventActions.Up, n, 0))) return;
            if (list == null) throw new HostCommandException(listIdName + " is not a list");
            list.RowAt(n).PerformClick();
        });

        public static void LongRow(string listIdName, int n) => Run(() =>
        {
            var list = Find(listIdName) as AndroidX.RecyclerView.Widget.RecyclerView;
            if (list == null) throw new HostCommandException(listIdName + " is not a list");
            list.RowAt(n).PerformLongClick();
        });

        // Taps the action of the last snackbar shown.
        public static void Snackbar() => Run(() =>
        {
            var action = SnackbarAction ?? throw new HostCommandException("no snackbar action shown");
            SnackbarAction = null;
            action();
        });

        public static void Button(string which) => Run(() =>
        {
            var d = TopDialog ?? throw new HostCommandException("no dialog shown");
            d.Press(which == "positive" ? -1 : which == "negative" ? -2 : which == "neutral" ? -3 : throw new HostCommandException("no button " + which));
        });

        public static void Item(int n) => Run(() =>
        {
            var d = TopDialog ?? throw new HostCommandException("no dialog shown");
            d.PickItem(n);
        });

        public static void Menu(string title) => Run(() =>
        {
            if (OpenPopup != null) { var p = OpenPopup; OpenPopup = null; p.Pick(title); return; }
            var top = Top;
            var drawer = top?.Root?.Descendants().OfType<AndroidX.DrawerLayout.Widget.DrawerLayout>().FirstOrDefault(d => d.Open);
            if (drawer != null)
            {
                var nav = drawer.Descendants().OfType<Google.Android.Material.Navigation.NavigationView>().First();
                drawer.CloseDrawers();
                nav.Pick(title);
                return;
            }
            if (top == null) throw new HostCommandException("no activity");
            top.PickOptionsItem(title);
        });

        public static void Date(DateTime date) => Run(() =>
        {
            var d = TopDialog as DatePickerDialog ?? throw new HostCommandException("no date picker shown");
            d.UpdateDate(date.Year, date.Month - 1, date.Day);
            d.Press(-1);
        });

        public static void Back() => Run(() =>
        {
            if (OpenPopup != null) { OpenPopup = null; return; }
            var d = TopDialog;
            if (d != null) { if (d.Cancelable) d.Cancel(); return; }
            var top = Top;
            var drawer = top?.Root?.Descendants().OfType<AndroidX.DrawerLayout.Widget.DrawerLayout>().FirstOrDefault(x => x.Open);
            if (drawer != null) { drawer.CloseDrawers(); return; }
            top?.OnBackPressed();
        });

        // Prints the activity, its visible views with ids, the dialog on top, and the messages since the last call.
        public static string Screen()
        {
            var sb = new StringBuilder();
            var top = Top;
            sb.AppendLine(top == null ? "activity: (none, app closed)" : "activity: " + top.GetType().Name);
            if (top?.Root != null) Describe(top.Root, sb, "  ");
            if (OpenPopup != null) sb.AppendLine("popup menu: " + string.Join(" | ", OpenPopup.Items.Items.Where(i => i.IsVisible).Select(i => i.ToString())));
            foreach (var d in Dialogs.Where(d => d.Owner == top))
            {
                sb.AppendLine("dialog: " + d.Title);
                if (!string.IsNullOrEmpty(d.MessageText)) sb.AppendLine("  message: " + d.MessageText.Trim().Replace("\n", "\n           "));
                if (d.ItemTexts != null) for (int i = 0; i < d.ItemTexts.Length; i++) sb.AppendLine("  item " + i + ": " + d.ItemTexts[i]);
                if (d.ContentView != null) Describe(d.ContentView, sb, "  ");
                var b = d.ButtonTexts();
                if (b.Length > 0) sb.AppendLine("  buttons: " + string.Join("  ", b));
            }
            lock (messages) { foreach (var m in messages) sb.AppendLine(m); messages.Clear(); }
            return sb.ToString();
        }

        static void Describe(View v, StringBuilder sb, string indent)
        {
            if (v.Visibility != ViewStates.Visible) return;
            if (v.Id != View.NoId)
            {
                string text = v is TextView tv ? " \"" + tv.Text?.Replace("\n", "\\n") + "\"" : "";
                var own = v.GetType().GetMethod("ToString", System.Type.EmptyTypes).DeclaringType;
                if (own != typeof(object) && own != typeof(Java.Lang.Object)) text += " " + v;
                if (v is AndroidX.DrawerLayout.Widget.DrawerLayout dl && dl.Open) text += " (drawer open)";
                sb.AppendLine(indent + ResourceTable.Name(v.Id) + " " + v.GetType().Name + text + (v.Enabled ? "" : " (disabled)"));
            }
            if (v is Google.Android.Material.Navigation.NavigationView nav)
            {
                var dl = nav.Parent as AndroidX.DrawerLayout.Widget.DrawerLayout;
                if (dl == null || dl.Open) sb.AppendLine(indent + "  menu: " + string.Join(" | ", nav.MenuItems.Items.Where(i => i.IsVisible).Select(i => i.ToString())));
                return;
            }
            if (v is AndroidX.DrawerLayout.Widget.DrawerLayout && v is ViewGroup g0)
            {
                foreach (var c in g0.Children) if (!(c is Google.Android.Material.Navigation.NavigationView) || ((AndroidX.DrawerLayout.Widget.DrawerLayout)v).Open) Describe(c, sb, indent);
                return;
            }
            if (v is AndroidX.RecyclerView.Widget.RecyclerView rv)
            {
                if (rv.ScrolledTo >= 0) sb.AppendLine(indent + "  scrolled to row " + rv.ScrolledTo);
                for (int i = 0; i < rv.Rows.Count; i++) { sb.AppendLine(indent + "  row " + i + ":"); Describe(rv.Rows[i], sb, indent + "    "); }
                return;
            }
            if (v is ViewGroup g) foreach (var c in g.Children) Describe(c, sb, indent);
        }

        // The text of a shown view, for tests.
        public static string Text(string idName) => (Find(idName) as TextView)?.Text;

        // Reads commands from the reader, one a line, and writes the screen after each.
        public static void RunCommands(TextReader input, TextWriter output)
        {
            output.Write(Screen());
            string line;
            while ((line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0) continue;
                output.WriteLine("> " + line);
                string[] p = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    switch (p[0])
                    {
                        case "quit": return;
                        case "screen": break;
                        case "type": Type(p[1], p.Length > 2 ? p[2] : ""); break;
                        case "tap": Tap(p[1]); break;
                        case "longtap": LongTap(p[1]); break;
                        case "row": Row(p[1], int.Parse(p[2], CultureInfo.InvariantCulture)); break;
                        case "longrow": LongRow(p[1], int.Parse(p[2], CultureInfo.InvariantCulture)); break;
                        case "button": Button(p[1]); break;
                        case "snackbar": Snackbar(); break;
                        case "item": Item(int.Parse(p[1], CultureInfo.InvariantCulture)); break;
                        case "menu": Menu(line.Substring(4).Trim()); break;
                        case "date": Date(DateTime.ParseExact(p[1], "yyyy-MM-dd", CultureInfo.InvariantCulture)); break;
                        case "back": Back(); break;
                        case "scroll": Scroll(p[1], int.Parse(p[2], CultureInfo.InvariantCulture)); break;
                        case "drag": { var y = p[2].Split(' '); Drag(p[1], float.Parse(y[0], CultureInfo.InvariantCulture), float.Parse(y[1], CultureInfo.InvariantCulture)); break; }
                        default: output.WriteLine("commands: screen, type <id> <text>, tap <id>, longtap <id>, row <list id> <n>, longrow <list id> <n>, snackbar, button positive|negative|neutral, item <n>, menu <title>, date <yyyy-mm-dd>, back, scroll <id> <y>, drag <id> <from y> <to y>, quit"); continue;
                    }
                }
                catch (Exception e) when (e is HostCommandException || e is IndexOutOfRangeException || e is FormatException)
                {
                    output.WriteLine("host: " + e.Message);
                }
                output.Write(Screen());
                if (Top == null) return;
            }
        }
    }
}
