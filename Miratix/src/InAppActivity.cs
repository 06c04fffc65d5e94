/*
 * Shows an Android screen for choosing and buying a monthly or yearly subscription: tapping a
 * panel sets the product id held in subscriptiones, and the upgrade button starts a purchase of
 * whichever id is held. Purchases and restores go through the InAppBilling plugin in a fixed
 * order: connect, purchase or list subscriptions, check the returned record, copy its fields into
 * the shared extraa object, hand it to Core.Manager.SaveExtraa, acknowledge it when needed, and
 * disconnect in a finally block. A second pair of methods uses the XFInAppBilling plugin instead,
 * one to purchase and one to load localized prices into the price labels. Each billing method
 * catches purchase errors and general exceptions and reports them by toast or dialog without
 * rethrowing. OnCreate must run first, because it finds the views, registers this activity with
 * the current-activity plugin and wires every click handler.
 */
using Plugin.CurrentActivity;
using Plugin.InAppBilling;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Miratix.Core;

namespace Miratix
{
    /// <summary>
    /// Registers the class as an Android activity; the Label becomes its default title.
    /// </summary>
    [Activity(Label = "InAppActivity")]
    public class InAppActivity : Activity
    {
        /// <summary>
        /// View references filled by FindViewById in OnCreate; every click handler assumes OnCreate
        /// has already run.
        /// </summary>
        RelativeLayout linearmonthly, linearyearly;
        Button btnupgrade;
        ImageButton btnback;
        TextView btnrestore, btnmanage;
        TextView checkmonthly, checkyearly;
        TextView txmonthlyprice, txyearlyprice;
        /// <summary>
        /// Holds the last result of PabileXF and is set only there.
        /// </summary>
        Plugin.XFInAppBilling.PurchaseResult purchase;
        /// <summary>
        /// Shared by Pabile4 and PabileXF, each of which overwrites it with its own connect result;
        /// Subscribedba and Magkano use local variables of the same name instead.
        /// </summary>
        bool connected;
        /// <summary>
        /// The productid field is shadowed by the parameters of the same name in Pabile4 and
        /// PabileXF, so those methods read their argument, not this field.
        /// </summary>
        string productid, key1Transform, key2Transform, key3Transform;

        /// <summary>
        /// One record reused across calls: Pabile4 and Subscribedba overwrite its fields and pass
        /// this same instance to Core.Manager.SaveExtraa, so each save carries the values of the
        /// purchase handled most recently.
        /// </summary>
        Miratix.Core.Extraa extraa=new Core.Extraa() ;
        Miratix.Core.Extraa extraalatest = new Core.Extraa();

        /// <summary>
        /// Product id the upgrade button buys. It starts as the yearly id, so tapping upgrade
        /// before choosing a panel buys the yearly plan, and only the two panel click handlers
        /// change it.
        /// </summary>
        string subscriptiones = "yearly_759";

        /// <summary>
        /// Inflates the layout, looks up the views, fills the price labels from saved preferences
        /// and wires the click handlers; no billing call is made here.
        /// </summary>
        protected async override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Xamarin.Essentials has to be initialised with this activity before any of its APIs
            // are used.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
           
            // The layout must be set before the FindViewById calls below, or they return null.
            SetContentView(Resource.Layout.activity_in_app);

            btnback = FindViewById<ImageButton>(Resource.Id.btnback);
            btnupgrade = FindViewById<Button>(Resource.Id.btnupgrade);
            linearmonthly = FindViewById<RelativeLayout>(Resource.Id.monthlysub);
            linearyearly= FindViewById<RelativeLayout>(Resource.Id.yearlysub);
            checkmonthly= FindViewById<TextView>(Resource.Id.txcheck2);
            checkyearly = FindViewById<TextView>(Resource.Id.txcheck1);
            btnrestore = FindViewById<TextView>(Resource.Id.btnrestore);
            btnmanage = FindViewById<TextView>(Resource.Id.btnmanage);
            txmonthlyprice = FindViewById<TextView>(Resource.Id.txmonthlycost);
            txyearlyprice = FindViewById<TextView>(Resource.Id.txyearlycost);
            var licence_text1 = FindViewById<TextView>(Resource.Id.txlicencetittle);
            var licence_text2= FindViewById<TextView>(Resource.Id.txlicencetittle2);
            var licence_text3= FindViewById<TextView>(Resource.Id.txlicencetittle3);

