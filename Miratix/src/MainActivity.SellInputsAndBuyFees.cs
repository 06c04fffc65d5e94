/*
 * Recomputes the stock calculator's buy and sell rows and the portfolio totals whenever a price,
 * share count or manual fee field changes, and shows two dialogs: one that re-runs a sell row's
 * figures and one that edits a saved note. Each handler first recalculates its own numbered row
 * through a shared helper such as Selltextchanged, Sellsharestextchanged, SellManualFeetextchanged
 * or BuyManualFeetextchanged. It then calls some of the total helpers (GetTotalAverage,
 * GetTotalSharesBoughtPriceZero, GetTotalSellAmount, GetTotalSellAverage, GetGain), with GetGain
 * last when it is called. Every handler passes the same shared total fields, so the totals always
 * reflect the latest row values. Editing a sell row's price or share count clears that row's
 * manual fee, which changes that field's text and so also runs any handler attached to it.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using System;

namespace Miratix
{

    public partial class MainActivity : AppCompatActivity, Android.Views.View.IOnTouchListener
    {
        /// <summary>
        /// Recalculates sell row 7 when its manual fee changes: with a usable fee the row is
        /// recomputed from that fee, otherwise the row keeps its automatic figures and only the
        /// totals are refreshed.
        /// </summary>
        private void Sellmanualfee7_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                // Empty text and a lone "." are sent to the else branch because neither is a
                // number yet, for example while the user is typing ".5"; "0" and "12.5" pass this
                // check.
                if (sellmanualfee7.Text != "" && sellmanualfee7.Text != ".")
                {
                    // The row's helper gets the fee, share, price and output fields of row 7 plus
                    // the shared totalaverageprice, so the row's gain can be measured against the
                    // overall average buy price.
                    SellManualFeetextchanged(sellmanualfee7, sellshares7, sellprice7, sellaveprice7, sellnetamount7, tvsellcomm7, tvsellvat7, tvsellpse7, tvsellsccp7, tvsalestax7, tvselltotfees7, sellgain7, sellgainperc7, totalaverageprice,
                        sellbuyave7, gainlosssulat7);

                    // The totals are refreshed in this order: shares, then sell amount, then sell
                    // average, which is passed the shares and sell amount fields that the two
                    // calls before it have just refreshed.
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);

                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);

                    // GetGain runs last so it compares totalamount with the sell total that has
                    // just been recomputed.
                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    // With no usable manual fee, sellhprice7 is set back to the plain sell price
                    // before the totals are rebuilt.
                    sellhprice7.Text = sellprice7.Text;
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                // A FormatException from any helper called above is caught here: it is written to
                // the console and its message is shown in a toast, so a bad entry does not end the
                // activity.
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Recomputes sell row 1 when its price changes; rows 2 to 7 below follow the same steps
        /// with their own numbered fields.
        /// </summary>
        private void Sellprice1_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // A manual fee entered earlier belongs to the old price, so it is cleared and the user
            // is told; the row then falls back to the fees computed by Selltextchanged.
            if (sellmanualfee1.Text != "")
            {
                sellmanualfee1.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            // Selltextchanged fills the row's commission, VAT, exchange, clearing, sales-tax,
            // gross, total-fee, gain and gain-percent views from the shares and price fields, with
            // totalaverageprice as the shared average buy price.
            Selltextchanged(sellshares1, sellprice1, sellaveprice1, sellnetamount1, tvsellcomm1, tvsellvat1, tvsellpse1, tvsellsccp1, tvsalestax1, tvsellgross1, tvselltotfees1, sellgain1, sellgainperc1, totalaverageprice,
                 sellbuyave1, gainlosssulat1);

            // Only the share totals are refreshed here, not the sell amount, sell average or gain
            // totals that the manual fee handler also recomputes.
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Price handler for sell row 2: clears a manual fee, recomputes the row, then refreshes
        /// the share totals.
        /// </summary>
        private void Sellprice2_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // Clearing the manual fee text itself raises a change on that field, so any handler
            // attached to it also runs.
            if (sellmanualfee2.Text != "")
            {
                sellmanualfee2.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Selltextchanged(sellshares2, sellprice2, sellaveprice2, sellnetamount2, tvsellcomm2, tvsellvat2, tvsellpse2, tvsellsccp2, tvsalestax2, tvsellgross2, tvselltotfees2, sellgain2, sellgainperc2, totalaverageprice,
                 sellbuyave2, gainlosssulat2);

            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Price handler for sell row 3, with the same steps as row 1.
        /// </summary>
        private void Sellprice3_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (sellmanualfee3.Text != "")
            {
                sellmanualfee3.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Selltextchanged(sellshares3, sellprice3, sellaveprice3, sellnetamount3, tvsellcomm3, tvsellvat3, tvsellpse3, tvsellsccp3, tvsalestax3, tvsellgross3, tvselltotfees3, sellgain3, sellgainperc3, totalaverageprice,
                 sellbuyave3, gainlosssulat3);

            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Price handler for sell row 4, with the same steps as row 1.
        /// </summary>
        private void Sellprice4_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (sellmanualfee4.Text != "")
            {
                sellmanualfee4.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Selltextchanged(sellshares4, sellprice4, sellaveprice4, sellnetamount4, tvsellcomm4, tvsellvat4, tvsellpse4, tvsellsccp4, tvsalestax4, tvsellgross4, tvselltotfees4, sellgain4, sellgainperc4, totalaverageprice,
                 sellbuyave4, gainlosssulat4);

            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Price handler for sell row 5, with the same steps as row 1.
        /// </summary>
        private void Sellprice5_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (sellmanualfee5.Text != "")
            {
                sellmanualfee5.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Selltextchanged(sellshares5, sellprice5, sellaveprice5, sellnetamount5, tvsellcomm5, tvsellvat5, tvsellpse5, tvsellsccp5, tvsalestax5, tvsellgross5, tvselltotfees5, sellgain5, sellgainperc5, totalaverageprice,
                 sellbuyave5, gainlosssulat5);

            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Price handler for sell row 6, with the same steps as row 1.
        /// </summary>
        private void Sellprice6_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (sellmanualfee6.Text != "")
            {
                sellmanualfee6.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Selltextchanged(sellshares6, sellprice6, sellaveprice6, sellnetamount6, tvsellcomm6, tvsellvat6, tvsellpse6, tvsellsccp6, tvsalestax6, tvsellgross6, tvselltotfees6, sellgain6, sellgainperc6, totalaverageprice,
                 sellbuyave6, gainlosssulat6);

            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Price handler for sell row 7, with the same steps as row 1.
        /// </summary>
        private void Sellprice7_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // If Sellmanualfee7_TextChanged is attached to sellmanualfee7, clearing it here runs
            // that handler's empty-text branch, which copies this price into sellhprice7 and
            // refreshes the sell and gain totals.
            if (sellmanualfee7.Text != "")
            {
                sellmanualfee7.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Selltextchanged(sellshares7, sellprice7, sellaveprice7, sellnetamount7, tvsellcomm7, tvsellvat7, tvsellpse7, tvsellsccp7, tvsalestax7, tvsellgross7, tvselltotfees7, sellgain7, sellgainperc7, totalaverageprice,
                 sellbuyave7, gainlosssulat7);

            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Recomputes sell row 1 when its share count changes; rows 2 to 7 below follow the same
        /// steps.
        /// </summary>
        private void Sellshares1_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // As with a price change, a manual fee no longer matches the new share count and is
            // removed.
            if (sellmanualfee1.Text != "")
            {
                sellmanualfee1.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            // Sellsharestextchanged is given the shares on hand, this row's share field and its
            // paste button before the row's amounts are recomputed.
            Sellsharestextchanged(totalsharesonhand, sellshares1, btnsellpaste1);

            // The row's fees and gain are recomputed after the share check, with the same
            // arguments as the price handler.
            Selltextchanged(sellshares1, sellprice1, sellaveprice1, sellnetamount1, tvsellcomm1, tvsellvat1, tvsellpse1, tvsellsccp1, tvsalestax1, tvsellgross1, tvselltotfees1, sellgain1, sellgainperc1, totalaverageprice,
                 sellbuyave1, gainlosssulat1);

            // The share totals are refreshed only when the row has a price; the test compares
            // text, so "" and "0" skip the refresh while "0.0" or "0.00" still trigger it.
            if (sellprice1.Text != "" && sellprice1.Text != "0")
            {

                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Share-count handler for sell row 2: clears the manual fee, runs the share check and row
        /// recomputation, then refreshes totals if a price is set.
        /// </summary>
        private void Sellshares2_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (sellmanualfee2.Text != "")
            {
                sellmanualfee2.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Sellsharestextchanged(totalsharesonhand, sellshares2, btnsellpaste2);

            Selltextchanged(sellshares2, sellprice2, sellaveprice2, sellnetamount2, tvsellcomm2, tvsellvat2, tvsellpse2, tvsellsccp2, tvsalestax2, tvsellgross2, tvselltotfees2, sellgain2, sellgainperc2, totalaverageprice,
                 sellbuyave2, gainlosssulat2);

            if (sellprice2.Text != "" && sellprice2.Text != "0")
            {

                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Share-count handler for sell row 3, with the same steps as row 1.
        /// </summary>
        private void Sellshares3_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (sellmanualfee3.Text != "")
            {
                sellmanualfee3.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Sellsharestextchanged(totalsharesonhand, sellshares3, btnsellpaste3);

            Selltextchanged(sellshares3, sellprice3, sellaveprice3, sellnetamount3, tvsellcomm3, tvsellvat3, tvsellpse3, tvsellsccp3, tvsalestax3, tvsellgross3, tvselltotfees3, sellgain3, sellgainperc3, totalaverageprice,
                 sellbuyave3, gainlosssulat3);

            if (sellprice3.Text != "" && sellprice3.Text != "0")
            {

                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Share-count handler for sell row 4, with the same steps as row 1.
        /// </summary>
        private void Sellshares4_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (sellmanualfee4.Text != "")
            {
                sellmanualfee4.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Sellsharestextchanged(totalsharesonhand, sellshares4, btnsellpaste4);

            Selltextchanged(sellshares4, sellprice4, sellaveprice4, sellnetamount4, tvsellcomm4, tvsellvat4, tvsellpse4, tvsellsccp4, tvsalestax4, tvsellgross4, tvselltotfees4, sellgain4, sellgainperc4, totalaverageprice,
                 sellbuyave4, gainlosssulat4);

            if (sellprice4.Text != "" && sellprice4.Text != "0")
            {

                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Share-count handler for sell row 5, with the same steps as row 1.
        /// </summary>
        private void Sellshares5_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (sellmanualfee5.Text != "")
            {
                sellmanualfee5.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Sellsharestextchanged(totalsharesonhand, sellshares5, btnsellpaste5);

            Selltextchanged(sellshares5, sellprice5, sellaveprice5, sellnetamount5, tvsellcomm5, tvsellvat5, tvsellpse5, tvsellsccp5, tvsalestax5, tvsellgross5, tvselltotfees5, sellgain5, sellgainperc5, totalaverageprice,
                 sellbuyave5, gainlosssulat5);

            if (sellprice5.Text != "" && sellprice5.Text != "0")
            {

                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Share-count handler for sell row 6, with the same steps as row 1.
        /// </summary>
        private void Sellshares6_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (sellmanualfee6.Text != "")
            {
                sellmanualfee6.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Sellsharestextchanged(totalsharesonhand, sellshares6, btnsellpaste6);

            Selltextchanged(sellshares6, sellprice6, sellaveprice6, sellnetamount6, tvsellcomm6, tvsellvat6, tvsellpse6, tvsellsccp6, tvsalestax6, tvsellgross6, tvselltotfees6, sellgain6, sellgainperc6, totalaverageprice,
                 sellbuyave6, gainlosssulat6);

            if (sellprice6.Text != "" && sellprice6.Text != "0")
            {

                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Share-count handler for sell row 7, with the same steps as row 1.
        /// </summary>
        private void Sellshares7_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            if (sellmanualfee7.Text != "")
            {
                sellmanualfee7.Text = "";
                Android.Widget.Toast.MakeText(this, "Fee (Manual) removed", Android.Widget.ToastLength.Short).Show();
            }

            Sellsharestextchanged(totalsharesonhand, sellshares7, btnsellpaste7);

            Selltextchanged(sellshares7, sellprice7, sellaveprice7, sellnetamount7, tvsellcomm7, tvsellvat7, tvsellpse7, tvsellsccp7, tvsalestax7, tvsellgross7, tvselltotfees7, sellgain7, sellgainperc7, totalaverageprice,
                 sellbuyave7, gainlosssulat7);

            // For example a price of "25" lets the totals refresh, while an empty price field
            // leaves them as they were.
            if (sellprice7.Text != "" && sellprice7.Text != "0")
            {

                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Asks for confirmation, then re-runs one sell row's calculations by resetting its input
        /// fields to their own values, so the row's text-change handlers recompute it.
        /// </summary>
        private void Btnrefreshsell_Click(EditText sellprice, EditText sellshares, TextView sellbuyave, TextView manualfee)
        {
            var alert = new AlertDialog.Builder(this, Resource.Style.MyAlertDialogTheme);

            alert.SetMessage("Reset Gain/Loss results based on the current Average Buy Price");
            // On Continue the row's fields are cleared and refilled in a fixed order; each
            // assignment raises that field's text-change handler.
            alert.SetPositiveButton("Continue", (e, h) =>
            {
                // The manual fee is saved first because the price and share handlers clear it
                // whenever they run, so it would otherwise be lost.
                string manfee = manualfee.Text;

                // sellbuyave is emptied before the price and shares are re-entered, so the
                // handlers that receive it and totalaverageprice fill it again from the current
                // average.
                sellbuyave.Text = "";
                manualfee.Text = "";

                // Setting the price to "" and then back to its saved value makes two real changes,
                // so the price handler runs even though the final text is unchanged.
                string sprice = sellprice.Text;
                sellprice.Text = "";
                sellprice.Text = sprice;

                // The share count is re-entered after the price, so the row is recomputed again
                // with both the price and the shares in place.
                string sshares = sellshares.Text;
                sellshares.Text = "";
                sellshares.Text = sshares;
                // The manual fee is restored last, after the price and share handlers have
                // finished clearing it, so its own handler can apply it to the refreshed row.
                manualfee.Text = manfee;

            });

            // Cancel only closes the dialog and leaves the row as it is.
            alert.SetNegativeButton("Cancel", (e, h) =>
            {
                return;
            });

            // The dialog is shown through RunOnUiThread so it appears on the UI thread; it can
            // also be dismissed by tapping outside it or pressing back.
            RunOnUiThread(() =>
            {
                alert.SetCancelable(true);
                alert.Show();
            });

        }

        /// <summary>
        /// Shows a dialog with a text box holding the note saved under the preference key istring
        /// and saves the edited text under the same key.
        /// </summary>
        private void Btnbuynotes_Click(string istring)
        {
            LayoutInflater inflater = LayoutInflater.From(this);
            // The layout is inflated with no parent because the dialog, through SetView, becomes
            // its container.
            View view = inflater.Inflate(Resource.Layout.alertedittextlayout, null);

            AlertDialog.Builder alertbuilder = new AlertDialog.Builder(this, Resource.Style.MyAlertDialogTheme);

            alertbuilder.SetView(view);
            EditText nowts = view.FindViewById<EditText>(Resource.Id.edittext_wts);

            // A key with no saved note shows an empty box rather than failing.
            nowts.Text = preflaman.GetString(istring, string.Empty);

            // The dialog cannot be cancelled from outside, so it closes only through Save or
            // Cancel, and both hide the keyboard.
            alertbuilder.SetCancelable(false).SetPositiveButton("Save", (e, h) =>
            {
                ISharedPreferencesEditor editor = preflaman.Edit();
                // Leading and trailing spaces are trimmed before saving, so a note of only spaces
                // is stored as an empty string.
                editor.PutString(istring, nowts.Text.Trim());
                // Apply writes the change to memory at once and to disk in the background, so the
                // note can be read back on the next open.
                editor.Apply();
                Android.Widget.Toast.MakeText(this, "Saved", Android.Widget.ToastLength.Short).Show();

                Hidekeyboard(nowts);

            })
                .SetNegativeButton("                    Cancel", (e, h) =>
                {
                    // Cancel saves nothing; the builder is disposed and the keyboard hidden.
                    alertbuilder.Dispose();

                    Hidekeyboard(nowts);

                });

            // The dialog is created and shown before Showkeyboard is called, so the keyboard is
            // raised for a text box that is already on screen.
            AlertDialog dialog = alertbuilder.Create();
            dialog.Show();

            Showkeyboard(nowts);

        }

        /// <summary>
        /// Recalculates buy row 1 when its manual fee changes and then refreshes the buy average,
        /// share and gain totals; rows 2 to 10 below follow the same steps.
        /// </summary>
        private void Buymanualfee1_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                // Empty text and a lone "." go to the else branch because neither can be read as a
                // fee; text like "15" or "0.5" is applied.
                if (buymanualfee1.Text != "" && buymanualfee1.Text != ".")
                {
                    // BuyManualFeetextchanged recomputes the row's net amount, average price and
                    // fee views using the typed fee with the row's shares and price.
                    BuyManualFeetextchanged(buymanualfee1, buyshares1, buyprice1, buyaveprice1, buynetamount1, tvbuycomm1, tvbuyvat1, tvbuypse1, tvbuysccp1, tvbuytotfees1);
                    // The buy average is rebuilt first, then the share totals, and GetGain runs
                    // last so it uses the refreshed totalamount.
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    // Without a usable fee, buyhprice1 is reset to the plain buy price before the
                    // totals are rebuilt.
                    buyhprice1.Text = buyprice1.Text;
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                // A FormatException from any of the calls above is logged and shown as a toast,
                // and the handler returns without updating anything further.
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }

        }

        /// <summary>
        /// Manual fee handler for buy row 2, with the same checks and total refresh order as row 1.
        /// </summary>
        private void Buymanualfee2_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (buymanualfee2.Text != "" && buymanualfee2.Text != ".")
                {
                    BuyManualFeetextchanged(buymanualfee2, buyshares2, buyprice2, buyaveprice2, buynetamount2, tvbuycomm2, tvbuyvat2, tvbuypse2, tvbuysccp2, tvbuytotfees2);
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    buyhprice2.Text = buyprice2.Text;
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Manual fee handler for buy row 3, with the same steps as row 1.
        /// </summary>
        private void Buymanualfee3_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (buymanualfee3.Text != "" && buymanualfee3.Text != ".")
                {
                    BuyManualFeetextchanged(buymanualfee3, buyshares3, buyprice3, buyaveprice3, buynetamount3, tvbuycomm3, tvbuyvat3, tvbuypse3, tvbuysccp3, tvbuytotfees3);
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    buyhprice3.Text = buyprice3.Text;
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Manual fee handler for buy row 4, with the same steps as row 1.
        /// </summary>
        private void Buymanualfee4_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (buymanualfee4.Text != "" && buymanualfee4.Text != ".")
                {
                    BuyManualFeetextchanged(buymanualfee4, buyshares4, buyprice4, buyaveprice4, buynetamount4, tvbuycomm4, tvbuyvat4, tvbuypse4, tvbuysccp4, tvbuytotfees4);
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    buyhprice4.Text = buyprice4.Text;
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Manual fee handler for buy row 5, with the same steps as row 1.
        /// </summary>
        private void Buymanualfee5_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (buymanualfee5.Text != "" && buymanualfee5.Text != ".")
                {
                    BuyManualFeetextchanged(buymanualfee5, buyshares5, buyprice5, buyaveprice5, buynetamount5, tvbuycomm5, tvbuyvat5, tvbuypse5, tvbuysccp5, tvbuytotfees5);
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    buyhprice5.Text = buyprice5.Text;
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Manual fee handler for buy row 6, with the same steps as row 1.
        /// </summary>
        private void Buymanualfee6_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (buymanualfee6.Text != "" && buymanualfee6.Text != ".")
                {
                    BuyManualFeetextchanged(buymanualfee6, buyshares6, buyprice6, buyaveprice6, buynetamount6, tvbuycomm6, tvbuyvat6, tvbuypse6, tvbuysccp6, tvbuytotfees6);
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    buyhprice6.Text = buyprice6.Text;
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Manual fee handler for buy row 7, with the same steps as row 1.
        /// </summary>
        private void Buymanualfee7_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (buymanualfee7.Text != "" && buymanualfee7.Text != ".")
                {
                    BuyManualFeetextchanged(buymanualfee7, buyshares7, buyprice7, buyaveprice7, buynetamount7, tvbuycomm7, tvbuyvat7, tvbuypse7, tvbuysccp7, tvbuytotfees7);
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    buyhprice7.Text = buyprice7.Text;
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Manual fee handler for buy row 8, with the same steps as row 1.
        /// </summary>
        private void Buymanualfee8_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (buymanualfee8.Text != "" && buymanualfee8.Text != ".")
                {
                    BuyManualFeetextchanged(buymanualfee8, buyshares8, buyprice8, buyaveprice8, buynetamount8, tvbuycomm8, tvbuyvat8, tvbuypse8, tvbuysccp8, tvbuytotfees8);
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    buyhprice8.Text = buyprice8.Text;
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Manual fee handler for buy row 9, with the same steps as row 1.
        /// </summary>
        private void Buymanualfee9_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (buymanualfee9.Text != "" && buymanualfee9.Text != ".")
                {
                    BuyManualFeetextchanged(buymanualfee9, buyshares9, buyprice9, buyaveprice9, buynetamount9, tvbuycomm9, tvbuyvat9, tvbuypse9, tvbuysccp9, tvbuytotfees9);
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    buyhprice9.Text = buyprice9.Text;
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Manual fee handler for buy row 10, the last buy row, with the same steps as row 1.
        /// </summary>
        private void Buymanualfee10_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (buymanualfee10.Text != "" && buymanualfee10.Text != ".")
                {
                    BuyManualFeetextchanged(buymanualfee10, buyshares10, buyprice10, buyaveprice10, buynetamount10, tvbuycomm10, tvbuyvat10, tvbuypse10, tvbuysccp10, tvbuytotfees10);
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    // Clearing the fee, for example by deleting "20" back to "", lands here: the
                    // held price is reset from buyprice10 and the totals are rebuilt without a
                    // manual fee.
                    buyhprice10.Text = buyprice10.Text;
                    GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);

                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Android.Widget.Toast.MakeText(this, ex.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

    }
}
