using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Content.PM;
using Android.Widget;
using AndroidX.AppCompat.App;
using Android.Views;
using Android.Net;
using Android.Graphics;
using Android.Text;
using Android.Graphics.Drawables;
using Android.Database;
using AndroidX.Core.Content;
using Android.Util;
using Miratix.Core;
using System.Threading.Tasks;
using Plugin.InAppBilling;

namespace Miratix
{
    public partial class MainActivity : AppCompatActivity, View.IOnTouchListener
    {
        /// <summary>
        /// Fetches localized prices for the two subscriptions and the two donation items and caches
        /// them in prefsettings under monthlyfee, yearlyfee, coffeefee and pizzafee. Returns true
        /// only when both queries finish; any failure returns false, and the finally block always
        /// disconnects.
        /// </summary>
        private async Task<bool> Magkano()
        {

            string[] products = { "monthly_79", "yearly_759" };
            string[] balatos = { "coffee", "pizza" };
            IInAppBilling billing = CrossInAppBilling.Current;

            // Returns before connecting, so the finally block and DisconnectAsync are not reached
            // on unsupported devices.
            if (!CrossInAppBilling.IsSupported)
                return false;

            try
            {
                var connected = await billing.ConnectAsync();

                if (!connected)
                {
                    return false;
                }
                var productsContents = await billing.GetProductInfoAsync(ItemType.Subscription, products);
                // Any product ID other than "monthly_79" is written to yearlyfee; the branch
                // depends on the query asking for exactly these two IDs.
                foreach (var product in productsContents)
                {
                    if (product.ProductId == "monthly_79")
                    {
                        var prefeditline = prefsettings.Edit();
                        prefeditline.PutString("monthlyfee", product.LocalizedPrice);
                        prefeditline.Apply();
                    }
                    else
                    {
                        var prefeditline = prefsettings.Edit();
                        prefeditline.PutString("yearlyfee", product.LocalizedPrice);
                        prefeditline.Apply();
                    }
                }

                var productsContents2 = await billing.GetProductInfoAsync(ItemType.InAppPurchase, balatos);
                // As above, anything that is not "coffee" is stored as pizzafee.
                foreach (var product in productsContents2)
                {
                    if (product.ProductId == "coffee")
                    {
                        var prefeditline = prefsettings.Edit();
                        prefeditline.PutString("coffeefee", product.LocalizedPrice);
                        prefeditline.Apply();
                    }
                    else
                    {
                        var prefeditline = prefsettings.Edit();
                        prefeditline.PutString("pizzafee", product.LocalizedPrice);
                        prefeditline.Apply();
                    }
                }
                // The prices are already applied to the preferences before this return, so a later
                // failure cannot undo them.
                return true;
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                System.Console.WriteLine("Issue: " + purchaseEx?.ToString());
                string display = string.Empty;

                // The four named errors each get their own message; every other error shows the
                // inner exception text.
                switch (purchaseEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        display = "Currently the Google Play store seems to be unavailble. Try again later.";
                        Toast.MakeText(ApplicationContext, display, ToastLength.Long).Show();
                        break;
                    case PurchaseError.BillingUnavailable:
                        display = "Billing seems to be unavailable, please try again later.";
                        Toast.MakeText(ApplicationContext, display, ToastLength.Long).Show();
                        break;
                    case PurchaseError.PaymentInvalid:
                        display = "Payment seems to be invalid, please try again.";
                        Toast.MakeText(ApplicationContext, display, ToastLength.Long).Show();
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        display = "Payment does not seem to be enabled/allowed, please try again.";
                        Toast.MakeText(ApplicationContext, display, ToastLength.Long).Show();
                        break;
                    default:
                        Toast.MakeText(ApplicationContext, purchaseEx.InnerException.ToString(), ToastLength.Long).Show();
                        break;
                }
                // Every named case sets display, so this returns false for them; the default case
                // falls through to the return false at the end.
                if (String.IsNullOrWhiteSpace(display))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Issue connecting: " + ex?.ToString());
                Toast.MakeText(ApplicationContext, ex.InnerException.ToString(), ToastLength.Long).Show();
            }
            finally
            {
                // Runs on every exit from the try, including the early return when the connection
                // fails, so the connection is always released.
                await billing.DisconnectAsync();
            }
            return false;
        }