            key1Transform = "LHHCHk@OCfjpijhF8v1C@PDG@@NB@P9@LHHCBfJB@PD@5HrY1403hKV4Nd4u4g8rSPU7xWyCME@TyVG{*8PD1WONN2f5fm@uDf8[g5BUklE5``rf0GOxHX44fWq`GyyXbnm";
            key2Transform = "iMCMRRApn04{Fpa16p44WPZ3DU1mOI)p5XOm:nGV@54HdlzH;cxhscRNHCl64mSG{Lz7;A-phu0Pwd@KvnjLp76KKudg4cwvd56snj:`2166izKwi)ZPM{;VOIkvi[N5o7x";
            key3Transform = "{tONnh321oFkhfDykET:2aFKzfzkybt[pjPa:zjFojrn1kP,;{e0eh4DnAs7l4@BpT2d[KeRvOm:SNHbK56eLsp37ElbW@z3H`(j2ZMkhNlvIlTURn;nATdJJQwRJGBRBA";

            // Registers this activity with the current-activity plugin so the billing plugin can
            // launch the Play purchase flow from it; this has to happen before any billing call.
            CrossCurrentActivity.Current.Activity = this;
          
            // Reads the private "settings" preferences; a missing key yields an empty string.
            var pref = Application.Context.GetSharedPreferences("settings", FileCreationMode.Private);
            string monthly = pref.GetString("monthlyfee", string.Empty);
            string yearly = pref.GetString("yearlyfee", string.Empty);

          
                // Only the monthly value is tested. When it is present both labels are rewritten,
                // so a missing yearly value shows "Then /YEAR". When it is empty, the layout's own
                // text stays.
                if (monthly != "")
                {
                txmonthlyprice.Text = "Then " + monthly + "/MONTH";
                txyearlyprice.Text = "Then " + yearly + "/YEAR";

                }
            

            // Handlers are attached only after the views are found, so a tap cannot reach a null
            // field.
            linearmonthly.Click += Linearmonthly_Click;
            linearyearly.Click += Linearyearly_Click;
            btnback.Click += Btnback_Click;
            btnupgrade.Click += Btnupgrade_Click;
            btnrestore.Click += Btnrestore_Click;
            btnmanage.Click += Btnmanage_Click;

        }

        /// <summary>
        /// Starts a purchase of the selected id. The returned task is not awaited, so the handler
        /// returns at once and Pabile4 reports its own outcome.
        /// </summary>
        public void Btnupgrade_Click(object sender, EventArgs e)
        {
            Pabile4(subscriptiones);

        }

