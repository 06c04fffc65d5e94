/*
 * Backs up and restores the app's SQLite database in two ways: by copying it between the app's
 * Personal folder and a backup folder on external storage, or by sending that external copy to and
 * from Dropbox. Every cloud transfer goes through the external copy: an upload first refreshes it
 * from the live database, and a download writes it before copying it over the live database. Two
 * Dropbox clients coexist: the Core API session in DBApi, whose OAuth result is finished in
 * OnResume, and the CloudRail service, whose login blocks on a worker thread until OnNewIntent
 * hands it the browser redirect. Both write a value under the "token" key of the "backuprestore"
 * preferences. That key, together with the backup file's existence and the session's link state,
 * decides which buttons are enabled. Network work runs on raw threads and returns to the UI thread
 * through RunOnUiThread for toasts and view changes.
 */
using System;
using System.Threading;
using System.IO;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Database.Sqlite;
using Android.Views;
using Java.IO;
using Java.Nio.Channels;

using Google.Android.Material.Snackbar;
using Com.Cloudrail.SI.Services;
using Com.Cloudrail.SI;
using Dropbox.CoreApi.Android;
using Dropbox.CoreApi.Android.Session;
using Android.Graphics;
using File = Java.IO.File;
using Console = System.Console;

namespace Miratix
{
    /// <summary>
    /// SingleTask makes Android deliver the redirect matching the intent filter's browsable VIEW
    /// scheme to this existing instance through OnNewIntent, instead of starting a second copy of
    /// the activity, so the waiting login thread and its service object are still there.
    /// </summary>
    [Activity(Label = "BackupActivity", Theme = "@style/AppTheme", LaunchMode = Android.Content.PM.LaunchMode.SingleTask)]
    [IntentFilter(new[] { Intent.ActionView }, Categories = new[] { Intent.CategoryBrowsable, Intent.CategoryDefault }, DataScheme = "com.landatix.miratix")]
    public class BackupActivity : Activity
    {
        TextView localdir, lastbackuplocal;
        Button localbackup, localrestore;
        ImageButton back;
        ISharedPreferences prefs;
        // Static, so the session outlives this instance; each OnCreate replaces it with a fresh
        // one built from stored credentials.
        public static DropboxApi DBApi { get; set; }
        Button btnupload, btndownload;
        TextView lastbackupcloud;
        // Set only in OnNewIntent from the stored preferences; OnCreate declares its own local
        // neym that shadows this field.
        String neym, eksist;
        Button btncoreapi, btncloudrail;
        // CloudRail client used for every cloud upload and download; the transfer threads do not
        // log in themselves, so LoadService loads stored credentials into it before each transfer.
        Com.Cloudrail.SI.Services.Dropbox service;
        EditText editremind;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.backup1);
            // Create your application here
            CloudRail.AppKey = "YOUR_CLOUDRAIL_APP_KEY";
            // Constructed on each OnCreate with the redirect URI whose scheme the intent filter
            // listens for; it holds no login until LoadService or a login run fills it.
            service = new Com.Cloudrail.SI.Services.Dropbox(this, "YOUR_DROPBOX_CLIENT_ID", "YOUR_DROPBOX_CLIENT_SECRET", "https://auth.cloudrail.com/com.landatix.miratix", "state");

            // Building the session also restores any saved access token, so DBApi.Session.IsLinked
            // below already reflects an earlier login.
            DBApi = new DropboxApi(CreateSession());
            back = FindViewById<ImageButton>(Resource.Id.back);
            localdir = FindViewById<TextView>(Resource.Id.localdir);
            lastbackuplocal = FindViewById<TextView>(Resource.Id.lastbackuplocal);
            lastbackupcloud = FindViewById<TextView>(Resource.Id.lastbackupcloud);
            localbackup = FindViewById<Button>(Resource.Id.localbackup);
            localrestore = FindViewById<Button>(Resource.Id.localrestore);
            btncoreapi = FindViewById<Button>(Resource.Id.btncoreapi);
            btncloudrail = FindViewById<Button>(Resource.Id.btncloudrail);
            btnupload = FindViewById<Button>(Resource.Id.btnupload);
            btndownload = FindViewById<Button>(Resource.Id.btndownload);
            editremind = FindViewById<EditText>(Resource.Id.editremind);

            // The backup file on external storage is named MiratixDB.db3, while the live
            // database in the app's Personal folder is StockDbTelteZo.db3; every copy method maps
            // one name to the other.
            string dbName = "MiratixDB.db3";
            string extstoragedir = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string dirpath = extstoragedir + "/Miratix_Backup";
            File file = new File(dirpath, dbName);


