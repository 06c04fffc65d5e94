/*
 * Exercises backup and restore through the app's settings screen, driven by Host, and checks the
 * outcome through Manager. Each round saves a trade, backs up, deletes the trade and restores, so
 * the trade can come back only from the backup. The local copy lives under the external folder,
 * and the cloud copy in the folder named by CLOUD_DROPBOX_DIR. A third test sets up a Pro user
 * with an overdue backup and checks the reminder at start.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Miratix.Core;
using Plugin.InAppBilling;
using Xunit;

namespace Miratix.Tests
{
    // A restore replaces the whole database file, so these run apart from the other tests.
    [CollectionDefinition("Backup", DisableParallelization = true)]
    public class BackupCollection { }

    [Collection("Backup")]
    public class BackupTests
    {
        static int SaveTrade(string code)
        {
            // The code must be unique in the database, since Single throws when two trades share
            // it.
            Manager.SaveStock(new Stock { Filename = code, Brokername = "COL", Gainlossstatus = "open", Buyshare1 = "1,000", Buyprice1 = "10.00" });
            return Manager.GetStocks().Single(s => s.Filename == code).ID;
        }

        /// <summary>
        /// Starts the app, then reaches Backup/Restore through the menu behind climage.
        /// </summary>
        static void OpenBackupScreen()
        {
            Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
            Host.Tap("climage");
            Host.Menu("Backup/Restore");
        }

        [Fact]
        public void LocalBackupThenRestoreBringsBackDeletedTrade()
        {
            int id = SaveTrade("BKLOCAL");
            OpenBackupScreen();
            Host.Tap("localbackup");
            // Backup asks for confirmation only in some cases, so the dialog is answered only when
            // shown.
            if (Host.TopDialog != null)
                Host.Button("positive");
            Manager.DeleteStock(id);

            Host.Tap("localrestore");
            Host.Button("positive");

            Assert.Contains(Manager.GetStocks(), s => s.Filename == "BKLOCAL");
            // Success is reported in a snackbar, and the app stays on the settings screen.
            Host.Snackbar();
            Assert.IsType<SettingsActivity>(Host.Top);

            // A backup file that cannot be written or read is reported, not restored.
            string backup = Path.Combine(Host.ExternalDir, "Miratix_Backup", "MiratixDB.db3");
            File.Delete(backup);
            // A directory at the file's path makes both writing and reading that file fail.
            Directory.CreateDirectory(backup);
            try
            {
                OpenBackupScreen();
                Host.Tap("localbackup");
                Host.Button("positive");
                Host.Tap("localrestore");
                Host.Button("positive");
                string screen = Host.Screen();
                // Two toasts name the file, one for the failed backup and one for the failed
                // restore, and no snackbar reports success.
                Assert.Equal(2, screen.Split("toast: ").Count(t => t.Contains("MiratixDB.db3")));
                Assert.DoesNotContain("snackbar:", screen);
            }
            finally
            {
                // Removed so later runs can write the backup file again.
                Directory.Delete(backup);
            }
        }

        [Fact]
        public void UploadThenDownloadThroughCloudBringsBackDeletedTrade()
        {
            string cloud = Path.Combine(TestHome.Folder, "Dropbox");
            // Upload is expected to write MiratixDB.db3 into the folder this variable names.
            Environment.SetEnvironmentVariable("CLOUD_DROPBOX_DIR", cloud);
            int id = SaveTrade("BKCLOUD");
            OpenBackupScreen();
            Host.Tap("btncloudrail");
            Host.Tap("btnupload");
            Host.Button("positive");
            Assert.True(File.Exists(Path.Combine(cloud, "MiratixDB.db3")));
            Manager.DeleteStock(id);

            Host.Tap("btndownload");
            Host.Button("positive");

            Assert.Contains(Manager.GetStocks(), s => s.Filename == "BKCLOUD");
        }

        [Fact]
        public void ReminderShowsWhenLastBackupIsOlderThanInterval()
        {
            // An acknowledged owned purchase, together with an Extraa row marked Purchased, makes
            // the app treat the user as Pro, whose start can show the backup reminder.
            var purchase = new InAppBillingPurchase
            {
                Id = "GPA.0000-0000-0000-00000", PurchaseToken = new string('t', 60), ProductId = "monthly_79", IsAcknowledged = true
            };
            Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
            InAppBillingImplementation.OwnedPurchases.Add(purchase);
            Manager.SaveExtraa(new Extraa { Isteyt = "Purchased" });
            Application.Context.GetSharedPreferences("backuprestore", FileCreationMode.Private).Edit()
                .PutString("remindtobackup", "7").PutString("remindtomorrow", "")
                .PutString("lastbackuplocal", DateTime.Now.AddDays(-8).ToString("MMM dd yyyy HH:mm")).Apply();
            try
            {
                Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);

                Assert.Equal("Reminder!", Host.TopDialog?.Title);
                Assert.Contains("Go to Backup/Restore", Host.Screen());
            }
            finally
            {
                // Undone so later tests run as a free user.
                InAppBillingImplementation.OwnedPurchases.Remove(purchase);
                Manager.SaveExtraa(new Extraa { Isteyt = "" });
            }
        }
    }
}