        /// <summary>
        /// Buys one subscription and returns true whenever the store hands back a non-null
        /// purchase, whatever its state. It returns false on a failed connect, a null result or an
        /// exception. Only a purchased record that passes the length checks is saved and
        /// acknowledged.
        /// </summary>
        private async Task<bool>  Pabile4(string productid)
        {
            var billing = CrossInAppBilling.Current;

           

            try
            {
                // The result is also stored in the shared connected field.
                connected = await billing.ConnectAsync(true);
                if (!connected)
                {
                    new AlertDialog.Builder(this, Resource.Style.MyAlertDialog)
                        .SetPositiveButton("OK", (sender2, args) =>
                        {
                        })
                        .SetMessage("\nCouldn't connect to Google Play billing,\n")
                        .SetTitle("Error!")
                        .Show();
                    return false ;
                }

                // The Verify instance is handed to the plugin as the purchase verifier.
                var verify = new Verify();
                // try to purchase item


                var items = await billing.PurchaseAsync(productid, Plugin.InAppBilling.ItemType.Subscription, verify);

                // A null result means the store returned no purchase record, and an error dialog
                // is shown.
                if (items == null)
                {
                    new AlertDialog.Builder(this, Resource.Style.MyAlertDialog)
                        .SetPositiveButton("OK", (sender2, args) =>
                        {
                        })
                        .SetMessage("\nNot purchased\n")

                        .SetTitle("Error!")
                        .Show();
                    return false;
                }

                else
                {
                    // The order id must be longer than 23 characters and the token longer than 50:
                    // a 24-character id passes, a 23-character one fails. A null Id or token
                    // throws here and lands in the NullReferenceException catch.
                    string id = items.Id;
                    bool valid1 = id.Length > 23;
                    string token = items.PurchaseToken;
                    bool valid2 = token.Length > 50;
                   
                    var state = items.State;
                    var acknowledge = items.IsAcknowledged;
                    string stattoken = items.PurchaseToken;
                    var datee = items.TransactionDateUtc.ToLocalTime();

                    // A Purchased state with both length checks passing is saved and acknowledged.
                    // PaymentPending only shows a toast. Any other state, or a purchased record
                    // that fails a length check, gets no message and still returns true.
                    if ((state == PurchaseState.Purchased) && valid1 && valid2)
                    {
                        // Bool and enum values are stored as strings through ToString; the
                        // transaction time is kept as a DateTime in both UTC and local form.
                        extraa.Otorenw = items.AutoRenewing.ToString();
                        extraa.Konsampstayt = items.ConsumptionState.ToString();
                        extraa.Urderaydi = items.Id;
                        extraa.Isaknolej = items.IsAcknowledged.ToString();
                        extraa.Pelowd = items.Payload;
                        extraa.Pradakaydi = items.ProductId;
                        extraa.Tuken = items.PurchaseToken;
                        extraa.Isteyt = items.State.ToString();
                        extraa.Deytyutisi = items.TransactionDateUtc;
                        extraa.Deytlokkal = items.TransactionDateUtc.ToLocalTime();

                        // The record is saved before acknowledging, so it is already stored if the
                        // acknowledge call throws and the method returns false from the catch.
                        Core.Manager.SaveExtraa(extraa);

                        // Google Play refunds purchases that stay unacknowledged, so a purchase
                        // not yet acknowledged is acknowledged here with its token.
                        if (!items.IsAcknowledged)
                        {
                            var ack = await billing.AcknowledgePurchaseAsync(items.PurchaseToken);

                        }

                        Toast.MakeText(this.ApplicationContext, "Purchase successful! Restart app if upgrade does not take effect immediately ", ToastLength.Long).Show();

                    }
                    else if (state == PurchaseState.PaymentPending)
                    {
                        Toast.MakeText(this.ApplicationContext, "Payment Pending. Click 'Restore Subscription' once payment is made." , ToastLength.Long).Show();

                    }

                    // Reached for every non-null purchase, including states that were neither
                    // saved nor announced.
                    return true;
                   


                }

            }
            // Failed Purchase
            catch (Plugin.InAppBilling.InAppBillingPurchaseException purchaseEx)
            {
                // Four known purchase errors get fixed messages; any other error shows the inner
                // exception text or else the exception message.
                Console.WriteLine("Issue: " + purchaseEx);
                string txt = string.Empty;
                switch (purchaseEx.PurchaseError)
                {
                    case Plugin.InAppBilling.PurchaseError.AppStoreUnavailable:
                        txt = "Currently the Google Play store seems to be unavailble. Try again later.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    case Plugin.InAppBilling.PurchaseError.BillingUnavailable:
                        txt = "Billing seems to be unavailable, please try again later.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    case Plugin.InAppBilling.PurchaseError.PaymentInvalid:
                        txt = "Payment seems to be invalid, please try again.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    case Plugin.InAppBilling.PurchaseError.PaymentNotAllowed:
                        txt = "Payment does not seem to be enabled/allowed, please try again.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    default:

                        Toast.MakeText(this.ApplicationContext, purchaseEx.InnerException?.ToString() ?? purchaseEx.Message, ToastLength.Long).Show();

                        break;
                }

                // txt stays empty only in the default branch, which returns false here. The known
                // errors leave the catch and reach the final return false, so the result is false
                // either way.
                if (string.IsNullOrWhiteSpace(txt))
                {
                    return false;
                }


            }
            catch (NullReferenceException noJojork)
            {
                // For example, a returned purchase with a null Id or PurchaseToken ends here
                // through the Length checks.
                Console.WriteLine("Reference Exception: " + noJojork);
                Toast.MakeText(this.ApplicationContext, noJojork.InnerException?.ToString() ?? noJojork.Message, ToastLength.Long).Show();
                return false;
              
            }
            catch (Exception ex2)
            {
                // Any other failure, including a failed acknowledge or a failed connect that
                // throws, is shown as a toast.
                Console.WriteLine("Issue connecting: " + ex2);
                Toast.MakeText(this.ApplicationContext, ex2.InnerException?.ToString() ?? ex2.Message, ToastLength.Long).Show();

                return false;

            }
            finally
            {
                // Disconnect, it is okay if we never connected
                await billing.DisconnectAsync();


            }
            // Reached only after a purchase error with a known message.
            return false;


        }