            // Holds remindtobackup, token, username, exists and the two last-backup stamps; the
            // token key is written by both Dropbox clients.
            prefs = Application.Context.GetSharedPreferences("backuprestore", FileCreationMode.Private);

            string remindtobackup = prefs.GetString("remindtobackup", string.Empty);
            // An empty or missing value shows the default of 7; OnBackPressed stores an empty
            // string when the field is cleared, which comes back here as 7.
            if (remindtobackup == "")
            {
                editremind.Text = "7";
            }
            else
            {
                editremind.Text = remindtobackup;
            }

            string token = prefs.GetString("token", "");
            string neym = prefs.GetString("username", "");
            // An empty stamp means no backup of that kind has been recorded yet.
            string lastbuplocal = prefs.GetString("lastbackuplocal", "");
            string lastbupcloud = prefs.GetString("lastbackupcloud", "");

      

            // Local restore is only possible once a backup file exists on external storage.
            if (!file.Exists()) {
                localrestore.Enabled = false;
                localrestore.SetTextColor(Color.DarkGray);
            }

            // Upload needs both stored credentials and an existing backup file; Upload_Click
            // recreates that file anyway, but the button stays off until both are present.
            if (token == "" || !file.Exists()) {
                btnupload.Enabled = false;
                btnupload.SetTextColor(Color.DarkGray);
            } 


            back.Click += Back_Click;
            localbackup.Click += Localbackup_Click;
            localrestore.Click += Localrestore_Click;
            btncloudrail.Click += Btncloudrail_Click;
            btnupload.Click += Upload_Click;
            btndownload.Click += Download_Click;

            // Without a stored token the CloudRail service has nothing to load, so download starts
            // disabled.
            if (token == "")
            {
                btndownload.Enabled = false;
                btndownload.SetTextColor(Color.DarkGray);
            }

            // A missing stamp hides the label rather than showing "Last Backup: " with nothing
            // after it; the text is still set below, so the copy methods only need to make it
            // visible and update it.
            if (lastbuplocal == "")
            {
                lastbackuplocal.Visibility = ViewStates.Gone;
            }
            if (lastbupcloud == "")
            {
                lastbackupcloud.Visibility = ViewStates.Gone;
            }

            localdir.Text = "Backup File Directory: " + dirpath;
            lastbackuplocal.Text = "Last Backup: " + lastbuplocal;
            lastbackupcloud.Text = "Last Backup: " + lastbupcloud;

            // Even with a stored token, download stays off unless the Core API session is linked;
            // OnNewIntent, OnStart and OnResume can enable it again later.
            if (DBApi.Session.IsLinked)
            {
                btncoreapi.Text = "Switch account test";
            }
            else
            {
                btndownload.Enabled = false;
                btndownload.SetTextColor(Color.DarkGray);
            }

