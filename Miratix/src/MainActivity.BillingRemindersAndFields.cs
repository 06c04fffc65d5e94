/*
 * Loads localized prices for two subscriptions and two one-time products from the billing plugin
 * into the settings preferences. It also decides whether to show backup reminder dialogs, and
 * opens other screens or web pages from buttons and dialog callbacks. Price lookup connects,
 * queries subscriptions and then in-app items, and disconnects in a finally block, so every path
 * that reaches the connect call also releases the connection. The two reminder methods read the
 * backup preferences and share the "remindtomorrow" key, so choosing "Remind me tomorrow" in
 * either dialog snoozes both until the date changes. The fields declared further down are the
 * activity's view references, preference stores and screen state used by the rest of the class.
 */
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
        /// Returns true only when both price queries finish. An unsupported platform, a failed
        /// connection or any exception gives false, and exceptions also show a toast. Prices are
        /// stored as the store's localized display strings, ready to show as they are, not as
        /// numbers.
        /// </summary>
        private async Task<bool> Magkano()
        {

            // Subscription IDs queried below; the loop writes "monthlyfee" for the first ID and
            // "yearlyfee" for any other product the store returns.
            string[] products = { "monthly_79", "yearly_759" };
            // One-time purchase IDs, handled the same way: "coffeefee" for the first ID and
            // "pizzafee" for any other product returned.
            string[] balatos = { "coffee", "pizza" };
            IInAppBilling billing = CrossInAppBilling.Current;

            // This return happens before the try block, so no disconnect is attempted when billing
            // was never connected.
            if (!CrossInAppBilling.IsSupported)
                return false;

            try
            {
                var connected = await billing.ConnectAsync();

                // Returning inside the try still runs the finally block, so DisconnectAsync is
                // called even though the connect attempt reported failure.
                if (!connected)
                {
                    return false;
                }
                // If the store leaves a product out of the result, its preference key is not
                // touched and keeps whatever price was saved earlier.
                var productsContents = await billing.GetProductInfoAsync(ItemType.Subscription, products);
                foreach (var product in productsContents)
                {
                    if (product.ProductId == "monthly_79")
                    {
                        // Apply updates the in-memory preferences at once and saves to disk in the
                        // background, so the price can be read right after this call.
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

                // Runs only after the subscription query and loop succeed; an exception in the
                // first query skips this one entirely.
                var productsContents2 = await billing.GetProductInfoAsync(ItemType.InAppPurchase, balatos);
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
                return true;
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                System.Console.WriteLine("Issue: " + purchaseEx?.ToString());
                string display = string.Empty;

                // The four listed errors get a fixed message. Any other error shows the inner
                // exception's text, or the exception's own message when there is no inner
                // exception.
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
                        Toast.MakeText(ApplicationContext, purchaseEx.InnerException?.ToString() ?? purchaseEx.Message, ToastLength.Long).Show();
                        break;
                }
                // display stays empty only in the default case, which returns false here. In the
                // other cases control leaves the catch and reaches the final return false, so the
                // result is false either way.
                if (String.IsNullOrWhiteSpace(display))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Issue connecting: " + ex?.ToString());
                Toast.MakeText(ApplicationContext, ex.InnerException?.ToString() ?? ex.Message, ToastLength.Long).Show();
            }
            finally
            {
                // Runs after success, after the early return for a failed connection, and after
                // either catch block.
                await billing.DisconnectAsync();
            }
            return false;
        }

        /// <summary>
        /// Returns whatever WasItemPurchased returns. If it throws, the exception is logged and
        /// toasted and the method returns false instead of letting it propagate.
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
                Toast.MakeText(ApplicationContext, ex.InnerException?.ToString() ?? ex.Message, ToastLength.Long).Show();
            }

            return false;
        }


        /// <summary>
        /// Each navigation handler starts its screen and then calls OverridePendingTransition right
        /// away, because Android applies that animation only to the transition just requested.
        /// </summary>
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

        /// <summary>
        /// Opens the page with an ACTION_VIEW intent, leaving the choice of browser or app to the
        /// system.
        /// </summary>
        private void Btnfacebook_Click(object sender, EventArgs e)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("http://www.facebook.com/examplepage");
            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
        }

        /// <summary>
        /// Shows the overdue-backup dialog when the days since the last local backup reach the
        /// configured interval and no snooze was set today. Parse failures in the stored values are
        /// caught as FormatException and shown as a short toast instead of a dialog.
        /// </summary>
        private void Showreminderbackupna()
        {
            try
            {
                // An unset interval falls back to 7 days; a non-numeric value throws
                // FormatException when converted on the next lines.
                string getremindtobackup = prefs.GetString("remindtobackup", string.Empty);
                if (getremindtobackup == "")
                {
                    getremindtobackup = "7";
                }
                int getdaysnabackup = Convert.ToInt32(getremindtobackup);

                string lastbackup = prefs.GetString("lastbackuplocal", string.Empty);
                // An empty or malformed "lastbackuplocal" throws FormatException here, which ends
                // the method through the catch without showing a dialog.
                DateTime dateTime1 = Convert.ToDateTime(lastbackup);
                // Days counts whole elapsed days and drops the remainder, so a backup 6 days and
                // 23 hours ago gives 6, which is below the default of 7.
                int epdbackup = (DateTime.Now - dateTime1).Days;

                string rekordremind = prefs.GetString("remindtomorrow", "");

                // Starting at 1 means that, with no snooze stored, the snooze test passes and only
                // the day count decides.
                int sincesnooze = 1;
                if (rekordremind != "")
                {
                    int convertedtoInt = Convert.ToInt32(rekordremind);
                    // Both values are yyyyMMdd integers, so any later calendar day compares
                    // greater. The difference is not a day count, since crossing a month jumps by
                    // more than 1, but only its sign is used. A snooze saved today gives 0, which
                    // holds the dialog back until the date changes.
                    int today = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                    sincesnooze = today - convertedtoInt;
                }

                // Example: interval "7", last backup 9 days ago and no snooze give 9 >= 7 and 1 >
                // 0, so the dialog is shown.
                if ((epdbackup >= getdaysnabackup) && (sincesnooze > 0))
                {
                    var alert = new Android.App.AlertDialog.Builder(this, Resource.Style.MyAlertDialogTheme);

                    alert.SetTitle("Reminder!");
                    alert.SetMessage("\nIt's been a while since you last backed up your data.\n\nLast Backup: " + lastbackup + "\n\nBackup now to avoid data loss.\n");

                    // Starts BackupActivity directly, without the storage-permission check that
                    // the no-backup dialog's button performs.
                    alert.SetPositiveButton("Go to Backup/Restore", (senderAlert, EventArgs) =>
                    {

                        Intent nextActivity = new Intent(this, typeof(BackupActivity));
                        StartActivity(nextActivity);
                        OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);

                    });

                    // Stores today's date as yyyyMMdd under the key read above and by
                    // Showremindernobackup, so both reminders stay quiet for the rest of the day.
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

                    // Dismissing with back or an outside tap writes nothing, so the same
                    // conditions show the dialog again on the next check.
                    alert.SetCancelable(true);
                    // Posts Show to the UI thread, so the dialog can be requested from a caller
                    // that is not on that thread.
                    RunOnUiThread(() => { alert.Show(); });
                }
            }
            catch (FormatException ex)
            {
                System.Console.Write("Exception Thrown: ");
                // The format string has one placeholder, so only the exception type is printed;
                // the message is shown by the toast below.
                System.Console.Write("{0}", ex.GetType(), ex.Message);
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Shows the never-backed-up dialog when no snooze is stored, or when the stored snooze
        /// date is earlier than today. Both branches build the same dialog; only the condition that
        /// shows it differs.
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
                        // On API 23 and later, both read and write storage permissions must be
                        // granted at runtime. If either is missing, RequestStoragePermission is
                        // called and the backup screen is not opened on this tap; below 23 the
                        // screen opens directly.
                        if ((int)Build.VERSION.SdkInt >= 23)
                        {
                            if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Android.Content.PM.Permission.Granted
                            || ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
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
                    // A non-numeric stored value throws FormatException here and is handled by the
                    // catch at the end of the method.
                    int convertedtoInt = Convert.ToInt32(datebackupremind);
                    int today = Convert.ToInt32(DateTime.Now.ToString("yyyyMMdd"));
                    int sinceremind = today - convertedtoInt;


                    // Same yyyyMMdd comparison as in Showreminderbackupna: 0 means the user
                    // snoozed today, and a positive value means a later day.
                    if (sinceremind > 0)
                    {
                        var alert = new Android.App.AlertDialog.Builder(this, Resource.Style.MyAlertDialogTheme);

                        alert.SetTitle("Reminder!");
                        alert.SetMessage("\nYou haven't backed up your data yet.\n\nBackup now to avoid data loss.\n");

                        alert.SetPositiveButton("Go to Backup/Restore", (senderAlert, EventArgs) =>
                        {
                            if ((int)Build.VERSION.SdkInt >= 23)
                            {
                                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Android.Content.PM.Permission.Granted
                                || ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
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




        /// <summary>
        /// These objects are created by field initializers each time an activity instance is
        /// constructed, before OnCreate runs.
        /// </summary>
        Extraa extraa = new Extraa();
        Broker brokir = new Broker();
        Stock stockk = new Stock();
        Stock stocklatest = new Stock();
        Strategy strategylatest = new Strategy();
        /// <summary>
        /// Passed unchanged as the "nachecknaba" extra when OpenTradingJournal starts ListActivity.
        /// </summary>
        string nachecknaba = "";
        bool tamanaview = true;
        bool up = true;
        bool pers = true;
        bool normalpageba = true;

        /// <summary>
        /// The two storage permissions that the runtime checks in this class test for.
        /// </summary>
        private static string[] PERMISSIONSALL = { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage };
        /// <summary>
        /// Static, so these values are shared by every MainActivity instance in the process and
        /// survive the activity being recreated.
        /// </summary>
        public static bool bayadba = false, bumiliy = false;

        // Views bound in OnCreate (MainActivity.cs) and the contact dialog's buttons.
        AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout;
        Google.Android.Material.Navigation.NavigationView navigationView;
        AndroidX.CardView.Widget.CardView cardbar, buy0, buy2, buy3, buy4, buy5, buy6, buy7, buy1, buy8;
        AndroidX.CardView.Widget.CardView buy9, buy10, sell1, sell2, sell3, sell4, sell5, sell6, sell7;
        EditText editstring, edityearmonth, edityear, tvstockcode, targetpercedit, targetpriceedit, cutpercedit, cutpriceedit, buyshares1, buyprice1;
        EditText buyshares2, buyprice2, buyshares3, buyprice3, buyshares4, buyprice4, buyshares5, buyprice5, buyshares6, buyprice6;
        EditText buyshares7, buyprice7, buyshares8, buyprice8, buyshares9, buyprice9, buyshares10, buyprice10, buymanualfee1, buymanualfee2;
        EditText buymanualfee3, buymanualfee4, buymanualfee5, buymanualfee6, buymanualfee7, buymanualfee8, buymanualfee9, buymanualfee10, sellshares1, sellprice1;
        EditText sellshares2, sellprice2, sellshares3, sellprice3, sellshares4, sellprice4, sellshares5, sellprice5, sellshares6, sellprice6;
        EditText sellshares7, sellprice7, sellmanualfee1, sellmanualfee2, sellmanualfee3, sellmanualfee4, sellmanualfee5, sellmanualfee6, sellmanualfee7;
        TextView miratix, stockkid, tvbroker, totalsharesbought, totalsharesonhand, totalamount, totalsellamount, totalaverageprice, totalaveragepriceview, totalaveragesellprice;
        TextView totalaveragesellpriceview, totalfees, totalgainperc, totalgain, breakeven, targetpercview, targetpriceview, targetpriceamount, targetpercamount, datemodified;
        TextView closedba, tvtest, tvsetup, positionsizehidden, page, tvpage, pagecode, pagenoedit, cutpercview, cutpriceamount;
        TextView cutpercamount, cutpriceview, rrrperc, rrrprice, btnalloc1, btnalloc2, brokerhidden, setuphidden, tvbuydate1, tvbuydate2;
        TextView tvbuydate3, tvbuydate4, tvbuydate5, tvbuydate6, tvbuydate7, tvbuydate8, tvbuydate9, tvbuydate10, btnbuyplus10, tvbuycomm0;
        TextView tvbuyvat0, tvbuycomm1, tvbuyvat1, tvbuycomm2, tvbuyvat2, tvbuycomm3, tvbuyvat3, tvbuycomm4, tvbuyvat4, tvbuycomm5;
        TextView tvbuyvat5, tvbuycomm6, tvbuyvat6, tvbuycomm7, tvbuyvat7, tvbuycomm8, tvbuyvat8, tvbuycomm9, tvbuyvat9, tvbuycomm10;
        TextView tvbuyvat10, tvbuypse0, tvbuysccp0, tvbuypse1, tvbuysccp1, tvbuypse2, tvbuysccp2, tvbuypse3, tvbuysccp3, tvbuypse4;
        TextView tvbuysccp4, tvbuypse5, tvbuysccp5, tvbuypse6, tvbuysccp6, tvbuypse7, tvbuysccp7, tvbuypse8, tvbuysccp8, tvbuypse9;
        TextView tvbuysccp9, tvbuypse10, tvbuysccp10, tvbuysales0, tvbuygross1, tvbuytotfees1, tvbuygross2, tvbuytotfees2, tvbuygross3, tvbuytotfees3;
        TextView tvbuygross4, tvbuytotfees4, tvbuygross5, tvbuytotfees5, tvbuygross6, tvbuytotfees6, tvbuygross7, tvbuytotfees7, tvbuygross8, tvbuytotfees8;
        TextView tvbuygross9, tvbuytotfees9, tvbuygross10, tvbuytotfees10, txbuy0, txbuy1, txbuy2, txbuy3, txbuy4, txbuy5;
        TextView txbuy6, txbuy7, txbuy8, txbuy9, txbuy10, buyshares0, sharesonhand0, buynetamount0, buyaveprice0, fees0;
        TextView buynetamount1, buyaveprice1, buynetamount2, buyaveprice2, buynetamount3, buyaveprice3, buynetamount4, buyaveprice4, buynetamount5, buyaveprice5;
        TextView buynetamount6, buyaveprice6, buynetamount7, buyaveprice7, buynetamount8, buyaveprice8, buynetamount9, buyaveprice9, buynetamount10, buyaveprice10;
        TextView buyhprice1, buyhprice2, buyhprice3, buyhprice4, buyhprice5, buyhprice6, buyhprice7, buyhprice8, buyhprice9, buyhprice10;
        TextView gainlosssulat1, sellbuyave1, gainlosssulat2, sellbuyave2, gainlosssulat3, sellbuyave3, gainlosssulat4, sellbuyave4, gainlosssulat5, sellbuyave5;
        TextView gainlosssulat6, sellbuyave6, gainlosssulat7, sellbuyave7, tvsalestax1, tvsalestax2, tvsalestax3, tvsalestax4, tvsalestax5, tvsalestax6;
        TextView tvsalestax7, tvselldate1, tvselldate2, tvselldate3, tvselldate4, tvselldate5, tvselldate6, tvselldate7, btnsellplus7, tvsellcomm1;
        TextView tvsellvat1, tvsellcomm2, tvsellvat2, tvsellcomm3, tvsellvat3, tvsellcomm4, tvsellvat4, tvsellcomm5, tvsellvat5, tvsellcomm6;
        TextView tvsellvat6, tvsellcomm7, tvsellvat7, tvsellpse1, tvsellsccp1, tvsellpse2, tvsellsccp2, tvsellpse3, tvsellsccp3, tvsellpse4;
        TextView tvsellsccp4, tvsellpse5, tvsellsccp5, tvsellpse6, tvsellsccp6, tvsellpse7, tvsellsccp7, tvsellgross1, tvselltotfees1, tvsellgross2;
        TextView tvselltotfees2, tvsellgross3, tvselltotfees3, tvsellgross4, tvselltotfees4, tvsellgross5, tvselltotfees5, tvsellgross6, tvselltotfees6, tvsellgross7;
        TextView tvselltotfees7, sellnetamount0, sellnetamount1, sellaveprice1, sellnetamount2, sellaveprice2, sellnetamount3, sellaveprice3, sellnetamount4, sellaveprice4;
        TextView sellnetamount5, sellaveprice5, sellnetamount6, sellaveprice6, sellnetamount7, sellaveprice7, sellhprice1, sellhprice2, sellhprice3, sellhprice4;
        TextView sellhprice5, sellhprice6, sellhprice7, sellgain1, sellgainperc1, sellgain2, sellgainperc2, sellgain3, sellgainperc3, sellgain4;
        TextView sellgainperc4, sellgain5, sellgainperc5, sellgain6, sellgainperc6, sellgain7, sellgainperc7, btnfacebook;
        ImageButton btnoption, btnsetup, btndown0, btnorders0, btnnotes, btnfees, btndown, btnbuyplus1, btnbuyminus2, btnbuyplus2;
        ImageButton btnbuyminus3, btnbuyplus3, btnbuyminus4, btnbuyplus4, btnbuyminus5, btnbuyplus5, btnbuyminus6, btnbuyplus6, btnbuyminus7, btnbuyplus7;
        ImageButton btnbuyminus8, btnbuyplus8, btnbuyminus9, btnbuyplus9, btnbuyminus10, btnbuyfeesshow1, btnbuyemo1, btnbuyfeesshow2, btnbuyemo2, btnbuyfeesshow3;
        ImageButton btnbuyemo3, btnbuyfeesshow4, btnbuyemo4, btnbuyfeesshow5, btnbuyemo5, btnbuyfeesshow6, btnbuyemo6, btnbuyfeesshow7, btnbuyemo7, btnbuyfeesshow8;
        ImageButton btnbuyemo8, btnbuyfeesshow9, btnbuyemo9, btnbuyfeesshow10, btnbuyemo10, btnbuynotes1, btnbuydate1, btnbuynotes2, btnbuydate2, btnbuynotes3;
        ImageButton btnbuydate3, btnbuynotes4, btnbuydate4, btnbuynotes5, btnbuydate5, btnbuynotes6, btnbuydate6, btnbuynotes7, btnbuydate7, btnbuynotes8;
        ImageButton btnbuydate8, btnbuynotes9, btnbuydate9, btnbuynotes10, btnbuydate10, btnrefreshsell1, btnrefreshsell2, btnrefreshsell3, btnrefreshsell4, btnrefreshsell5;
        ImageButton btnrefreshsell6, btnrefreshsell7, btnsellplus1, btnsellminus2, btnsellplus2, btnsellminus3, btnsellplus3, btnsellminus4, btnsellplus4, btnsellminus5;
        ImageButton btnsellplus5, btnsellminus6, btnsellplus6, btnsellminus7, btnsellfeesshow1, btnsellemo1, btnsellfeesshow2, btnsellemo2, btnsellfeesshow3, btnsellemo3;
        ImageButton btnsellfeesshow4, btnsellemo4, btnsellfeesshow5, btnsellemo5, btnsellfeesshow6, btnsellemo6, btnsellfeesshow7, btnsellemo7, btnsellnotes1, btnselldate1;
        ImageButton btnsellnotes2, btnselldate2, btnsellnotes3, btnselldate3, btnsellnotes4, btnselldate4, btnsellnotes5, btnselldate5, btnsellnotes6, btnselldate6;
        ImageButton btnsellnotes7, btnselldate7, btnsellpaste1, btnsellpaste2, btnsellpaste3, btnsellpaste4, btnsellpaste5, btnsellpaste6, btnsellpaste7;
        LinearLayout datecreateupdate, stocky1, linearstock, linearsummary, buyfeeslayout0, buyfeeslayout1, buyfeeslayout2, buyfeeslayout3, buyfeeslayout4, buyfeeslayout5;
        LinearLayout buyfeeslayout6, buyfeeslayout7, buyfeeslayout8, buyfeeslayout9, buyfeeslayout10, sellfeeslayout1, sellfeeslayout2, sellfeeslayout3, sellfeeslayout4, sellfeeslayout5;
        LinearLayout sellfeeslayout6, sellfeeslayout7, layout, linone;
        RelativeLayout alloclinear1, alloclinear2;
        ScrollView scrollview;
        Android.Gms.Ads.AdView adView;
        Button btndonate;

        // Screen state.
        Android.Content.ISharedPreferences preflaman, prefsettings, prefs;
        Android.Views.Animations.LayoutAnimationController layoutanim, layoutanims;
        Android.Gms.Ads.AdRequest adRequest;
        View youwin, youlose, content;
        System.Collections.Generic.IList<StockList> stocks, stocksopen;
        System.Collections.Generic.List<StockList> stockstemp, stockstempopen;
        string ccom, vvat, ppse, ssccp, ttax, horders, deftp, defcl;
        double commission, vat, psefee, sccp, salestax, riskd1, riskd2, volumed;
        int stockID;
        float _lastposition;
        bool _extraastate, walapangclosed, pageba, doublebacktoexitpressedonce;

        /// <summary>
        /// Its signature matches a dialog button click handler, so it can be passed straight to the
        /// AlertDialog.Builder button setters; the sender and arguments are ignored.
        /// </summary>
        void OpenTradingJournal(object senderAlert, DialogClickEventArgs EventArgs)
        {
            Intent nextActivity = new Intent(this, typeof(ListActivity));
            nextActivity.PutExtra("nachecknaba", nachecknaba);
            StartActivity(nextActivity);
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        void OpenBuyingPower(object senderAlert, DialogClickEventArgs EventArgs)
        {
            Intent nextActivity = new Intent(this, typeof(MoneyListActivity));
            StartActivity(nextActivity);
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        /// <summary>
        /// Uses the same storage-permission gate as the backup dialog's button, but missing
        /// permissions go to RequestStoragePermissionM instead of RequestStoragePermission.
        /// </summary>
        void OpenMonthlyReport(object senderAlert, DialogClickEventArgs EventArgs)
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                if (ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.ReadExternalStorage) != Android.Content.PM.Permission.Granted
                || ContextCompat.CheckSelfPermission(this, Android.Manifest.Permission.WriteExternalStorage) != Android.Content.PM.Permission.Granted)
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

        void OpenAnnualReport(object senderAlert, DialogClickEventArgs EventArgs)
        {
            Intent nextActivity = new Intent(this, typeof(YearlyListActivity));
            StartActivity(nextActivity);
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        /// <summary>
        /// Opens the page through an ACTION_VIEW intent; the fade transition is requested right
        /// after starting whichever app the system picks.
        /// </summary>
        void OpenPseEdge(object senderAlert, DialogClickEventArgs EventArgs)
        {
            Android.Net.Uri uri = Android.Net.Uri.Parse("https://edge.pse.com.ph/mobile/");
            var intent = new Intent(Intent.ActionView, uri);
            StartActivity(intent);
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }

        /// <summary>
        /// Static helper that checks an array of permission grant results.
        /// </summary>
        internal class PermissionUtil
        {
            /// <summary>
            /// Returns true only when the array has at least one entry and every entry is Granted.
            /// For example, {Granted, Denied} gives false, and an empty array also gives false.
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