        /// <summary>
        /// Restore flow: connect, list the subscriptions the store reports for the signed-in
        /// account, acknowledge purchased ones not yet acknowledged, then save and announce each
        /// record that passes the checks. It is async void, so callers cannot await it, and it
        /// handles every exception itself.
        /// </summary>
        private async void Subscribedba()
        {

            var billing = CrossInAppBilling.Current;

           

            try
            {

                var connected = await billing.ConnectAsync(true);

                //check if we're connected, or if we previously lost connection..
                if (!connected)
                {
                    new AlertDialog.Builder(this, Resource.Style.MyAlertDialog)
                                                            .SetPositiveButton("OK", (sender2, args) =>
                                                            {
                                                            })
                                                    .SetMessage("Couldn't connect to billing,")
                                                    .SetTitle("Error!")
                                                    .Show();
                    return;
                }


                var verify = new Verify();
                // The same Verify verifier is passed as in Pabile4.
                var items = await billing.GetPurchasesAsync(ItemType.Subscription, verify);

                // An empty list shows a dialog and returns; the finally block still disconnects.
                if (items.Count() == 0)
                {
                    new AlertDialog.Builder(this, Resource.Style.MyAlertDialog)
                                    .SetPositiveButton("OK", (sender2, args) =>
                                    {
                                    })
                                    .SetMessage("You have no active subscriptions")

                                    .Show();
                    return;
                }

                // Each subscription that passes the checks overwrites the same extraa fields and
                // gets its own SaveExtraa call and toast.
                foreach (var purch in items)
                {
                    string id = purch.Id;
                    bool valid1 = id.Length > 23;
                    string token = purch.PurchaseToken;
                    bool valid2 = token.Length > 50;
                  
                    // valid4 is read before the acknowledge call below. A purchase acknowledged
                    // during this same pass still has valid4 false, so it is not saved or
                    // announced until a later restore.
                    bool valid4 = purch.IsAcknowledged;
                   
                    // Only records in the Purchased state are acknowledged; pending ones are left
                    // alone.
                    if ((purch.IsAcknowledged == false) &&(purch.State == PurchaseState.Purchased))
                    {
                        var ack = await billing.AcknowledgePurchaseAsync(purch.PurchaseToken);

                    }
                    // Unlike Pabile4, the purchase state is not checked here; the record must
                    // instead already be acknowledged.
                    if (valid1 && valid2 && valid4)
                    {
                        extraa.Otorenw = purch.AutoRenewing.ToString();
                        extraa.Konsampstayt = purch.ConsumptionState.ToString();
                        extraa.Urderaydi = purch.Id;
                        extraa.Isaknolej = purch.IsAcknowledged.ToString();
                        extraa.Pelowd = purch.Payload;
                        extraa.Pradakaydi = purch.ProductId;
                        extraa.Tuken = purch.PurchaseToken;
                        extraa.Isteyt = purch.State.ToString();
                        extraa.Deytyutisi = purch.TransactionDateUtc;
                        extraa.Deytlokkal = purch.TransactionDateUtc.ToLocalTime();

                        Core.Manager.SaveExtraa(extraa);
                      
                        // Product ids other than the two known ones leave the label empty, so the
                        // toast then begins with a newline.
                        string tyu = "";
                        if(purch.ProductId== "monthly_79")
                        {
                            tyu = "Monthly subscription";
                        } else if(purch.ProductId == "yearly_759") { 
                            tyu = "Annual Subscription"; }
                        Toast.MakeText(this.ApplicationContext, tyu +"\nPurchase State: " + purch.State.ToString() + "\nOrder ID: " + purch.Id, ToastLength.Long).Show();

                    }
                }

            }
            // Failed Purchase
            catch (Plugin.InAppBilling.InAppBillingPurchaseException purchaseEx)
            {
                // Same error-to-message mapping as Pabile4; the method is void, so every branch
                // simply ends after its toast.
                Console.WriteLine("Issue: " + purchaseEx);
                string txt = string.Empty;
                switch (purchaseEx.PurchaseError)
                {
                    case Plugin.InAppBilling.PurchaseError.AppStoreUnavailable:
                        txt = "Currently the Google Play store seems to be unavailble. Try again later.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();
                        
                        break;
                    case Plugin.InAppBilling.PurchaseError.BillingUnavailable:
                        txt = "Billing seems to be unavailable, please try again later.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();
                        
                        break;
                    case Plugin.InAppBilling.PurchaseError.PaymentInvalid:
                        txt = "Payment seems to be invalid, please try again.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();
                       
                        break;
                    case Plugin.InAppBilling.PurchaseError.PaymentNotAllowed:
                        txt = "Payment does not seem to be enabled/allowed, please try again.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();
                       
                        break;
                    default:

                        Toast.MakeText(this.ApplicationContext, purchaseEx.InnerException?.ToString() ?? purchaseEx.Message, ToastLength.Long).Show();
                        break;
                }

                if (string.IsNullOrWhiteSpace(txt))
                {
                    
                }


            }
            catch (Exception ex2)
            {
                // Also catches the ArgumentNullException that Count() would throw if the store
                // returned a null list.
                Console.WriteLine("Issue connecting: " + ex2);
                Toast.MakeText(this.ApplicationContext, ex2.InnerException?.ToString() ?? ex2.Message, ToastLength.Long).Show();
               
            }
            finally
            {
                // Disconnect, it is okay if we never connected
                await billing.DisconnectAsync();


            }
        }



