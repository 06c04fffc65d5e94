/*
 * Resets the trade entry screen, requests storage permissions, routes navigation drawer choices,
 * and checks for an active subscription. Clearall reloads stock 0 from Manager and blanks or hides
 * the buy rows 1–10, the sell rows 1–7 and their fees and dates. It also erases the per-row notes
 * stored in preflaman, then restores the default target and cut-loss percentages from
 * prefsettings. The two storage-permission methods differ only in request code, 1000 or 1111, and
 * OnRequestPermissionsResult uses that code to open BackupActivity or MonthlyListActivity once
 * access is granted. setupDrawerContent attaches one handler that dispatches on the menu item's
 * title text. WasItemPurchased connects to billing, inspects subscription purchases, and always
 * disconnects in a finally block.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using AndroidX.DrawerLayout.Widget;
using Miratix.Core;
using Plugin.InAppBilling;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AlertDialog = Android.App.AlertDialog;
using UriBuilder = global::Android.Net.Uri.Builder;

namespace Miratix
{
    public partial class MainActivity : AppCompatActivity, View.IOnTouchListener
    {
        /// <summary>
        /// Returns the activity to an empty trade: field text is cleared, extra rows are hidden,
        /// and only the first buy and sell rows are left visible. The target and cut-loss fields
        /// are blanked early and refilled at the very end, so they finish holding the saved
        /// defaults, not empty text. Rows follow a fixed layout: buy slots run 1–10 and sell slots
        /// 1–7, and every group of fields below mirrors that count.
        /// </summary>
        private void Clearall()
        {
            // Takes the stock at index 0 from Manager, and its Filename becomes the text of the
            // stock code field.
            stockk = Manager.GetStock(0);
            tvstockcode.Text = stockk.Filename;
            btnoption.SetBackgroundResource(Resource.Drawable.logo_small);
            normalpageba = true;
            tvsetup.Text = "";
            setuphidden.Text = "";
            tvbroker.Text = "";
            brokerhidden.Text = "";
            stockkid.Text = "";
            closedba.Text = "";
            datemodified.Text = "";
            // These four fields are blanked here, but targetpercedit and cutpercedit are set again
            // from prefsettings at the end of the method.
            targetpercedit.Text = "";
            targetpriceedit.Text = "";
            cutpercedit.Text = "";
            cutpriceedit.Text = "";
            tvbuydate1.Text = "";
            // Each buy date label, 1 through 10, is emptied and set to Gone so it takes no space
            // in the layout until a date is filled in again.
            tvbuydate1.Visibility = ViewStates.Gone;
            tvbuydate2.Text = "";
            tvbuydate2.Visibility = ViewStates.Gone;
            tvbuydate3.Text = "";
            tvbuydate3.Visibility = ViewStates.Gone;
            tvbuydate4.Text = "";
            tvbuydate4.Visibility = ViewStates.Gone;
            tvbuydate5.Text = "";
            tvbuydate5.Visibility = ViewStates.Gone;
            tvbuydate6.Text = "";
            tvbuydate6.Visibility = ViewStates.Gone;
            tvbuydate7.Text = "";
            tvbuydate7.Visibility = ViewStates.Gone;
            tvbuydate8.Text = "";
            tvbuydate8.Visibility = ViewStates.Gone;
            tvbuydate9.Text = "";
            tvbuydate9.Visibility = ViewStates.Gone;
            tvbuydate10.Text = "";
            tvbuydate10.Visibility = ViewStates.Gone;
            // The page counter returns to "1", while the page code, page number entry and page
            // label are emptied and the label hidden.
            page.Text = "1";
            pagecode.Text = "";
            pagenoedit.Text = "";
            tvpage.Text = "";
            tvpage.Visibility = ViewStates.Gone;
            buyshares0.Text = "";
            sharesonhand0.Text = "";
            buynetamount0.Text = "";
            sellnetamount0.Text = "";
            buyaveprice0.Text = "";
            fees0.Text = "";
            // Row 0 (the combined buy summary and its fee breakdown layout) is hidden, and its
            // share, amount, average price and fee texts are blanked above.
            buy0.Visibility = ViewStates.Gone;
            buyfeeslayout0.Visibility = ViewStates.Gone;
            pageba = false;
            btnbuyplus10.Visibility = ViewStates.Visible;
            btnsellplus7.Visibility = ViewStates.Visible;
            tvbuycomm0.Text = "";
            tvbuyvat0.Text = "";
            tvbuypse0.Text = "";
            tvbuysccp0.Text = "";
            tvbuysales0.Text = "";
            // horders is a plain string field, cleared along with the view state so no earlier
            // order text carries over.
            horders = "";
            // Manual fee entries exist for buy rows 1–10 and sell rows 1–7, so buy 8–10 have no
            // sell counterpart.
            buymanualfee1.Text = "";
            sellmanualfee1.Text = "";
            buymanualfee2.Text = "";
            sellmanualfee2.Text = "";
            buymanualfee3.Text = "";
            sellmanualfee3.Text = "";
            buymanualfee4.Text = "";
            sellmanualfee4.Text = "";
            buymanualfee5.Text = "";
            sellmanualfee5.Text = "";
            buymanualfee6.Text = "";
            sellmanualfee6.Text = "";
            buymanualfee7.Text = "";
            sellmanualfee7.Text = "";
            buymanualfee8.Text = "";
            buymanualfee9.Text = "";
            buymanualfee10.Text = "";
            // Share and price inputs are cleared for every buy row 1–10 and sell row 1–7, matching
            // the manual fee fields above.
            buyshares1.Text = "";
            buyprice1.Text = "";
            sellshares1.Text = "";
            sellprice1.Text = "";
            buyshares2.Text = "";
            buyprice2.Text = "";
            sellshares2.Text = "";
            sellprice2.Text = "";
            buyshares3.Text = "";
            buyprice3.Text = "";
            sellshares3.Text = "";
            sellprice3.Text = "";
            buyshares4.Text = "";
            buyprice4.Text = "";
            sellshares4.Text = "";
            sellprice4.Text = "";
            buyshares5.Text = "";
            buyprice5.Text = "";
            sellshares5.Text = "";
            sellprice5.Text = "";
            buyshares6.Text = "";
            buyprice6.Text = "";
            sellshares6.Text = "";
            sellprice6.Text = "";
            buyshares7.Text = "";
            buyprice7.Text = "";
            sellshares7.Text = "";
            sellprice7.Text = "";
            buyshares8.Text = "";
            buyprice8.Text = "";
            buyshares9.Text = "";
            buyprice9.Text = "";
            buyshares10.Text = "";
            buyprice10.Text = "";
            // Sell date labels 1 through 7 are emptied and hidden in the same way as the buy date
            // labels.
            tvselldate1.Text = "";
            tvselldate1.Visibility = ViewStates.Gone;
            tvselldate2.Text = "";
            tvselldate2.Visibility = ViewStates.Gone;
            tvselldate3.Text = "";
            tvselldate3.Visibility = ViewStates.Gone;
            tvselldate4.Text = "";
            tvselldate4.Visibility = ViewStates.Gone;
            tvselldate5.Text = "";
            tvselldate5.Visibility = ViewStates.Gone;
            tvselldate6.Text = "";
            tvselldate6.Visibility = ViewStates.Gone;
            tvselldate7.Text = "";
            tvselldate7.Visibility = ViewStates.Gone;
            // The plus buttons are made visible for buy rows 1–9 and sell rows 1–6; with buyplus10
            // and sellplus7 shown earlier, every row can again add the next one.
            btnbuyplus1.Visibility = ViewStates.Visible;
            btnsellplus1.Visibility = ViewStates.Visible;
            btnbuyplus2.Visibility = ViewStates.Visible;
            btnsellplus2.Visibility = ViewStates.Visible;
            btnbuyplus3.Visibility = ViewStates.Visible;
            btnsellplus3.Visibility = ViewStates.Visible;
            btnbuyplus4.Visibility = ViewStates.Visible;
            btnsellplus4.Visibility = ViewStates.Visible;
            btnbuyplus5.Visibility = ViewStates.Visible;
            btnsellplus5.Visibility = ViewStates.Visible;
            btnbuyplus6.Visibility = ViewStates.Visible;
            btnsellplus6.Visibility = ViewStates.Visible;
            btnbuyplus7.Visibility = ViewStates.Visible;
            btnbuyplus8.Visibility = ViewStates.Visible;
            btnbuyplus9.Visibility = ViewStates.Visible;
            // Rows 2–7 of both sides and buy rows 8–10 are hidden and their per-row sell averages
            // cleared, so after the reset only the rows restored below remain on screen.
            sellbuyave1.Text = "";
            sellbuyave2.Text = "";
            buy2.Visibility = ViewStates.Gone;
            sell2.Visibility = ViewStates.Gone;
            sellbuyave3.Text = "";
            buy3.Visibility = ViewStates.Gone;
            sell3.Visibility = ViewStates.Gone;
            sellbuyave4.Text = "";
            buy4.Visibility = ViewStates.Gone;
            sell4.Visibility = ViewStates.Gone;
            sellbuyave5.Text = "";
            buy5.Visibility = ViewStates.Gone;
            sell5.Visibility = ViewStates.Gone;
            sellbuyave6.Text = "";
            buy6.Visibility = ViewStates.Gone;
            sell6.Visibility = ViewStates.Gone;
            sellbuyave7.Text = "";
            buy7.Visibility = ViewStates.Gone;
            sell7.Visibility = ViewStates.Gone;
            buy8.Visibility = ViewStates.Gone;
            buy9.Visibility = ViewStates.Gone;
            buy10.Visibility = ViewStates.Gone;
            // Set to "0" rather than empty, unlike the other amounts, so the total average reads
            // as zero for the blank trade.
            totalaverageprice.Text = "0";
            // Row 1 of buy and sell is the one pair left visible; everything beyond it was hidden
            // above.
            buy1.Visibility = ViewStates.Visible;
            sell1.Visibility = ViewStates.Visible;
            btnbuyplus1.Visibility = ViewStates.Visible;
            btnsellplus1.Visibility = ViewStates.Visible;
            btnbuyplus2.Visibility = ViewStates.Visible;
            btnsellplus2.Visibility = ViewStates.Visible;
            btnbuyplus3.Visibility = ViewStates.Visible;
            btnsellplus3.Visibility = ViewStates.Visible;
            btnbuyplus4.Visibility = ViewStates.Visible;
            btnsellplus4.Visibility = ViewStates.Visible;
            btnbuyplus5.Visibility = ViewStates.Visible;
            btnsellplus5.Visibility = ViewStates.Visible;
            btnbuyplus6.Visibility = ViewStates.Visible;
            btnsellplus6.Visibility = ViewStates.Visible;
            btnbuyplus7.Visibility = ViewStates.Visible;
            btnbuyplus8.Visibility = ViewStates.Visible;
            btnbuyplus9.Visibility = ViewStates.Visible;
            // Minus buttons start at row 2 on both sides; row 1 has none, so the first row cannot
            // be removed.
            btnbuyminus2.Visibility = ViewStates.Visible;
            btnsellminus2.Visibility = ViewStates.Visible;
            btnbuyminus3.Visibility = ViewStates.Visible;
            btnsellminus3.Visibility = ViewStates.Visible;
            btnbuyminus4.Visibility = ViewStates.Visible;
            btnsellminus4.Visibility = ViewStates.Visible;
            btnbuyminus5.Visibility = ViewStates.Visible;
            btnsellminus5.Visibility = ViewStates.Visible;
            btnbuyminus6.Visibility = ViewStates.Visible;
            btnsellminus6.Visibility = ViewStates.Visible;
            btnbuyminus7.Visibility = ViewStates.Visible;
            btnsellminus7.Visibility = ViewStates.Visible;
            btnbuyminus8.Visibility = ViewStates.Visible;
            btnbuyminus9.Visibility = ViewStates.Visible;
            btnbuyminus10.Visibility = ViewStates.Visible;
            // Collapses the stock and summary panels and the created/updated date area; up is set
            // to true together with the bsas background on btndown.
            linearstock.Visibility = ViewStates.Gone;
            up = true;
            btndown.SetBackgroundResource(Resource.Drawable.bsas);
            datecreateupdate.Visibility = ViewStates.Gone;
            linearsummary.Visibility = ViewStates.Gone;
            // Blanks the general notes and every per-row note and emo key in preflaman:
            // buynotesN/buyemoN for N = 1–10 and sellnotesN/sellemoN for N = 1–7. Apply updates
            // the in-memory preferences at once and writes to disk in the background.
            ISharedPreferencesEditor editorflaman = preflaman.Edit();
            editorflaman.PutString("notes", "");
            editorflaman.PutString("buynotes1", "");
            editorflaman.PutString("buyemo1", "");
            editorflaman.PutString("sellnotes1", "");
            editorflaman.PutString("sellemo1", "");
            editorflaman.PutString("buynotes2", "");
            editorflaman.PutString("buyemo2", "");
            editorflaman.PutString("sellnotes2", "");
            editorflaman.PutString("sellemo2", "");
            editorflaman.PutString("buynotes3", "");
            editorflaman.PutString("buyemo3", "");
            editorflaman.PutString("sellnotes3", "");
            editorflaman.PutString("sellemo3", "");
            editorflaman.PutString("buynotes4", "");
            editorflaman.PutString("buyemo4", "");
            editorflaman.PutString("sellnotes4", "");
            editorflaman.PutString("sellemo4", "");
            editorflaman.PutString("buynotes5", "");
            editorflaman.PutString("buyemo5", "");
            editorflaman.PutString("sellnotes5", "");
            editorflaman.PutString("sellemo5", "");
            editorflaman.PutString("buynotes6", "");
            editorflaman.PutString("buyemo6", "");
            editorflaman.PutString("sellnotes6", "");
            editorflaman.PutString("sellemo6", "");
            editorflaman.PutString("buynotes7", "");
            editorflaman.PutString("buyemo7", "");
            editorflaman.PutString("sellnotes7", "");
            editorflaman.PutString("sellemo7", "");
            editorflaman.PutString("buynotes8", "");
            editorflaman.PutString("buyemo8", "");
            editorflaman.PutString("buynotes9", "");
            editorflaman.PutString("buyemo9", "");
            editorflaman.PutString("buynotes10", "");
            editorflaman.PutString("buyemo10", "");
            editorflaman.Apply();
            // If no default was ever saved, GetString returns string.Empty, so the target and
            // cut-loss fields stay blank after the reset.
            deftp = prefsettings.GetString("targetperc", string.Empty);
            targetpercedit.Text = deftp;
            defcl = prefsettings.GetString("cutlossperc", string.Empty);
            cutpercedit.Text = defcl;
            // Short confirmation shown once every field and stored note has been reset.
            Toast.MakeText(this, "Done", ToastLength.Short).Show();
        }
        /// <summary>
        /// When either storage permission needs a rationale, an indefinite snackbar anchored to
        /// linearstock explains the need and the request is only sent after the user taps OK;
        /// otherwise the request goes out at once. Request code 1000 makes the result handler open
        /// BackupActivity.
        /// </summary>
        private void RequestStoragePermission()
        {
            if (ActivityCompat.ShouldShowRequestPermissionRationale(this, Manifest.Permission.WriteExternalStorage)
                || ActivityCompat.ShouldShowRequestPermissionRationale(this, Manifest.Permission.ReadExternalStorage))
            {
                Google.Android.Material.Snackbar.Snackbar.Make(linearstock, "Storage permissions are needed to backup data.",
                        Google.Android.Material.Snackbar.Snackbar.LengthIndefinite).SetAction("OK", obj =>
                        {
                            ActivityCompat.RequestPermissions(this, PERMISSIONSALL,
                                    1000);
                        }).Show();
            }
            else
            {
                ActivityCompat.RequestPermissions(this, PERMISSIONSALL,
                                1000);
            }
        }

        /// <summary>
        /// Same flow as RequestStoragePermission, but request code 1111 makes the result handler
        /// open MonthlyListActivity instead of BackupActivity.
        /// </summary>
        private void RequestStoragePermissionM()
        {
            if (ActivityCompat.ShouldShowRequestPermissionRationale(this, Manifest.Permission.WriteExternalStorage)
                || ActivityCompat.ShouldShowRequestPermissionRationale(this, Manifest.Permission.ReadExternalStorage))
            {
                Google.Android.Material.Snackbar.Snackbar.Make(linearstock, "Storage permissions are needed to backup data.",
                        Google.Android.Material.Snackbar.Snackbar.LengthIndefinite).SetAction("OK", obj =>
                        {
                            ActivityCompat.RequestPermissions(this, PERMISSIONSALL,
                                    1111);
                        }).Show();
            }
            else
            {
                ActivityCompat.RequestPermissions(this, PERMISSIONSALL,
                                1111);
            }
        }

        /// <summary>
        /// Dispatches permission results by the request code used when asking: 1000 leads to the
        /// backup screen and 1111 to the monthly list. Any other code goes to the base
        /// implementation.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            if (requestCode == 1000)
            {
                // The grant results are judged by PermissionUtil.VerifyPermissions; only when it
                // reports success is the backup activity started with the slide animation.
                if (PermissionUtil.VerifyPermissions(grantResults))
                {
                    Toast.MakeText(this, "Storage permissions have been granted.", ToastLength.Short).Show();
                    Intent intent = new Intent(this, typeof(BackupActivity));
                    StartActivity(intent);
                    OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
                }
                else
                {
                    Toast.MakeText(this, "Permissions were NOT granted.", ToastLength.Short).Show();
                }
            }
            else if (requestCode == 1111)
            {
                // Same check for request code 1111; on success the monthly list opens, otherwise a
                // refusal toast is shown and no activity starts.
                if (PermissionUtil.VerifyPermissions(grantResults))
                {
                    Toast.MakeText(this, "Storage permissions have been granted.", ToastLength.Short).Show();
                    Intent intent = new Intent(this, typeof(MonthlyListActivity));
                    StartActivity(intent);
                    OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
                }
                else
                {
                    Toast.MakeText(this, "Permissions were NOT granted.", ToastLength.Short).Show();
                }
            }
            else
            {
                // Codes other than 1000 and 1111 come from elsewhere, so they are handed back to
                // the framework unchanged.
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        /// <summary>
        /// The Home item (the toolbar's navigation button) opens the drawer from the start edge and
        /// reports the event as handled. Every other item falls through to the base class.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            int id = item.ItemId;
            if (id == Android.Resource.Id.Home)
            {
                drawerLayout.OpenDrawer((int)GravityFlags.Start);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Wires one handler for all drawer items. It matches the item's displayed title against
        /// fixed strings, so a title changed in the menu resources no longer matches any case. The
        /// drawer still closes, but nothing else happens.
        /// </summary>
        private void setupDrawerContent(Google.Android.Material.Navigation.NavigationView navigationView)
        {
            navigationView.NavigationItemSelected += (sender, e) =>
            {
                // TitleFormatted is converted to plain text so styled titles still compare as
                // ordinary strings in the switch below.
                string title = e.MenuItem.TitleFormatted.ToString();
                switch (title)
                {
                    case "Trading Journal":
                        // Asks for confirmation first because opening the journal discards unsaved
                        // edits. Continue runs OpenTradingJournal and Cancel does nothing.
                        var alert = new AlertDialog.Builder(this, Resource.Style.MyAlertDialogStyle);
                        alert.SetTitle("Trading Journal");
                        alert.SetMessage("\nUnsaved changes on the current trade will be lost.\n");
                        alert.SetPositiveButton("Continue", OpenTradingJournal);
                        alert.SetNegativeButton("Cancel", (ss, ee) => { });
                        alert.SetCancelable(true);
                        RunOnUiThread(() => alert.Show());
                        break;
                    case "Watchlist":
                        Intent intent6 = new Intent(this, typeof(WatchListActivity));
                        // The current nachecknaba value is passed to WatchListActivity as an
                        // intent extra under the same name.
                        intent6.PutExtra("nachecknaba", nachecknaba);
                        StartActivity(intent6);
                        OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
                        break;
                    case "Buying Power":
                        // Only a Proceed button is offered; because the dialog is cancelable, back
                        // or an outside tap dismisses it without running OpenBuyingPower.
                        var alert6 = new AlertDialog.Builder(this, Resource.Style.MyAlertDialogStyle);
                        alert6.SetTitle("Buying Power");
                        alert6.SetMessage("\nA slight delay may be experienced during report generation.\n");
                        alert6.SetPositiveButton("Proceed", OpenBuyingPower);
                        alert6.SetCancelable(true);
                        RunOnUiThread(() => alert6.Show());
                        break;
                        
                    case "Settings":
                        Intent intent2 = new Intent(this, typeof(SettingsActivity));
                        StartActivity(intent2);
                        OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
                        break;
                    case "Backup/Restore":
                        // Runtime permissions exist from API 23 on. Below that, storage access is
                        // granted at install, so the backup screen opens directly in the else
                        // branch.
                        if ((int)global::Android.OS.Build.VERSION.SdkInt >= 23)
                        {
                            // If either read or write access is missing, the permission flow runs,
                            // and BackupActivity only opens later from OnRequestPermissionsResult
                            // with code 1000.
                            if (ContextCompat.CheckSelfPermission(this,
                                    Manifest.Permission.ReadExternalStorage) != global::Android.Content.PM.Permission.Granted
                                    || ContextCompat.CheckSelfPermission(this,
                                    Manifest.Permission.WriteExternalStorage) != global::Android.Content.PM.Permission.Granted)
                            {
                                RequestStoragePermission();
                            }
                            else
                            {
                                Intent intent5 = new Intent(this, typeof(BackupActivity));
                                StartActivity(intent5);
                                OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
                            }
                        }
                        else
                        {
                            Intent intent5 = new Intent(this, typeof(BackupActivity));
                            StartActivity(intent5);
                            OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
                        }
                        break;
                        
                    // The title includes the star characters, so the menu resource must use
                    // exactly this text for the match to succeed.
                    case "✭ Miratix Pro ✭":
                        Intent inapp = new Intent(this, typeof(InAppActivity));
                        StartActivity(inapp);
                        OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
                        break;
                    case "Contact Developer":
                        try
                        {
                            // Builds a dialog around the shared content view and attaches the
                            // donate and Facebook click handlers, underlining the Facebook button
                            // text. Any exception thrown here is caught, so the drawer handler
                            // continues and the user is told to restart the app.
                            var contactus = new AlertDialog.Builder(this).Create();
                            contactus.SetView(content);
                            contactus.Show();
                            btndonate.Click += Btndonate_Click;
                            btnfacebook.Click += Btnfacebook_Click;
                            btnfacebook.PaintFlags = PaintFlags.UnderlineText;
                        }
                        catch (Exception ex)
                        {
                            System.Console.Write("Exception Thrown: ");
                            System.Console.Write("{0}", ex.GetType(), ex.Message);
                            Toast.MakeText(this, "Internal error on CONTACT DEVELOPER page. Restart app to open this page.", ToastLength.Long).Show();
                        }
                        break;
                    case "About":
                        Intent intent7 = new Intent(this, typeof(AboutActivity));
                        StartActivity(intent7);
                        OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
                        break;
                    case "Notepad":
                        Intent intent8 = new Intent(this, typeof(NotepadListActivity));

                        StartActivity(intent8);
                        OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
                        break;
                    case "Reports":
                        // Three-button choice: positive runs OpenMonthlyReport, negative runs
                        // OpenAnnualReport, and neutral only dismisses.
                        var alert2 = new AlertDialog.Builder(this, Resource.Style.MyAlertDialogStyle);
                        alert2.SetTitle("Select report format");
                        alert2.SetMessage("\nA slight delay may be experienced during report generation.\n");
                        alert2.SetPositiveButton("   Monthly Report", OpenMonthlyReport);
                        alert2.SetNegativeButton("   Annual Report", OpenAnnualReport);
                        alert2.SetNeutralButton("Cancel", (ss, ee) => { });
                        alert2.SetCancelable(true);
                        RunOnUiThread(() => alert2.Show());
                        break;
                    case "PSE Edge Portal":
                        // Proceed runs OpenPseEdge; dismissing the dialog leaves the app as it is.
                        var alert8 = new AlertDialog.Builder(this, Resource.Style.MyAlertDialogStyle);
                        alert8.SetTitle("PSE Edge Portal");
                        alert8.SetMessage("\nThis will open PSE Edge mobile website on your web browser.\n\nDisclaimer: All materials on PSE Edge website are property of The Philippine Stock Exchange, Inc.\n");
                        alert8.SetPositiveButton("Proceed", OpenPseEdge);
                        alert8.SetCancelable(true);
                        RunOnUiThread(() => alert8.Show());
                        break;
                }
                // Runs after every selection, including titles that matched no case, so the drawer
                // always closes.
                drawerLayout.CloseDrawers();
            };
        }

        //in-app purchase
        public async Task<bool> WasItemPurchased()
        {
            // Returns true only when billing connects and some subscription purchase has an Id
            // longer than 23 characters, a PurchaseToken longer than 50 characters, IsAcknowledged
            // set, and ProductId "monthly_79" or "yearly_759". Every other path, including each
            // caught exception, ends in false.
            var billing = CrossInAppBilling.Current;

            // Check if billing is available/initialized
            if (!CrossInAppBilling.IsSupported)
            {
                // Looks like billing is not available for the user
                return false;
            }

            // Everything after this point runs inside try/finally, so DisconnectAsync runs even
            // when the method returns early from inside the block.
            try
            {
                //you must connect on every use
                var connected = await billing.ConnectAsync(true);
                // A failed connection shows an error dialog and returns false; the finally block
                // still disconnects before the method exits.
                if (!connected)
                {
                    //Couldn't connect to billing, could be offline, alert user
                    new AlertDialog.Builder(this, Resource.Style.MyAlertDialogStyle).SetPositiveButton("OK", (sender2, args) => { })
                                .SetMessage("Couldn't connect to billing,")
                                .SetTitle("Error").Show();
                    return false;
                }

                // Only subscription purchases are queried, so one-time in-app items never count
                // toward the result.
                var purchases2 = await billing.GetPurchasesAsync(Plugin.InAppBilling.ItemType.Subscription);
                // An empty purchase list means no subscription, so the answer is false without
                // inspecting anything.
                if (purchases2.Count() == 0)
                {
                    return false;
                }
                else
                {
                    foreach (var purchase in purchases2)
                    {
                        var A = purchase.Id;
                        // Each purchase must pass all three checks before its product is looked
                        // at. For example, an Id of 20 characters makes lenghtA false and the
                        // purchase is skipped, however long its token.
                        bool lenghtA = A.Length > 23;
                        var B = purchase.PurchaseToken;
                        bool lenghtB = B.Length > 50;
                        bool isacknowledge = purchase.IsAcknowledged;
                        if (lenghtA && lenghtB && isacknowledge)
                        {
                            // The first purchase that passes the checks with either listed product
                            // returns true at once. Other product ids fall through, the loop
                            // continues, and if none match the result is false.
                            if (purchase.ProductId == "monthly_79")
                            {
                                return true;
                            }
                            else if (purchase.ProductId == "yearly_759")
                            {
                                return true;
                            }
                        }
                    }

                    return false;
                }

            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                //Billing Exception handle this based on the type
                Console.WriteLine("Issue: " + purchaseEx);
                // Each named purchase error sets message and shows it as a long toast. The default
                // case shows the inner exception text, or the exception message, and leaves
                // message empty.
                var message = string.Empty;
                switch (purchaseEx.PurchaseError)
                {
                    case Plugin.InAppBilling.PurchaseError.AppStoreUnavailable:
                        message = "Currently the Google Play store seems to be unavailble. Try again later.";
                        Toast.MakeText(this.ApplicationContext, message, ToastLength.Long).Show();
                        break;
                    case Plugin.InAppBilling.PurchaseError.BillingUnavailable:
                        message = "Billing seems to be unavailable, please try again later.";
                        Toast.MakeText(this.ApplicationContext, message, ToastLength.Long).Show();
                        break;
                    case Plugin.InAppBilling.PurchaseError.PaymentInvalid:
                        message = "Payment seems to be invalid, please try again.";
                        Toast.MakeText(this.ApplicationContext, message, ToastLength.Long).Show();
                        break;
                    case Plugin.InAppBilling.PurchaseError.PaymentNotAllowed:
                        message = "Payment does not seem to be enabled/allowed, please try again.";
                        Toast.MakeText(this.ApplicationContext, message, ToastLength.Long).Show();
                        break;
                    default:
                        Toast.MakeText(this.ApplicationContext, purchaseEx.InnerException?.ToString() ?? purchaseEx.Message, ToastLength.Long).Show();
                        break;
                }

                // With message empty (the default case) false is returned here. A named error
                // skips this, runs the finally block, and reaches the false at the end, so the
                // result is the same either way.
                if (string.IsNullOrWhiteSpace(message))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                //Something else has gone wrong, log it
                Console.WriteLine("Issue connecting: " + ex);
                // Any other failure is reported in a long toast using the inner exception text
                // when there is one; the method then falls through to return false.
                Toast.MakeText(this.ApplicationContext, ex.InnerException?.ToString() ?? ex.Message, ToastLength.Long).Show();
            }
            finally
            {
                // Disconnecting here pairs with the ConnectAsync call above on every path:
                // success, early return, or exception.
                await billing.DisconnectAsync();
            }
            // Reached only after a caught exception, since every successful path has already
            // returned inside the try block.
            return false;
        }
    }
}
