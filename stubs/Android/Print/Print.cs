// Stand-in for Android.Print: PrintManager asks the app's PrintDocumentAdapter to lay out and write into a file in the data folder, then prints its path.
using System.IO;
using Android.OS;

namespace Android.Print
{
    public class PrintAttributes : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public PrintAttributes Build() { return new PrintAttributes(); }
        }
    }

    public enum PrintContentType { Document = 0 }

    public class PrintDocumentInfo : Java.Lang.Object
    {
        public const int PageCountUnknown = -1;
        public string Name { get; private set; }

        public class Builder : Java.Lang.Object
        {
            readonly PrintDocumentInfo info = new PrintDocumentInfo();
            public Builder(string name) { info.Name = name; }
            /// <summary>
            /// Both content type and page count are ignored; the built info keeps only the name.
            /// </summary>
            public Builder SetContentType(PrintContentType type) { return this; }
            public Builder SetPageCount(int pageCount) { return this; }
            public PrintDocumentInfo Build() { return info; }
        }
    }

    public sealed class PageRange : Java.Lang.Object
    {
        public static readonly PageRange AllPages = new PageRange();
    }

    public abstract class PrintDocumentAdapter : Java.Lang.Object
    {
        public abstract class LayoutResultCallback : Java.Lang.Object
        {
            public virtual void OnLayoutFinished(PrintDocumentInfo info, bool changed) { }
            public virtual void OnLayoutCancelled() { }
            public virtual void OnLayoutFailed(string error) { }
        }

        public abstract class WriteResultCallback : Java.Lang.Object
        {
            public virtual void OnWriteFinished(PageRange[] pages) { }
            public virtual void OnWriteCancelled() { }
            public virtual void OnWriteFailed(string error) { }
        }

        public abstract void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras);
        public abstract void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback);
    }

    public class PrintManager : Java.Lang.Object
    {
        class Layout : PrintDocumentAdapter.LayoutResultCallback
        {
            public PrintDocumentInfo Info; public string Error; public bool Cancelled;
            public override void OnLayoutFinished(PrintDocumentInfo info, bool changed) { Info = info; }
            public override void OnLayoutCancelled() { Cancelled = true; }
            public override void OnLayoutFailed(string error) { Error = error; }
        }

        class Write : PrintDocumentAdapter.WriteResultCallback
        {
            public bool Done; public string Error;
            public override void OnWriteFinished(PageRange[] pages) { Done = true; }
            public override void OnWriteCancelled() { Error = "cancelled"; }
            public override void OnWriteFailed(string error) { Error = error; }
        }

        /// <summary>
        /// Unlike Android, no print dialog or job appears and nothing is returned: the adapter lays
        /// out and writes at once into a PDF in the data folder's print directory, and the host
        /// prints the outcome.
        /// </summary>
        public void Print(string printJobName, PrintDocumentAdapter documentAdapter, PrintAttributes attributes)
        {
            var signal = new CancellationSignal();
            var layout = new Layout();
            documentAdapter.OnLayout(null, attributes, signal, layout, null);
            if (layout.Info == null) { Android.App.Host.Message("print failed: " + (layout.Error ?? "layout cancelled")); return; }
            string folder = Path.Combine(Android.App.Host.DataDir, "print");
            Directory.CreateDirectory(folder);
            string name = Path.GetFileName(layout.Info.Name ?? printJobName);
            string path = Path.Combine(folder, name.EndsWith(".pdf") ? name : name + ".pdf");
            var write = new Write();
            // Callbacks count only if called before OnWrite returns; a later call, which Android
            // allows, is reported as a failure.
            documentAdapter.OnWrite(new[] { PageRange.AllPages }, new ParcelFileDescriptor(path), signal, write);
            Android.App.Host.Message(write.Done ? "printed: " + path : "print failed: " + write.Error);
        }
    }
}