        /// <summary>
        /// Alternative purchase path through the XFInAppBilling plugin. It passes no payload and no
        /// verifier, stores the result in the purchase field, and only reports the state and expiry
        /// by toast; nothing is saved or acknowledged.
        /// </summary>
        private async void PabileXF(string productid)
        {
            var billing = Plugin.XFInAppBilling.CrossXFInAppBilling.Current;

            try
            {
                // This plugin's ConnectAsync takes no argument; the result is also stored in the
                // shared connected field.
                connected = await Plugin.XFInAppBilling.CrossXFInAppBilling.Current.ConnectAsync();
                if (!connected)
                {
                    new AlertDialog.Builder(this, Resource.Style.MyAlertDialog)
                        .SetPositiveButton("OK", (sender2, args) =>
                        {
                        })
                        .SetMessage("\nCouldn't connect to Google Play billing,\n")
                        .SetTitle("Error!")
                        .Show();
                    return;
                }

                var verify = new Verify();
                // try to purchase item


                purchase = await billing.PurchaseAsync(productid, Plugin.XFInAppBilling.ItemType.Subscription, payloadNonce: null, verifier: null);
                // The null-conditional access leaves expirydate null when no purchase came back,
                // so the null check below runs without throwing.
                var expirydate = purchase?.ExpirationDate;
                

                if (purchase == null)
                {
                    new AlertDialog.Builder(this, Resource.Style.MyAlertDialog)
                        .SetPositiveButton("OK", (sender2, args) =>
                        {
                        })
                        .SetMessage("\nNot purchased\n")
                        
                        .SetTitle("Error!")
                        .Show();

                    // Shown together with the dialog above.
                    Toast.MakeText(this.ApplicationContext, "null", ToastLength.Long).Show();
                }

                else
                {
                    var ff = purchase.PurchaseState;

                    // State and expiry are joined with no separator. A null nullable value prints
                    // as an empty string, so a purchase without an expiry shows only its state.
                    Toast.MakeText(this.ApplicationContext, ff.ToString() + expirydate.ToString(), ToastLength.Long).Show();
                }

                // Shown after both branches.
                Toast.MakeText(this.ApplicationContext, "ppp", ToastLength.Long).Show();


            }
            // Failed Purchase
            catch (Plugin.XFInAppBilling.InAppBillingPurchaseException purchaseEx)
            {
                // Same error-to-message mapping as the other billing methods; the return in the
                // default branch and the fall-through after known errors both end the method.
                Console.WriteLine("Issue: " + purchaseEx);
                string txt = string.Empty;
                switch (purchaseEx.PurchaseError)
                {
                    case Plugin.XFInAppBilling.PurchaseError.AppStoreUnavailable:
                        txt = "Currently the Google Play store seems to be unavailble. Try again later.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    case Plugin.XFInAppBilling.PurchaseError.BillingUnavailable:
                        txt = "Billing seems to be unavailable, please try again later.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    case Plugin.XFInAppBilling.PurchaseError.PaymentInvalid:
                        txt = "Payment seems to be invalid, please try again.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    case Plugin.XFInAppBilling.PurchaseError.PaymentNotAllowed:
                        txt = "Payment does not seem to be enabled/allowed, please try again.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    default:

                        Toast.MakeText(this.ApplicationContext, purchaseEx.InnerException?.ToString() ?? purchaseEx.Message, ToastLength.Long).Show();
                        break;
                }

                if (string.IsNullOrWhiteSpace(txt))
                {
                    return;
                }
              

            }
            catch (NullReferenceException noJojork)
            {
                // A NullReferenceException raised inside the try is shown as a toast.
                Console.WriteLine("Reference Exception: " + noJojork);
                Toast.MakeText(this.ApplicationContext, noJojork.InnerException?.ToString() ?? noJojork.Message, ToastLength.Long).Show();
                return;

            }
            catch (Exception ex2)
            {
                Console.WriteLine("Issue connecting: " + ex2);
                Toast.MakeText(this.ApplicationContext, ex2.InnerException?.ToString() ?? ex2.Message, ToastLength.Long).Show();

                return;

            }
            finally
            {
                // This plugin disconnects synchronously; it runs on every path, including after a
                // failed connect.
                billing.Disconnect();


            }


        }