        /// <summary>
        /// Wraps WasItemPurchased so that any exception becomes false plus a toast instead of
        /// escaping to the caller.
        /// </summary>
        private async Task<bool> Combixy()
        {
            try
            {
                return await WasItemPurchased();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Issue connecting: " + ex?.ToString());
                Toast.MakeText(ApplicationContext, ex.InnerException.ToString(), ToastLength.Long).Show();
            }

            return false;
        }


        private void Btndonate_Click(object sender, EventArgs e)
        {
            Intent nextActivity = new Intent(this, typeof(BalatoActivity));
            StartActivity(nextActivity);
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        private void Btnnotepad_Click(object sender, EventArgs e)
        {
            Intent nextActivity = new Intent(this, typeof(NotepadListActivity));
            StartActivity(nextActivity);
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        private void Btnfacebook_Click(object sender, EventArgs e)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("http://www.facebook.com/examplepage");
            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }

        private void Showreminderbackupna()
        {
            try
            {
                string getremindtobackup = prefs.GetString("remindtobackup", string.Empty);
                if (getremindtobackup == "")
                {
                    getremindtobackup = "7";
                }
                // An empty "remindtobackup" falls back to 7 days; a non-numeric value throws
                // FormatException, which the catch below turns into a short toast instead of a
                // dialog.
                int getdaysnabackup = Convert.ToInt32(getremindtobackup);

                string lastbackup = prefs.GetString("lastbackuplocal", string.Empty);
                // If "lastbackuplocal" is empty, Convert.ToDateTime returns DateTime.MinValue, so
                // the day count is huge and the reminder always qualifies; an unparseable string
                // throws FormatException instead.
                DateTime dateTime1 = Convert.ToDateTime(lastbackup);
                int epdbackup = (DateTime.Now - dateTime1).Days;

                string rekordremind = prefs.GetString("remindtomorrow", "");

                // Starts at 1 so that, when "Remind me tomorrow" was never pressed, the snooze
                // check passes on its own.
                int baffobamadink = 1;
                if (rekordremind != "")
                {
                    int convertedtoInt = Convert.ToInt32(rekordremind);
                    // Dates are compared as yyyyMMdd integers, so any later calendar day gives a
                    // positive difference even across month ends: 20240301 - 20240229 = 72, still
                    // greater than zero.
                    int garagarawnako = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                    baffobamadink = garagarawnako - convertedtoInt;
                }

                // Both conditions are needed: enough days since the last backup, and no snooze
                // recorded for today. A snooze set today gives a difference of 0 and suppresses
                // the dialog until the next day.
                if ((epdbackup >= getdaysnabackup) && (baffobamadink > 0))
                {
                    var alert = new Android.App.AlertDialog.Builder(this, Resource.Style.MyAlertDialogTheme);

                    alert.SetTitle("Reminder!");
                    alert.SetMessage("\nIt's been a while since you last backed up your data.\n\nLast Backup: " + lastbackup + "\n\nBackup now to avoid data loss.\n");

                    // This path opens the backup screen without the storage permission check that
                    // Showremindernobackup performs.
                    alert.SetPositiveButton("Go to Backup/Restore", (senderAlert, EventArgs) =>
                    {

                        Intent nextActivity = new Intent(this, typeof(BackupActivity));
                        StartActivity(nextActivity);
                        OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);

                    });

                    alert.SetNegativeButton("Remind me tomorrow", (senderAlert, EventArgs) =>
                    {
                        var prefeditline = prefs.Edit();
                        // Stored as yyyyMMdd so the snooze check in both reminder methods can
                        // parse it back with Convert.ToInt32.
                        string putline = DateTime.Now.ToString("yyyyMMdd");

                        prefeditline.PutString("remindtomorrow", putline);
                        prefeditline.Apply();
                    });
                    alert.SetNeutralButton("Cancel", (senderAlert, EventArgs) =>
                    {
                        //Do nothing
                    });

                    alert.SetCancelable(true);
                    // The dialog is shown through RunOnUiThread so the method can be called from a
                    // thread other than the UI thread.
                    RunOnUiThread(() => { alert.Show(); });
                }
            }
            catch (FormatException ex)
            {
                System.Console.Write("Exception Thrown: ");
                // Only the type is written; the format string has a single placeholder, so
                // ex.Message is ignored here.
                System.Console.Write("{0}", ex.GetType(), ex.Message);
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Reminder for users with no backup yet. An empty "remindtomorrow" means the dialog was
        /// never snoozed, so it shows at once; otherwise it shows only on a later day than the
        /// stored snooze date.
        /// </summary>
        private void Showremindernobackup()
        {
            try
            {
                string datebackupremind = prefs.GetString("remindtomorrow", string.Empty);

                if (datebackupremind == "")
                {
                    var alert = new Android.App.AlertDialog.Builder(this, Resource.Style.MyAlertDialogTheme);

                    alert.SetTitle("Reminder!");
                    alert.SetMessage("\nYou haven't backed up your data yet.\n\nBackup now to avoid data loss.\n");

                    alert.SetPositiveButton("Go to Backup/Restore", (senderAlert, EventArgs) =>
                    {
                        // Runtime permissions exist only from API 23; older versions grant storage
                        // access at install, so the backup screen opens directly.
                        if ((int)Build.VERSION.SdkInt >= 23)
                        {
                            // Both read and write must be granted. If either is missing,
                            // RequestStoragePermission is called and the backup screen is not
                            // opened in this click.
                            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != (int)Android.Content.PM.Permission.Granted
                            || ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != (int)Android.Content.PM.Permission.Granted)
                            {
                                RequestStoragePermission();
                            }
                            else
                            {
                                //do your stuff here like go to next activity
                                Intent nextActivity = new Intent(this, typeof(BackupActivity));
                                StartActivity(nextActivity);
                                OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
                            }
                        }
                        else
                        {
                            //do your stuff here like go to next activity
                            Intent nextActivity = new Intent(this, typeof(BackupActivity));
                            StartActivity(nextActivity);
                            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
                        }
                    });

                    alert.SetNegativeButton("Remind me tomorrow", (senderAlert, EventArgs) =>
                    {
                        var prefeditline = prefs.Edit();
                        string putline = DateTime.Now.ToString("yyyyMMdd");

                        prefeditline.PutString("remindtomorrow", putline);
                        prefeditline.Apply();
                    });
                    alert.SetNeutralButton("Cancel", (senderAlert, EventArgs) =>
                    {
                        //Do nothing
                    });

                    alert.SetCancelable(true);
                    RunOnUiThread(() => { alert.Show(); });
                }
                else
                {
                    // A stored value that is not a number throws FormatException, which ends in
                    // the toast below.
                    int convertedtoInt = Convert.ToInt32(datebackupremind);
                    int garagarawnako = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                    int baffobamadink3 = garagarawnako - convertedtoInt;


                    if (baffobamadink3 > 0)
                    {
                        var alert = new Android.App.AlertDialog.Builder(this, Resource.Style.MyAlertDialogTheme);

                        alert.SetTitle("Reminder!");
                        alert.SetMessage("\nYou haven't backed up your data yet.\n\nBackup now to avoid data loss.\n");

                        alert.SetPositiveButton("Go to Backup/Restore", (senderAlert, EventArgs) =>
                        {
                            if ((int)Build.VERSION.SdkInt >= 23)
                            {
                                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != (int)Android.Content.PM.Permission.Granted
                                || ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != (int)Android.Content.PM.Permission.Granted)
                                {
                                    RequestStoragePermission();
                                }
                                else
                                {
                                    //do your stuff here like go to next activity
                                    Intent nextActivity = new Intent(this, typeof(BackupActivity));
                                    StartActivity(nextActivity);
                                    OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
                                }
                            }
                            else
                            {
                                //do your stuff here like go to next activity
                                Intent nextActivity = new Intent(this, typeof(BackupActivity));
                                StartActivity(nextActivity);
                                OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
                            }
                        });

                        alert.SetNegativeButton("Remind me tomorrow", (senderAlert, EventArgs) =>
                        {
                            var prefeditline = prefs.Edit();
                            string putline = DateTime.Now.ToString("yyyyMMdd");

                            prefeditline.PutString("remindtomorrow", putline);
                            prefeditline.Apply();
                        });
                        alert.SetNeutralButton("Cancel", (senderAlert, EventArgs) =>
                        {
                            //Do nothing
                        });

                        alert.SetCancelable(true);
                        RunOnUiThread(() => { alert.Show(); });
                    }
                }
            }
            catch (FormatException ex)
            {
                System.Console.Write("Exception Thrown: ");
                System.Console.Write("{0}", ex.GetType(), ex.Message);
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }

        }