            // Toggles the Core API login: an unlinked session starts the browser OAuth flow, whose
            // result OnResume finishes when the user returns, and a linked one is logged out.
            btncoreapi.Click += (object e, EventArgs h) => { 
                try 
                { 
                    if (!DBApi.Session.IsLinked)
                    {
                        (DBApi.Session as AndroidAuthSession).StartOAuth2Authentication(this);
                    }
                    else
                    {
                        Logout();
                    }
                } 
                catch (ActivityNotFoundException ex) 
                { 
                    // Raised when no app can handle the OAuth intent; the message is shown as a
                    // toast instead of ending the activity.
                    Toast.MakeText(this, ex.Message, ToastLength.Long).Show(); 
                } 
            };

          
        }

        // The button text doubles as the login state: only the exact text "LOGIN Cloudrail" logs
        // in, and any other text, such as "SWITCH ACCOUNT" set by OnNewIntent, takes the logout
        // branch.
        private void Btncloudrail_Click(object sender, EventArgs e)
        {
            if (btncloudrail.Text == "LOGIN Cloudrail")
            {
                // Login blocks until the browser redirect arrives through OnNewIntent, so it must
                // not run on the UI thread; failures come back to the UI thread only as a toast.
                new Thread(() =>
                {
                    try
                    {

                        // Advanced authentication is selected before every login, logout and
                        // credential load in this class.
                        service.UseAdvancedAuthentication();
                        service.Login();
                        Console.WriteLine(service.UserName);
                        Console.WriteLine(service.UserLogin);
                        // The session is persisted only after Login returns, so a failed or
                        // cancelled login leaves the stored token untouched.
                        SaveService();
                    }
                    catch (System.Exception e1)
                    {
                        Console.WriteLine(e1.Message);
                        RunOnUiThread(() => Toast.MakeText(this, e1.Message, ToastLength.Long).Show());
                    }
                }).Start();
            }
            else
            {
                // Logout also talks to the service, so it runs off the UI thread too; SaveService
                // then stores whatever credential string the logged-out service reports.
                new Thread(() =>
                {
                    try
                    {

                        service.UseAdvancedAuthentication();
                        service.Logout();
                        SaveService();


                    }
                    catch (System.Exception e1)
                    {
                        Console.WriteLine(e1.Message);
                        RunOnUiThread(() => Toast.MakeText(this, e1.Message, ToastLength.Long).Show());
                    }
                }).Start();
            }
        }


        // Runs on a worker thread. Besides the serialized credentials, it stores the login name
        // and whether the backup file is present in the Dropbox root, as the string "True" or
        // "False" from bool.ToString.
        private void SaveService()
        {
            ISharedPreferencesEditor edit = prefs.Edit();
            string serialized = service.SaveAsString();
            edit.PutString("token", serialized);
            string name = service.UserLogin;
            edit.PutString("username", name);
            edit.PutString("exists", service.Exists("/MiratixDB.db3").ToString());
            edit.Apply();
        }


        // An empty token leaves the service unchanged, so a transfer then runs with whatever login
        // the service already holds.
        private void LoadService()
        {
            string serialized = prefs.GetString("token", "");
            if (serialized != "")
            {
                service.UseAdvancedAuthentication();
                service.LoadAsString(serialized);
            }
        }

        // Receives the CloudRail redirect; assigning the intent to
        // CloudRail.AuthenticationResponse is what lets the blocked Login call on the worker
        // thread continue.
        protected override void OnNewIntent(Intent intent)
        {
            if (intent.Categories?.Contains(Intent.CategoryBrowsable) == true)
            {
                CloudRail.AuthenticationResponse = intent;
            }
            base.OnNewIntent(Intent);

            // These hold whatever SaveService has stored at this moment; SaveService runs on the
            // login thread after Login returns.
            eksist = prefs.GetString("exists", "");
            neym = prefs.GetString("username", "");
            btncloudrail.Text = "SWITCH ACCOUNT";
            // Both transfer buttons are enabled here whatever the outcome of the login thread.
            btnupload.Enabled = true;
            btnupload.SetTextColor(Color.White);

            btndownload.Enabled = true;
            btndownload.SetTextColor(Color.White);
        }

        // Shows a confirmation dialog. On Proceed it refreshes the external backup from the live
        // database, uploads that file on a worker thread and records the cloud backup time.
        private void Upload_Click(object sender, EventArgs e)
        {
            var alert = new AlertDialog.Builder(this,Resource.Style.MyDialogTheme);
            alert.SetTitle("Upload Backup Database to Dropbox");
            alert.SetMessage("\n1. This will create a new backup database file on Local Storage. Existing backup file will be overwritten.\n\n2. Database file will then be uploaded to your Dropbox folder. Existing backup file on your Dropbox folder will be overwritten as well.\n");
                          
                    alert.SetPositiveButton("Proceed to Upload", (senderAlert, EventArgs) =>

                    {
                        Toast.MakeText(this, "Wait...", ToastLength.Long).Show();

                        // A failed local copy has already shown its own toast, so the upload is
                        // abandoned without a second message.
                        if (!CopyDatabaseCloud())
                            return;

                        string dbName = "MiratixDB.db3";
                        string extstoragedir = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
                        string dirpath = extstoragedir + "/Miratix_Backup";

                       

                        string localPath = "file://" + System.IO.Path.Combine(dirpath, dbName);

                        Stream stream = ContentResolver.OpenInputStream(Android.Net.Uri.Parse(localPath));

                        new Thread(() =>
                        {
                            try
                            {
                                // Credentials are loaded on this thread right before the upload,
                                // so the most recently stored token is used.
                                LoadService();

                                
                                // The declared size is the local backup file's, so the whole file
                                // is sent.
                                service.Upload("/MiratixDB.db3", stream, new System.IO.FileInfo(System.IO.Path.Combine(dirpath, dbName)).Length, true);

                                // View and preference updates happen only after Upload returns
                                // without throwing, so a failed upload keeps the previous cloud
                                // stamp.
                                this.RunOnUiThread(() => { 
                                    Toast.MakeText(this, "Database backup file uploaded to Dropbox.", ToastLength.Short).Show();
                                    ISharedPreferencesEditor edit = prefs.Edit();
                                    // The stamp holds the abbreviated month, two-digit day,
                                    // four-digit year and 24-hour time; local backups use the same
                                    // format.
                                    string lastbackup = DateTime.Now.ToString("MMM dd yyyy HH:mm");
                                    edit.PutString("lastbackupcloud", lastbackup);
                                    edit.Apply();
                                    btndownload.Enabled = true;
                                    btndownload.SetTextColor(Color.White);
                                    lastbackupcloud.Visibility = ViewStates.Visible;
                                    lastbackupcloud.Text = "Last Backup: " + lastbackup;
                                });
                            }
                            catch (System.Exception e1)
                            {
                                Console.WriteLine(e1.Message);
                                this.RunOnUiThread(() => Toast.MakeText(this, e1.Message, ToastLength.Long).Show());
                            }
                        }).Start();

                    });

            // Cancel does nothing beyond closing the dialog.
            alert.SetNegativeButton("Cancel", (senderAlert, EventArgs) =>

            {

            });


            // The click handler already runs on the UI thread, so this simply shows the dialog.
            RunOnUiThread(() =>
            {
                alert.Show();
            });





        }
        // Confirms, then downloads the cloud backup into the external backup file, copies that
        // over the live database and offers a snackbar that opens Settings.
        private void Download_Click(object sender, EventArgs e)
        {
            string dbName = "MiratixDB.db3";
            string extstoragedir = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string dirpath = extstoragedir + "/Miratix_Backup";

            string localPath = System.IO.Path.Combine(dirpath, dbName);

            var alert = new AlertDialog.Builder(this, Resource.Style.MyDialogTheme);
            alert.SetTitle("Restore Database from Dropbox");
            alert.SetMessage("\n1. This will download the database backup file from your Dropbox folder to Local Storage.\n\n2. Backup database will then be loaded on the app. All existing data and local backup file will be overwritten.\n");
                    alert.SetPositiveButton("Proceed to Download", (senderAlert, EventArgs) =>

                    {
                        Toast.MakeText(this, "Wait...", ToastLength.Long).Show();

                        new Thread(() =>
                        {
                            try
                            {
                                LoadService();

                                // Existence is checked first so that a missing cloud file gets its
                                // own message instead of a download error.
                                if (service.Exists("/MiratixDB.db3"))
                                {
                                    using Stream stream = service.Download("/MiratixDB.db3");

                                    // The download is buffered whole in memory by ReadFully and
                                    // then written over the local backup file, so the old local
                                    // backup is replaced before the restore starts.
                                    System.IO.File.WriteAllBytes(localPath, ReadFully(stream));

                                    // RestoreDatabaseCloud catches only SQLiteException, so other
                                    // copy errors reach this thread's catch and become a toast,
                                    // and the success snackbar is skipped.
                                    RestoreDatabaseCloud();

                                    
                                    this.RunOnUiThread(() =>
                                    {
                                        // The snackbar anchors to the view with id
                                        // settingsactivity, which FindViewById looks up in this
                                        // activity's current layout.
                                        RelativeLayout Layout = FindViewById<RelativeLayout>(Resource.Id.settingsactivity);
                                        Snackbar.Make(Layout, "Database restored. Open Settings Page now.", Snackbar.LengthIndefinite).SetAction("Go to Settings", (view) =>
                                        {
                                            Intent intent = new Intent(this, typeof(SettingsActivity));
                                            this.StartActivity(intent);
                                            // Finishing this activity after starting Settings
                                            // keeps it off the back stack behind the Settings
                                            // page.
                                            Finish();
                                            OverridePendingTransition(Resource.Animation.refresh, Resource.Animation.push_out_to_left);
                                        }).Show();
                                    });
                                   
                                }

                                else
                                {
                                    this.RunOnUiThread(() => {
                                        Toast.MakeText(this, "Restore database failed! Miratix database file does not exist on your Dropbox account.", ToastLength.Long).Show();
                                    });
                                }



                            }
                            catch (System.Exception e1)
                            {
                                Console.WriteLine(e1.Message);
                                this.RunOnUiThread(() => Toast.MakeText(this, e1.Message, ToastLength.Long).Show());
                            }
                        }).Start();

                    });

            alert.SetNegativeButton("Cancel", (senderAlert, EventArgs) =>

            {

            });
            RunOnUiThread(() =>
            {
                alert.Show();
            });


        }




        // Backs up only when the live database exists. An existing backup file needs confirmation
        // before it is overwritten; otherwise the copy runs at once.
        private void Localbackup_Click(object sender, EventArgs e)
        {
            string dbName = "StockDbTelteZo.db3";
            string mydirpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            File myfile = new File(mydirpath, dbName);

            string extstoragedbName = "MiratixDB.db3";
            string extstoragedir = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string extstoragedirpath = extstoragedir + "/Miratix_Backup";
            File extstoragefile = new File(extstoragedirpath, extstoragedbName);


            if (!myfile.Exists())
            {
                Toast.MakeText(this, "No data to backup.", ToastLength.Long).Show();
                return;
            }

         


            // Without an existing backup nothing can be lost, so no dialog is shown.
            if (extstoragefile.Exists())
            {
                var alert = new AlertDialog.Builder(this,Resource.Style.MyDialogTheme);
                alert.SetTitle("Backup Database to Local Storage");
                alert.SetMessage("\nOverwrite existing backup file?\n");
                        alert.SetPositiveButton("YES, BACKUP NOW", (senderAlert, EventArgs) =>

                        {
                            CopyDatabaseToExternal();
                        });

                alert.SetNegativeButton("Cancel", (senderAlert, EventArgs) =>
                {
                });
                RunOnUiThread(() =>
                {
                    alert.Show();
                });
            }
            else
            {
                CopyDatabaseToExternal();
            }
        }

        // If no backup file exists, the backup folder is created so the user can place a file
        // there, as the toast asks; otherwise a confirmed restore copies it over the live
        // database.
        private void Localrestore_Click(object sender, EventArgs e)
        {
            string dbName = "MiratixDB.db3";
            string dirpath = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string sdirpath = dirpath + "/Miratix_Backup";
            File file = new File(sdirpath, dbName);

            if (!file.Exists())
            {
                Toast.MakeText(this, "Backup database does not exist! Copy database file to /Miratix_Backup directory.", ToastLength.Long).Show();
                // App._dirr is pointed at the backup folder and Mkdirs creates it along with any
                // missing parents.
                App._dirr = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Miratix_Backup");
                App._dirr.Mkdirs();

            }
            else
            {

                var alert = new AlertDialog.Builder(this, Resource.Style.MyDialogTheme);
                alert.SetTitle("Restore Database from Local Storage Backup");
                alert.SetMessage("\nBackup database will be loaded. You will lose all data that were not included in your last backup.\n");
                        alert.SetPositiveButton("RESTORE NOW", (senderAlert, EventArgs) =>

                        {
                            RestoreDatabase();
                        });

                alert.SetNegativeButton("Cancel", (senderAlert, EventArgs) =>
                {
                });
                RunOnUiThread(() =>
                {
                    alert.Show();
                });

            }
        }


        // Copies the stream from its current position to the end into memory: a 3 MB download
        // becomes a 3 MB array, and an empty stream yields an empty array.
        public static byte[] ReadFully(Stream input)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                input.CopyTo(ms);
                return ms.ToArray();
            }
        }


        // This copies the live database over the external backup file and records the local backup
        // time. A failed copy is shown to the user in a toast.
        public void CopyDatabaseToExternal()
        {
            // Creates the backup folder on first use so that the output file below can be opened.
            App._dirr = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Miratix_Backup");
            if (!App._dirr.Exists())
            {
                App._dirr.Mkdirs();
            }
            string dbName = "StockDbTelteZo.db3";
            string dirpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            string dbName1 = "MiratixDB.db3";
            string dirpath1 = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string dirpath2 = dirpath1 + "/Miratix_Backup";

            try
            {
                File myfile = new File(dirpath, dbName);
                File extfile = new File(dirpath2, dbName1);

                // Opening the input throws if the live database is missing; the catch below turns
                // that into a log entry and a toast.
                FileChannel src = new FileInputStream(myfile).Channel;
                FileChannel dst = null;
                try
                {
                    // FileOutputStream truncates an existing backup file, and TransferFrom writes
                    // src.Size() bytes from offset 0, so the whole file is replaced.
                    dst = new FileOutputStream(extfile).Channel;
                    dst.TransferFrom(src, 0, src.Size());
                }
                finally
                {
                    // Both channels are closed even when the transfer throws; dst is null only
                    // when opening the output failed.
                    src.Close();
                    dst?.Close();
                }

                Toast.MakeText(this, "Backup database file saved to Local Storage.", ToastLength.Long).Show();
                // After a successful copy a backup file exists, so local restore is enabled.
                localrestore.Enabled = true;
                localrestore.SetTextColor(Color.White);
                ISharedPreferencesEditor edit = prefs.Edit();
                string lastbackup = DateTime.Now.ToString("MMM dd yyyy HH:mm");
                edit.PutString("lastbackuplocal", lastbackup);
                edit.Apply();
                lastbackuplocal.Visibility = ViewStates.Visible;
                lastbackuplocal.Text = "Last Backup: " + lastbackup;
            }
            catch (System.Exception dbe)
            {
                Android.Util.Log.Error("CopyDatabase", dbe.Message);
                Android.Util.Log.Error("CopyDatabase", dbe.ToString());
                Toast.MakeText(this, dbe.Message, ToastLength.Long).Show();
            }

        }
        // This works like CopyDatabaseToExternal without the success toast; it is used before a
        // cloud upload, which goes ahead only when it returns true.
        public bool CopyDatabaseCloud()
        {
            App._dirr = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.AbsolutePath, "Miratix_Backup");
            if (!App._dirr.Exists())
            {
                App._dirr.Mkdirs();
            }
            string dbName = "StockDbTelteZo.db3";
            string dirpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            string dbName1 = "MiratixDB.db3";
            string dirpath1 = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string dirpath2 = dirpath1 + "/Miratix_Backup";

            try
            {
                File myfile = new File(dirpath, dbName);
                File extfile = new File(dirpath2, dbName1);

                FileChannel src = new FileInputStream(myfile).Channel;
                FileChannel dst = null;
                try
                {
                    dst = new FileOutputStream(extfile).Channel;
                    dst.TransferFrom(src, 0, src.Size());
                }
                finally
                {
                    src.Close();
                    dst?.Close();
                }


                // A cloud upload also refreshes the local backup, so the local stamp and restore
                // button are updated here as well.
                localrestore.Enabled = true;
                localrestore.SetTextColor(Color.White);
                ISharedPreferencesEditor edit = prefs.Edit();
                string lastbackup = DateTime.Now.ToString("MMM dd yyyy HH:mm");
                edit.PutString("lastbackuplocal", lastbackup);
                edit.Apply();
                lastbackuplocal.Visibility = ViewStates.Visible;
                lastbackuplocal.Text = "Last Backup: " + lastbackup;
                // True tells Upload_Click that the external file now matches the live database and
                // may be uploaded.
                return true;
            }
            catch (System.Exception dbe)
            {
                Android.Util.Log.Error("CopyDatabase", dbe.Message);
                Android.Util.Log.Error("CopyDatabase", dbe.ToString());
                Toast.MakeText(this, dbe.Message, ToastLength.Long).Show();
                return false;
            }

        }

        // The reverse of CopyDatabaseToExternal: copies the external backup over the live database
        // in the Personal folder, then offers a snackbar leading to Settings.
        public void RestoreDatabase()
        {
            string dbName = "StockDbTelteZo.db3";
            string dirpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            string dbName1 = "MiratixDB.db3";
            string dirpath1 = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string dirpath2 = dirpath1 + "/Miratix_Backup";
            File extfile = new File(dirpath2, dbName1);

            try
            {
                File myfile = new File(dirpath, dbName);

                // A missing backup file throws here, before the live database is opened, so the
                // live database is left as it was.
                FileChannel src = new FileInputStream(extfile).Channel;
                FileChannel dst = null;
                try
                {
                    // The live database is truncated only after the backup has opened, and the
                    // whole backup is then written over it.
                    dst = new FileOutputStream(myfile).Channel;
                    dst.TransferFrom(src, 0, src.Size());
                }
                finally
                {
                    src.Close();
                    dst?.Close();
                }


                RelativeLayout Layout = FindViewById<RelativeLayout>(Resource.Id.settingsactivity);
                Snackbar.Make(Layout, "Database restored. Open Settings Page now.", Snackbar.LengthIndefinite).SetAction("Go to Settings", (view) =>
                {
                    Intent intent = new Intent(this, typeof(SettingsActivity));
                    this.StartActivity(intent);
                    Finish();
                    OverridePendingTransition(Resource.Animation.refresh, Resource.Animation.push_out_to_left);
                }).Show();
            }
            catch (System.Exception dbe)
            {
                Android.Util.Log.Error("CopyDatabase", dbe.Message);
                Android.Util.Log.Error("CopyDatabase", dbe.ToString());
                Toast.MakeText(this, dbe.Message, ToastLength.Long).Show();
            }

        }

        // Does the same copy as RestoreDatabase without any UI, so it can run on the download
        // thread; only SQLiteException is caught here, and only logged.
        public void RestoreDatabaseCloud()
        {
            string dbName = "StockDbTelteZo.db3";
            string dirpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            string dbName1 = "MiratixDB.db3";
            string dirpath1 = Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
            string dirpath2 = dirpath1 + "/Miratix_Backup";
            File extfile = new File(dirpath2, dbName1);

            try
            {
                File myfile = new File(dirpath, dbName);

                FileChannel src = new FileInputStream(extfile).Channel;
                FileChannel dst = null;
                try
                {
                    dst = new FileOutputStream(myfile).Channel;
                    dst.TransferFrom(src, 0, src.Size());
                }
                finally
                {
                    src.Close();
                    dst?.Close();
                }

               
            }
            catch (SQLiteException dbe)
            {
                Android.Util.Log.Error("CopyDatabase", dbe.Message);
                Android.Util.Log.Error("CopyDatabase", dbe.ToString());
            }

        }


        // On each start, a linked session enables both transfers and relabels the Core API button.
        protected override async void OnStart()
        {
            base.OnStart();

            if (DBApi.Session.IsLinked)
            {
                btncoreapi.Text = "Unlink account";
                btnupload.Enabled = true;
                btndownload.Enabled = true;
                btnupload.SetTextColor(Color.White);
                btndownload.SetTextColor(Color.White);
            }
        }


        /// <summary>
        /// Invoked when the activity is resumed.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            // AuthenticationSuccessful is true after the user returns from the OAuth flow started
            // by the Core API button; otherwise the method returns here.
            var session = DBApi.Session as AndroidAuthSession;
            if (!session.AuthenticationSuccessful())
            {
                return;
            }
            try
            {
                // FinishAuthentication completes the link, and StoreAuth persists the token so
                // that CreateSession restores it next time and the shared token key is filled.
                session.FinishAuthentication();
                StoreAuth(session);
                btncoreapi.Text = "Unlink account";
                btnupload.Enabled = true;
                btndownload.Enabled = true;
                btnupload.SetTextColor(Color.White);
                btndownload.SetTextColor(Color.White);
            }
            catch (Java.Lang.IllegalStateException e)
            {
                // An IllegalStateException from finishing is shown as a short toast, and the
                // buttons stay as they were.
                Toast.MakeText(this, e.LocalizedMessage, ToastLength.Short).Show();
            }
        }

        // Leaving the page saves the reminder value first. It must parse as a number in the
        // current culture: "7" passes, while "abc" throws FormatException, shows a toast and keeps
        // the page open.
        public override void OnBackPressed()
        {
            string remind = editremind.Text;
            try
            {
                if (remind != "")
                {
                    // The parsed number is discarded; the call only validates, and the trimmed
                    // text is what gets stored.
                    System.Convert.ToDouble(remind, CultureInfo.CurrentCulture);
                    ISharedPreferencesEditor prefseditor = prefs.Edit();
                    prefseditor.PutString("remindtobackup", remind.Trim());
                    prefseditor.Apply();
                    Finish();
                    OverridePendingTransition(Resource.Animation.slide_up, Resource.Animation.push_down_out);

                }
                else
                {
                    // The field shows 7, but the empty text read above is what gets stored;
                    // OnCreate turns that empty value back into 7.
                    editremind.Text = "7";

                    ISharedPreferencesEditor prefseditor = prefs.Edit();
                    prefseditor.PutString("remindtobackup", remind.Trim());
                    prefseditor.Apply();
                    Finish();
                    OverridePendingTransition(Resource.Animation.slide_up, Resource.Animation.push_down_out);

                }
            }
            catch (FormatException fe)
            {
                System.Console.Write("Exception Thrown: ");
                System.Console.Write("{0}", fe.GetType(), fe.Message);
                Toast.MakeText(this, fe.Message, ToastLength.Short).Show();
            }
        }

        void Back_Click(object sender, EventArgs e)
        {
            // The on-screen back button takes the same path, including validation.
            OnBackPressed();
        }

        protected override void OnDestroy()
        {
            // Seconds since the Unix epoch in UTC: an instant 90 seconds after the epoch gives 90.
            // ToString uses the current culture, so any fraction is written with that culture's
            // decimal separator.
            TimeSpan t = DateTime.UtcNow - new DateTime(1970, 1, 1);
            double secondsSinceEpoch = t.TotalSeconds;

            ISharedPreferences prefssettings = Application.Context.GetSharedPreferences("settings", FileCreationMode.Private);
            ISharedPreferencesEditor prefseditor = prefssettings.Edit();
            prefseditor.PutString("destroytime", secondsSinceEpoch.ToString());
            prefseditor.Apply();
            base.OnDestroy();
        }






        /// <summary>
        /// Creates a new session and loads the saved credentials into it.
        /// </summary>
        /// <returns>Returns a new <see cref="Dropbox.CoreApi.Android.AndroidAuthSession"/>.</returns>
        private AndroidAuthSession CreateSession()
        {
            // The session is built from the configured app key pair and then seeded with any token
            // saved by StoreAuth.
            var session = new AndroidAuthSession(
                new AppKeyPair(
                    DropboxCredentials.AppKey,
                    DropboxCredentials.AppSecret
                )
            );

            GetAuth(session);

            return session;
        }

        private void GetAuth(AndroidAuthSession session)
        {
            //Load the saved credentials from the shared preferences
            var prefs = this.GetSharedPreferences(DropboxCredentials.PreferencesName, FileCreationMode.Private);
            string key = prefs.GetString(DropboxCredentials.AppKey, null);
            string secret = prefs.GetString(DropboxCredentials.AppSecret, null);

            // Both stored values must be non-blank. The value under the app-key name is only the
            // fixed marker written by StoreAuth; only the value under the app-secret name is used
            // as the access token.
            if (string.IsNullOrWhiteSpace(key) || string.IsNullOrWhiteSpace(secret))
                return;
            else
            {
                //Resume the previous session.
                session.OAuth2AccessToken = secret;
            }
        }

        private void Logout()
        {
            // Unlinks the Core API session and clears both stored tokens, so upload and download
            // start disabled on the next OnCreate; the transfer buttons are left as they are until
            // then.
            DBApi.Session.Unlink();
            RemoveAuth();
            btncoreapi.Text = "LOG-IN";
        }

        private void StoreAuth(AndroidAuthSession session)
        {
            // The Dropbox preferences use the app key and app secret strings themselves as key
            // names, storing a fixed marker under the first and the access token under the second.
            string secret = session.OAuth2AccessToken;

            if (!string.IsNullOrWhiteSpace(secret))
            {
                var edit = this.GetSharedPreferences(DropboxCredentials.PreferencesName, FileCreationMode.Private).Edit();
                edit.PutString(DropboxCredentials.AppKey, "oauth2:");
                edit.PutString(DropboxCredentials.AppSecret, secret);
                edit.Commit();
            }

            // The backup preferences' token key receives the access token wrapped in two string
            // resources, and LoadService later passes that combined string to CloudRail; this
            // write happens even when the token is blank.
            string prefix = GetString(Resource.String.exashopph);
            string suffix = GetString(Resource.String.exashopah);
            string auth = prefix + secret + suffix;
            ISharedPreferencesEditor edit1 = prefs.Edit();
            edit1.PutString("token", auth);
            edit1.Apply();
        }

        //Remove the Saved Auth from Shared Preferences.
        private void RemoveAuth()
        {
            var edit = this.GetSharedPreferences(DropboxCredentials.PreferencesName, FileCreationMode.Private).Edit();
            // Clear removes every entry in the Dropbox preferences file, not only the two written
            // by StoreAuth.
            edit.Clear();
            edit.Commit();

            ISharedPreferencesEditor edit1 = prefs.Edit();
            edit1.PutString("token", "");
            edit1.Apply();
        }

        //Verify if Dropbox Keys are valid.
        private bool VerifyDropboxKeys()
        {
            // Rejects the unchanged placeholder credentials before anything else is checked.
            if (DropboxCredentials.AppKey.Equals("YOUR_DROPBOX_APP_KEY") || DropboxCredentials.AppSecret.Equals("YOUR_DROPBOX_APP_SECRET"))
            {
                Toast.MakeText(this, "Please, set your Dropbox Keys in DropboxCredentials class.", ToastLength.Short).Show();
                return false;
            }

            // Builds the Core API redirect URI "db-" + app key + "://" + RedirectPath + "/test";
            // if no installed activity resolves it, the manifest has no filter for this key's
            // scheme, and false is returned.
            var testIntent = new Intent(Intent.ActionView);
            string scheme = "db-" + DropboxCredentials.AppKey;
            string uri = scheme + "://" + AndroidAuthSession.RedirectPath + "/test";
            testIntent.SetData(Android.Net.Uri.Parse(uri));
            if (PackageManager.QueryIntentActivities(testIntent, 0).Count == 0)
            {
                Toast.MakeText(this, "The App key in the manifest file doesn't match with your App key in code. Please verify.", ToastLength.Short).Show();
                return false;
            }
            return true;
        }
    }
}