        /// <summary>
        /// Asks the XFInAppBilling plugin for both subscription products and writes each currency
        /// code and localized price into its label. This replaces the "Then .../MONTH" text set in
        /// OnCreate.
        /// </summary>
        private async void Magkano()
        {

           


            // These ids match the ones set by the panel handlers and the label text in
            // Subscribedba.
            List<string> products = new List<string> { "monthly_79", "yearly_759" };

            var billing = Plugin.XFInAppBilling.CrossXFInAppBilling.Current;

            

            try
            {
                //check if we're connected, or if we previously lost connection..
                var connected = await billing.ConnectAsync();
                if (!connected)
                {
                    new AlertDialog.Builder(this, Resource.Style.MyAlertDialog)
                                .SetPositiveButton("OK", (sender2, args) =>
                                {
                                })
                                .SetMessage("Couldn't connect to billing,")
                                .SetTitle("Error!")
                                .Show();
                    return;
                }


                // Only ids in the products list are requested, as subscriptions.
                var items = await billing.GetProductsAsync(products, Plugin.XFInAppBilling.ItemType.Subscription);

                foreach (var prod in items)
                {
                    // Any product other than the monthly id, the yearly one included, goes to the
                    // yearly label. For example, currency code "EUR" with localized price "7,99 €"
                    // shows "EUR 7,99 €".
                    if (prod.ProductId == "monthly_79")
                    {
                        
                        txmonthlyprice.Text = prod.CurrencyCode + " " + prod.LocalizedPrice;
                        
                    }
                    else
                    {
                        txyearlyprice.Text = prod.CurrencyCode + " " + prod.LocalizedPrice;
                    }
                }
               

            }
            // Failed Purchase
            catch (Plugin.XFInAppBilling.InAppBillingPurchaseException purchaseEx)
            {
                // Same error-to-message mapping as the other billing methods.
                Console.WriteLine("Issue: " + purchaseEx);
                string txt = string.Empty;
                switch (purchaseEx.PurchaseError)
                {
                    case Plugin.XFInAppBilling.PurchaseError.AppStoreUnavailable:
                        txt = "Currently the Google Play store seems to be unavailble. Try again later.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    case Plugin.XFInAppBilling.PurchaseError.BillingUnavailable:
                        txt = "Billing seems to be unavailable, please try again later.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    case Plugin.XFInAppBilling.PurchaseError.PaymentInvalid:
                        txt = "Payment seems to be invalid, please try again.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    case Plugin.XFInAppBilling.PurchaseError.PaymentNotAllowed:
                        txt = "Payment does not seem to be enabled/allowed, please try again.";
                        Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();

                        break;
                    default:

                        Toast.MakeText(this.ApplicationContext, purchaseEx.InnerException?.ToString() ?? purchaseEx.Message, ToastLength.Long).Show();
                        break;
                }

                if (string.IsNullOrWhiteSpace(txt))
                {
                    return;
                }


            }
            catch (Exception ex2)
            {
                // Any other failure, including a failed connect that throws, is shown as a toast.
                Console.WriteLine("Issue connecting: " + ex2);
                Toast.MakeText(this.ApplicationContext, ex2.InnerException?.ToString() ?? ex2.Message, ToastLength.Long).Show();

                return;

            }
            finally
            {
                // Disconnect, it is okay if we never connected
                billing.Disconnect();


            }


        }