        Extraa extraa = new Extraa();
        Broker brokir = new Broker();
        Stock stockk = new Stock();
        Stock stocklatest = new Stock();
        Strategy strategylatest = new Strategy();
        string nachecknaba = "";
        bool tamanaview = true;
        bool up = true;
        bool pers = true;
        bool normalpageba = true;

        /// <summary>
        /// The same two storage permissions are checked before the backup screen and the monthly
        /// list are opened.
        /// </summary>
        private static string[] PERMISSIONSALL = { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage };
        public static bool bayadba = false, bumiliy = false;

        /// <summary>
        /// Dialog click handler that opens the stock list and passes the current nachecknaba value
        /// as an extra.
        /// </summary>
        void uk(object senderAlert, DialogClickEventArgs EventArgs)
        {
            Intent nextActivity = new Intent(this, typeof(ListActivity));
            nextActivity.PutExtra("nachecknaba", nachecknaba);
            StartActivity(nextActivity);
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        void ul(object senderAlert, DialogClickEventArgs EventArgs)
        {
            Intent nextActivity = new Intent(this, typeof(MoneyListActivity));
            StartActivity(nextActivity);
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        /// <summary>
        /// The monthly list needs storage access, so on API 23 and above it is gated the same way
        /// as backup, but it uses the RequestStoragePermissionM request path.
        /// </summary>
        void um(object senderAlert, DialogClickEventArgs EventArgs)
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != (int)Android.Content.PM.Permission.Granted
                || ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != (int)Android.Content.PM.Permission.Granted)
                {
                    RequestStoragePermissionM();
                }
                else
                {
                    //do your stuff here like go to next activity
                    Intent nextActivity = new Intent(this, typeof(MonthlyListActivity));
                    StartActivity(nextActivity);
                    OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
                }
            }
            else
            {
                //do your stuff here like go to next activity
                Intent nextActivity = new Intent(this, typeof(MonthlyListActivity));
                StartActivity(nextActivity);
                OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
            }
        }

        void un(object senderAlert, DialogClickEventArgs EventArgs)
        {
            Intent nextActivity = new Intent(this, typeof(YearlyListActivity));
            StartActivity(nextActivity);
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        void uo(object senderAlert, DialogClickEventArgs EventArgs)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("https://edge.pse.com.ph/mobile/");
            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        internal class PermissionUtil
        {
            /// <summary>
            /// Returns true only if there is at least one result and every result is Granted. An
            /// empty array counts as not granted, which covers a request that was interrupted and
            /// came back with no results.
            /// </summary>
            public static bool VerifyPermissions(Permission[] grantResults)
            {
                // At least one result must be checked.
                if (grantResults.Length < 1)
                {
                    return false;
                }

                // Verify that each required permission has been granted, otherwise return false.
                foreach (Permission result in grantResults)
                {
                    if (result != Permission.Granted)
                    {
                        // A permission is denied by the user.
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
