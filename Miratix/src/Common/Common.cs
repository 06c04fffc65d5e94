/*
 * Provides helpers for list screens and files: confirmation and save dialogs that toast their
 * outcome, and paths under external storage and the app's internal files folder. It also copies a
 * bundled asset into that folder once. PrintPDFAdapter hands the file at a given path to the
 * Android print framework byte for byte. It names the job from the static Common.fileName, so that
 * field must be set before a print starts.
 */
using Android.Content;
using Android.Util;
using Java.IO;
using System.Threading.Tasks;
using Android.Content.Res;
using Android.OS;
using Android.Print;


namespace Miratix.Common
{
    public class Common
    {
        /// <summary>
        /// Shared across the process; PrintPDFAdapter reads it as the print document name.
        /// </summary>
        public static string fileName;

        /// <summary>
        /// Asks before a list entry is deleted; Delete runs the deletion (which reloads the list)
        /// and says so.
        /// </summary>
        public static void ConfirmDelete(Android.App.Activity activity, string message, System.Action delete)
        {
            new Android.App.AlertDialog.Builder(activity, Resource.Style.MyAlertDialogStyle)
                .SetTitle("Delete")
                .SetMessage("\n" + message + "\n")
                .SetPositiveButton("Delete", (s, e) =>
                {
                    delete();
                    Android.Widget.Toast.MakeText(activity, "Deleted", Android.Widget.ToastLength.Short).Show();
                })
                .SetNegativeButton("Cancel", (s, e) => { })
                .Show();
        }

        /// <summary>
        /// Shows a list entry's add or edit dialog. Save runs save, which answers an error to show
        /// and keeps nothing, or null once it has stored the entry (and reloaded the list).
        /// </summary>
        public static void ShowSaveDialog(Android.App.Activity activity, string title, Android.Views.View view, System.Func<string> save)
        {
            new Android.App.AlertDialog.Builder(activity, Resource.Style.MyAlertDialogStyle)
                .SetTitle(title)
                .SetView(view)
                .SetPositiveButton("Save", (s, e) =>
                {
                    string error = save();
                    // A null result becomes the "Saved" toast; the dialog closes after Save in
                    // either case.
                    Android.Widget.Toast.MakeText(activity, error ?? "Saved", Android.Widget.ToastLength.Short).Show();
                })
                .SetNegativeButton("Cancel", (s, e) => { })
                .Show();
        }
        /// <summary>
        /// Returns the folder named after the app_name string under external storage, ending in a
        /// separator so a file name can be appended. Mkdir creates only that last folder. If the
        /// storage directory is null, the path starts at the root separator.
        /// </summary>
        public static string GetAppPath(Context context)
        {
            File folder = new File(Android.OS.Environment.ExternalStorageDirectory?.ToString() + File.Separator + context.GetString(Resource.String.app_name) + File.Separator);

            if (!folder.Exists())
            {
                folder.Mkdir();
            }

            return folder.Path + File.Separator;
        }



        /// <summary>
        /// Contains no await, so the copy runs on the caller's thread before the returned task
        /// completes. An existing output file stops any later copy, even if the asset has changed.
        /// </summary>
        public static async Task WriteFileToStorageAsync(Context context, string fileName)
        {

            AssetManager assets = context.Assets;

            File outputFile = new File(GetFilePath(context, fileName));
            if (outputFile.Exists())
                return;

            try
            {
                using (System.IO.Stream inputStream = assets.Open(fileName))
                {
                    using (FileOutputStream outputStream = new FileOutputStream(GetFilePath(context, fileName)))
                    {
                        // The loop copies until Read returns 0. A 1000-byte asset takes five full
                        // 192-byte reads, then one read of 40 bytes.
                        byte[] buffer = new byte[192];

                        int length;
                        while ((length = inputStream.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            outputStream.Write(buffer, 0, length);
                        }
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                ex.PrintStackTrace();
                outputFile.Delete();
            }
            catch (IOException ex)
            {
                ex.PrintStackTrace();
                // A partial copy is removed, so the next call copies the asset again.
                outputFile.Delete();
            }
        }

        public static string GetFilePath(Context context, string fileName)
        {
            // A null FilesDir leaves the path starting at the separator.
            return context.FilesDir?.ToString() + File.Separator + fileName;
        }

    }

    public class PrintPDFAdapter : PrintDocumentAdapter
    {
        string path;
        Context context;

        public PrintPDFAdapter(Context context, string path)
        {
            this.context = context;
            this.path = path;
        }

        public override void OnLayout(PrintAttributes oldAttributes, PrintAttributes newAttributes, CancellationSignal cancellationSignal, LayoutResultCallback callback, Bundle extras)
        {
            if (cancellationSignal.IsCanceled)
            {
                callback.OnLayoutCancelled();
                return;
            }

            // Common.fileName must hold a non-empty name here, because the builder rejects an
            // empty one.
            PrintDocumentInfo.Builder builder = new PrintDocumentInfo.Builder(Common.fileName);
            builder.SetContentType(PrintContentType.Document)
                   .SetPageCount(PrintDocumentInfo.PageCountUnknown)
                   .Build();
            // Reporting a change when the attributes differ makes the framework ask for a fresh
            // write.
            callback.OnLayoutFinished(builder.Build(), !newAttributes.Equals(oldAttributes));
        }

        public override void OnWrite(PageRange[] pages, ParcelFileDescriptor destination, CancellationSignal cancellationSignal, WriteResultCallback callback)
        {
            InputStream input = null;
            OutputStream output = null;

            try
            {
                File file = new File(path);

                input = new FileInputStream(file);
                output = new FileOutputStream(destination.FileDescriptor);

                byte[] buf = new byte[8192];
                int bytesRead;

                // Java's read returns -1 at end of stream, so the >= 0 test keeps going through
                // empty reads and stops at the end or on cancellation.
                while ((bytesRead = input.Read(buf)) >= 0 && !cancellationSignal.IsCanceled)
                {
                    output.Write(buf, 0, bytesRead);
                }

                // The whole file is copied whatever pages were requested, so completion is
                // reported as all pages.
                if (cancellationSignal.IsCanceled)
                    callback.OnWriteCancelled();
                else
                    callback.OnWriteFinished(new PageRange[] { PageRange.AllPages });

            }
            catch (System.Exception e)
            {
                callback.OnWriteFailed(e.Message);
            }
            finally
            {
                // Closing errors are only logged, so they never replace the result already sent to
                // the callback.
                try
                {
                    input?.Close();
                    output?.Close();
                }
                catch (IOException e)
                {
                    Log.Error("Miratix ", e.Message ?? "");
                }
            }
        }
    }
}