        /// <summary>
        /// Opens the Play subscription management page through a view intent, so the user can
        /// cancel or change a plan outside the app.
        /// </summary>
        private void Btnmanage_Click(object sender, EventArgs e)
        {
            try
            {
                Android.Net.Uri uri = Android.Net.Uri.Parse("https://play.google.com/store/account/subscriptions");
                Intent intent = new Intent(Intent.ActionView, uri);
                this.StartActivity(intent);
            }
            catch (ActivityNotFoundException ex)
            {
                Console.WriteLine("Error in connecting: " + ex);
                Toast.MakeText(this, "Error in connecting", ToastLength.Short).Show();
            }


        }

        /// <summary>
        /// Highlights the yearly panel, shows its check mark, hides the monthly one and selects the
        /// yearly id for the next upgrade tap.
        /// </summary>
        private void Linearyearly_Click(object sender, EventArgs e)
        {
            linearyearly.SetBackgroundResource(Resource.Drawable.semirad);
            linearmonthly.SetBackgroundResource(Resource.Drawable.semirad2);
            checkyearly.Visibility = ViewStates.Visible;
            checkmonthly.Visibility = ViewStates.Gone;
            subscriptiones = "yearly_759";
            Toast.MakeText(this, "Selected: Annual Subscription", ToastLength.Short).Show();
        }

        /// <summary>
        /// Mirror of the yearly handler: swaps the backgrounds and check marks and selects the
        /// monthly id.
        /// </summary>
        private void Linearmonthly_Click(object sender, EventArgs e)
        {
            linearyearly.SetBackgroundResource(Resource.Drawable.semirad2);
            linearmonthly.SetBackgroundResource(Resource.Drawable.semirad);
            checkyearly.Visibility = ViewStates.Gone;
            checkmonthly.Visibility=ViewStates.Visible;
            subscriptiones = "monthly_79";
            Toast.MakeText(this, "Selected: Monthly Subscription", ToastLength.Short).Show();
        }

        /// <summary>
        /// Asks for confirmation before restoring. Only the Continue button calls Subscribedba;
        /// dismissing the dialog does nothing. This dialog uses the AndroidX builder, while the
        /// billing methods use the Android.App one.
        /// </summary>
        private void Btnrestore_Click(object sender, EventArgs e)
        {
            new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.MyAlertDialog)
                 .SetPositiveButton("Continue", (sender2, args) =>
                 {
                     // Subscribedba runs on its own and reports its outcome by dialog and toast.
                     Subscribedba();
                 })
                 .SetMessage("You need to be connected to the internet, and signed in your Google Play account to restore your subscription.")
                 .SetTitle("Restore Subscription")
                 .Show();


        }

        /// <summary>
        /// The on-screen back button reuses OnBackPressed, so both ways out share the same exit
        /// animation.
        /// </summary>
        private void Btnback_Click(object sender, EventArgs e)
        {
            OnBackPressed(); 
        }
        //transitions
        public override void OnBackPressed()
        {
            // Finish closes this screen without calling the base OnBackPressed.
            Finish();
            // Has to follow Finish directly so the fade animations apply to this exit.
            OverridePendingTransition(Resource.Animation.xfadeout, Resource.Animation.xfadein);
        }
    }
}
