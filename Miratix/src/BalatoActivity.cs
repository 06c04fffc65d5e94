/*
 * Shows the two cached prices and starts one purchase attempt per button tap through the shared
 * billing instance, reporting the result in a dialog or a toast. Pabile connects, buys and then
 * disconnects in its finally block, so each tap opens and closes its own billing connection. Its
 * true or false result goes nowhere, because the click handlers discard the task. Back navigation
 * closes the screen with a fade.
 */
using System;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Plugin.InAppBilling;

namespace Miratix
{
    /// <summary>
    /// Tip screen: buys the in-app product "coffee" or "pizza" through Google Play billing, with the
    /// prices the journal screen cached in the "settings" preferences.
    /// </summary>
    [Activity(Label = "BalatoActivity")]
    public class BalatoActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.balato);

            var btnback = FindViewById<ImageButton>(Resource.Id.btnback);
            var btncoffee = FindViewById<Button>(Resource.Id.btncoffee);
            var btnpizza = FindViewById<Button>(Resource.Id.btnpizza);
            var txcoffeeprice = FindViewById<TextView>(Resource.Id.txcoffeeprice);
            var txpizzaprice = FindViewById<TextView>(Resource.Id.txpizzaprice);

            var prefsettings = Application.Context.GetSharedPreferences("settings", FileCreationMode.Private);
            // The empty default leaves the price labels blank when nothing is stored under these
            // keys.
            txcoffeeprice.Text = prefsettings.GetString("coffeefee", string.Empty);
            txpizzaprice.Text = prefsettings.GetString("pizzafee", string.Empty);

            // The task is discarded, so the handler returns at once and the bool result is never
            // read.
            btncoffee.Click += (s, e) => { _ = Pabile("coffee"); };
            btnpizza.Click += (s, e) => { _ = Pabile("pizza"); };
            btnback.Click += (s, e) => OnBackPressed();
        }

        private async Task<bool> Pabile(string productid)
        {
            var billing = CrossInAppBilling.Current;
            try
            {
                // On a failed connect the dialog is shown and the method returns; the finally
                // block still calls DisconnectAsync.
                if (!await billing.ConnectAsync(true))
                {
                    Message("\nCouldn't connect to Google Play billing,\n");
                    return false;
                }

                var purchase = await billing.PurchaseAsync(productid, ItemType.InAppPurchase, new Verify());
                // A null purchase or any state other than Purchased counts as not bought.
                if (purchase == null || purchase.State != PurchaseState.Purchased)
                {
                    Message("\nNot purchased\n");
                    return false;
                }
                Toast.MakeText(this.ApplicationContext, "Thank you for your support!", ToastLength.Long).Show();
                return true;
            }
            catch (InAppBillingPurchaseException purchaseEx)
            {
                string txt;
                switch (purchaseEx.PurchaseError)
                {
                    case PurchaseError.AppStoreUnavailable:
                        txt = "Currently the Google Play store seems to be unavailable. Try again later.";
                        break;
                    case PurchaseError.BillingUnavailable:
                        txt = "Billing seems to be unavailable, please try again later.";
                        break;
                    case PurchaseError.PaymentInvalid:
                        txt = "Payment seems to be invalid, please try again.";
                        break;
                    case PurchaseError.PaymentNotAllowed:
                        txt = "Payment does not seem to be enabled/allowed, please try again.";
                        break;
                    default:
                        // Errors not matched above show the inner exception's full text when there
                        // is one, otherwise the exception's message.
                        txt = purchaseEx.InnerException?.ToString() ?? purchaseEx.Message;
                        break;
                }
                Toast.MakeText(this.ApplicationContext, txt, ToastLength.Long).Show();
                return false;
            }
            catch (Exception ex)
            {
                Toast.MakeText(this.ApplicationContext, ex.InnerException?.ToString() ?? ex.Message, ToastLength.Long).Show();
                return false;
            }
            finally
            {
                // This runs after every path, including the early returns and both catch blocks,
                // so every ConnectAsync is paired with a disconnect.
                await billing.DisconnectAsync();
            }
        }

        private void Message(string message)
        {
            // The OK handler is empty and only closes the dialog, and the title is always
            // "Error!".
            new AlertDialog.Builder(this, Resource.Style.MyAlertDialog)
                .SetPositiveButton("OK", (s, e) => { })
                .SetMessage(message)
                .SetTitle("Error!")
                .Show();
        }

        public override void OnBackPressed()
        {
            Finish();
            // This comes after Finish and swaps the default exit animation for a fade.
            OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
        }
    }
}
