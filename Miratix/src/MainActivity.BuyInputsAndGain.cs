/*
 * Handles the buy-entry side of the activity: ten buy rows whose price and share fields recompute
 * the row through Buytextchanged and refresh the running totals through
 * GetTotalSharesBoughtPriceZero, with any manual fee for that row cleared first. Focus handlers on
 * the share fields switch between a grouped display such as "1,500" while unfocused and plain
 * digits while editing. Fee-panel toggles, the drawer button, a date picker and a double-tap
 * back-to-exit rule share the activity's views. GetPositionSize, GetGain and
 * Targetpricetextchanged read numbers from TextViews, compute position value, gain and target
 * profit, and write formatted results into shared views and into the fields volumed and riskd1.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Database;
using Android.Database.Sqlite;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Core.View;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using Android.Text;
using Android.Graphics;
using System.Runtime;
using System.Dynamic;
using Android.Runtime;

namespace Miratix
{
    public partial class MainActivity : AppCompatActivity, View.IOnTouchListener
    {

        /// <summary>
        /// Row 1 price edit: the row's manual fee no longer matches, so it is emptied with a toast,
        /// then the row is recomputed, then totals. Unlike the share handler, totals are refreshed
        /// whatever the price text is, so clearing the price also updates the totals.
        /// </summary>
        private void Buyprice1_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            // The toast only appears when there was a manual fee to drop, so repeated edits on a
            // row without one stay silent.
            if (buymanualfee1.Text != "")
            {
                buymanualfee1.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            // Runs after the manual fee is emptied, so Buytextchanged sees an empty buymanualfee1
            // for this row.
            Buytextchanged(buyshares1, buyprice1, buyaveprice1, buynetamount1, tvbuycomm1, tvbuyvat1, tvbuypse1, tvbuysccp1, tvbuygross1, tvbuytotfees1, breakeven, txbuy1);
            // Called after the row is recomputed so the totals are built from this row's fresh
            // values.
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Same steps as the row 1 price handler, bound to row 2's controls.
        /// </summary>
        private void Buyprice2_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee2.Text != "")
            {
                buymanualfee2.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares2, buyprice2, buyaveprice2, buynetamount2, tvbuycomm2, tvbuyvat2, tvbuypse2, tvbuysccp2, tvbuygross2, tvbuytotfees2, breakeven, txbuy2);
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Same steps as the row 1 price handler, bound to row 3's controls.
        /// </summary>
        private void Buyprice3_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee3.Text != "")
            {
                buymanualfee3.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares3, buyprice3, buyaveprice3, buynetamount3, tvbuycomm3, tvbuyvat3, tvbuypse3, tvbuysccp3, tvbuygross3, tvbuytotfees3, breakeven, txbuy3);
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Same steps as the row 1 price handler, bound to row 4's controls.
        /// </summary>
        private void Buyprice4_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee4.Text != "")
            {
                buymanualfee4.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares4, buyprice4, buyaveprice4, buynetamount4, tvbuycomm4, tvbuyvat4, tvbuypse4, tvbuysccp4, tvbuygross4, tvbuytotfees4, breakeven, txbuy4);
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Same steps as the row 1 price handler, bound to row 5's controls.
        /// </summary>
        private void Buyprice5_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee5.Text != "")
            {
                buymanualfee5.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares5, buyprice5, buyaveprice5, buynetamount5, tvbuycomm5, tvbuyvat5, tvbuypse5, tvbuysccp5, tvbuygross5, tvbuytotfees5, breakeven, txbuy5);
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Same steps as the row 1 price handler, bound to row 6's controls.
        /// </summary>
        private void Buyprice6_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee6.Text != "")
            {
                buymanualfee6.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares6, buyprice6, buyaveprice6, buynetamount6, tvbuycomm6, tvbuyvat6, tvbuypse6, tvbuysccp6, tvbuygross6, tvbuytotfees6, breakeven, txbuy6);
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Same steps as the row 1 price handler, bound to row 7's controls.
        /// </summary>
        private void Buyprice7_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee7.Text != "")
            {
                buymanualfee7.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares7, buyprice7, buyaveprice7, buynetamount7, tvbuycomm7, tvbuyvat7, tvbuypse7, tvbuysccp7, tvbuygross7, tvbuytotfees7, breakeven, txbuy7);
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Same steps as the row 1 price handler, bound to row 8's controls.
        /// </summary>
        private void Buyprice8_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee8.Text != "")
            {
                buymanualfee8.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares8, buyprice8, buyaveprice8, buynetamount8, tvbuycomm8, tvbuyvat8, tvbuypse8, tvbuysccp8, tvbuygross8, tvbuytotfees8, breakeven, txbuy8);
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Same steps as the row 1 price handler, bound to row 9's controls.
        /// </summary>
        private void Buyprice9_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee9.Text != "")
            {
                buymanualfee9.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares9, buyprice9, buyaveprice9, buynetamount9, tvbuycomm9, tvbuyvat9, tvbuypse9, tvbuysccp9, tvbuygross9, tvbuytotfees9, breakeven, txbuy9);
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Same steps as the row 1 price handler, bound to row 10's controls; every row passes the
        /// same shared breakeven view.
        /// </summary>
        private void Buyprice10_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee10.Text != "")
            {
                buymanualfee10.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares10, buyprice10, buyaveprice10, buynetamount10, tvbuycomm10, tvbuyvat10, tvbuypse10, tvbuysccp10, tvbuygross10, tvbuytotfees10, breakeven, txbuy10);
            GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
        }

        /// <summary>
        /// Row 1 share-count edit: clears the manual fee and recomputes the row like the price
        /// handler, but refreshes totals only when the row has a price.
        /// </summary>
        private void Buyshares1_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee1.Text != "")
            {
                buymanualfee1.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares1, buyprice1, buyaveprice1, buynetamount1, tvbuycomm1, tvbuyvat1, tvbuypse1, tvbuysccp1, tvbuygross1, tvbuytotfees1, breakeven, txbuy1);

            // Only the exact strings "" and "0" count as no price; "0.0" or "00" still pass and
            // trigger the totals refresh.
            if (buyprice1.Text != "" && buyprice1.Text != "0")
            {
                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Same as the row 1 share handler, for row 2.
        /// </summary>
        private void Buyshares2_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee2.Text != "")
            {
                buymanualfee2.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares2, buyprice2, buyaveprice2, buynetamount2, tvbuycomm2, tvbuyvat2, tvbuypse2, tvbuysccp2, tvbuygross2, tvbuytotfees2, breakeven, txbuy2);

            if (buyprice2.Text != "" && buyprice2.Text != "0")
            {
                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Same as the row 1 share handler, for row 3.
        /// </summary>
        private void Buyshares3_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee3.Text != "")
            {
                buymanualfee3.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares3, buyprice3, buyaveprice3, buynetamount3, tvbuycomm3, tvbuyvat3, tvbuypse3, tvbuysccp3, tvbuygross3, tvbuytotfees3, breakeven, txbuy3);

            if (buyprice3.Text != "" && buyprice3.Text != "0")
            {
                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Same as the row 1 share handler, for row 4.
        /// </summary>
        private void Buyshares4_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee4.Text != "")
            {
                buymanualfee4.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares4, buyprice4, buyaveprice4, buynetamount4, tvbuycomm4, tvbuyvat4, tvbuypse4, tvbuysccp4, tvbuygross4, tvbuytotfees4, breakeven, txbuy4);

            if (buyprice4.Text != "" && buyprice4.Text != "0")
            {
                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Same as the row 1 share handler, for row 5.
        /// </summary>
        private void Buyshares5_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee5.Text != "")
            {
                buymanualfee5.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares5, buyprice5, buyaveprice5, buynetamount5, tvbuycomm5, tvbuyvat5, tvbuypse5, tvbuysccp5, tvbuygross5, tvbuytotfees5, breakeven, txbuy5);

            if (buyprice5.Text != "" && buyprice5.Text != "0")
            {
                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Same as the row 1 share handler, for row 6.
        /// </summary>
        private void Buyshares6_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee6.Text != "")
            {
                buymanualfee6.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares6, buyprice6, buyaveprice6, buynetamount6, tvbuycomm6, tvbuyvat6, tvbuypse6, tvbuysccp6, tvbuygross6, tvbuytotfees6, breakeven, txbuy6);

            if (buyprice6.Text != "" && buyprice6.Text != "0")
            {
                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Same as the row 1 share handler, for row 7.
        /// </summary>
        private void Buyshares7_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee7.Text != "")
            {
                buymanualfee7.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares7, buyprice7, buyaveprice7, buynetamount7, tvbuycomm7, tvbuyvat7, tvbuypse7, tvbuysccp7, tvbuygross7, tvbuytotfees7, breakeven, txbuy7);

            if (buyprice7.Text != "" && buyprice7.Text != "0")
            {
                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Same as the row 1 share handler, for row 8.
        /// </summary>
        private void Buyshares8_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee8.Text != "")
            {
                buymanualfee8.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares8, buyprice8, buyaveprice8, buynetamount8, tvbuycomm8, tvbuyvat8, tvbuypse8, tvbuysccp8, tvbuygross8, tvbuytotfees8, breakeven, txbuy8);

            if (buyprice8.Text != "" && buyprice8.Text != "0")
            {
                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Same as the row 1 share handler, for row 9.
        /// </summary>
        private void Buyshares9_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee9.Text != "")
            {
                buymanualfee9.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares9, buyprice9, buyaveprice9, buynetamount9, tvbuycomm9, tvbuyvat9, tvbuypse9, tvbuysccp9, tvbuygross9, tvbuytotfees9, breakeven, txbuy9);

            if (buyprice9.Text != "" && buyprice9.Text != "0")
            {
                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Same as the row 1 share handler, for row 10; totals are skipped while buyprice10 is ""
        /// or "0".
        /// </summary>
        private void Buyshares10_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {

            if (buymanualfee10.Text != "")
            {
                buymanualfee10.Text = "";
                Toast.MakeText(this, "Fee (Manual) removed", ToastLength.Short).Show();
            }

            Buytextchanged(buyshares10, buyprice10, buyaveprice10, buynetamount10, tvbuycomm10, tvbuyvat10, tvbuypse10, tvbuysccp10, tvbuygross10, tvbuytotfees10, breakeven, txbuy10);

            if (buyprice10.Text != "" && buyprice10.Text != "0")
            {
                GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
            }

        }

        /// <summary>
        /// Toggles row 1's share text between a grouped form on blur and a plain number on focus,
        /// so the user edits digits without separators.
        /// </summary>
        private void Buyshares1_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

            var gotFocus = e.HasFocus;
            string buyshareString = buyshares1.Text;

            if (!gotFocus)
            {
                // ".", "", "0" and "00" are left alone so a lone dot, blank or zero entry is not turned into "0"
                // or parsed.
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);

                    // Values up to 999 keep whatever the user typed; only larger ones are
                    // rewritten.
                    if (buyshares > 999)
                    {
                        // The "0,0" pattern groups thousands and shows no decimals, so 1234.6
                        // becomes "1,235".
                        buyshares1.Text = buyshares.ToString("0,0");
                    }

                }

            }
            else
            {
                // On focus the same four strings are skipped, so an empty or zero field is not
                // rewritten while the user starts typing.
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);
                    // Reparsing and writing back strips the separators added on blur: "1,500"
                    // becomes "1500".
                    buyshares1.Text = buyshares.ToString();
                }

            }

        }

        /// <summary>
        /// Same grouping and ungrouping as row 1's focus handler, for row 2.
        /// </summary>
        private void Buyshares2_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

            var gotFocus = e.HasFocus;
            string buyshareString = buyshares2.Text;

            if (!gotFocus)
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);

                    if (buyshares > 999)
                    {
                        buyshares2.Text = buyshares.ToString("0,0");
                    }
                }

            }
            else
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);
                    buyshares2.Text = buyshares.ToString();
                }

            }

        }

        /// <summary>
        /// Same grouping and ungrouping as row 1's focus handler, for row 3.
        /// </summary>
        private void Buyshares3_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

            var gotFocus = e.HasFocus;
            string buyshareString = buyshares3.Text;

            if (!gotFocus)
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);

                    if (buyshares > 999)
                    {
                        buyshares3.Text = buyshares.ToString("0,0");
                    }
                }

            }
            else
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);
                    buyshares3.Text = buyshares.ToString();
                }

            }

        }

        /// <summary>
        /// Same grouping and ungrouping as row 1's focus handler, for row 4.
        /// </summary>
        private void Buyshares4_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

            var gotFocus = e.HasFocus;
            string buyshareString = buyshares4.Text;

            if (!gotFocus)
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);

                    if (buyshares > 999)
                    {
                        buyshares4.Text = buyshares.ToString("0,0");
                    }
                }

            }
            else
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);
                    buyshares4.Text = buyshares.ToString();
                }

            }

        }

        /// <summary>
        /// Same grouping and ungrouping as row 1's focus handler, for row 5.
        /// </summary>
        private void Buyshares5_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

            var gotFocus = e.HasFocus;
            string buyshareString = buyshares5.Text;

            if (!gotFocus)
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);

                    if (buyshares > 999)
                    {
                        buyshares5.Text = buyshares.ToString("0,0");
                    }
                }

            }
            else
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);
                    buyshares5.Text = buyshares.ToString();
                }

            }

        }

        /// <summary>
        /// Same grouping and ungrouping as row 1's focus handler, for row 6.
        /// </summary>
        private void Buyshares6_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

            var gotFocus = e.HasFocus;
            string buyshareString = buyshares6.Text;

            if (!gotFocus)
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);

                    if (buyshares > 999)
                    {
                        buyshares6.Text = buyshares.ToString("0,0");
                    }
                }

            }
            else
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);
                    buyshares6.Text = buyshares.ToString();
                }

            }

        }

        /// <summary>
        /// Same grouping and ungrouping as row 1's focus handler, for row 7.
        /// </summary>
        private void Buyshares7_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

            var gotFocus = e.HasFocus;
            string buyshareString = buyshares7.Text;

            if (!gotFocus)
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);

                    if (buyshares > 999)
                    {
                        buyshares7.Text = buyshares.ToString("0,0");
                    }
                }

            }
            else
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);
                    buyshares7.Text = buyshares.ToString();
                }

            }

        }

        /// <summary>
        /// Same grouping and ungrouping as row 1's focus handler, for row 8.
        /// </summary>
        private void Buyshares8_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

            var gotFocus = e.HasFocus;
            string buyshareString = buyshares8.Text;

            if (!gotFocus)
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);

                    if (buyshares > 999)
                    {
                        buyshares8.Text = buyshares.ToString("0,0");
                    }
                }

            }
            else
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);
                    buyshares8.Text = buyshares.ToString();
                }

            }

        }

        /// <summary>
        /// Same grouping and ungrouping as row 1's focus handler, for row 9.
        /// </summary>
        private void Buyshares9_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

            var gotFocus = e.HasFocus;
            string buyshareString = buyshares9.Text;

            if (!gotFocus)
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);

                    if (buyshares > 999)
                    {
                        buyshares9.Text = buyshares.ToString("0,0");
                    }
                }

            }
            else
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);
                    buyshares9.Text = buyshares.ToString();
                }

            }

        }

        /// <summary>
        /// Same grouping and ungrouping as row 1's focus handler, for row 10.
        /// </summary>
        private void Buyshares10_FocusChange(object sender, View.FocusChangeEventArgs e)
        {

            var gotFocus = e.HasFocus;
            string buyshareString = buyshares10.Text;

            if (!gotFocus)
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);

                    if (buyshares > 999)
                    {
                        buyshares10.Text = buyshares.ToString("0,0");
                    }
                }

            }
            else
            {
                if (buyshareString != "." && buyshareString != "" && buyshareString != "0" && buyshareString != "00")
                {
                    double buyshares = Convert.ToDouble(buyshareString);
                    buyshares10.Text = buyshares.ToString();
                }

            }

        }

        /// <summary>
        /// Shows or hides a fee panel and swaps the button background to match, using the
        /// transparent drawable pair.
        /// </summary>
        private void Btnfee0show_Click(LinearLayout feeslayout, ImageButton feesshow)
        {
            // Only Gone counts as hidden; a panel left Invisible takes the else branch and becomes
            // Gone.
            if (feeslayout.Visibility == ViewStates.Gone)
            {
                feeslayout.Visibility = ViewStates.Visible;
                feesshow.SetBackgroundResource(Resource.Drawable.feesclickedtransp);
            }
            else
            {
                feeslayout.Visibility = ViewStates.Gone;
                feesshow.SetBackgroundResource(Resource.Drawable.feesupclickedtransp);
            }
        }

        /// <summary>
        /// Same toggle as Btnfee0show_Click, using the regular-size drawable pair.
        /// </summary>
        private void Btnfeesshow_Click(LinearLayout feeslayout, ImageButton feesshow)
        {
            if (feeslayout.Visibility == ViewStates.Gone)
            {
                feeslayout.Visibility = ViewStates.Visible;
                feesshow.SetBackgroundResource(Resource.Drawable.feesclicked);
            }
            else
            {
                feeslayout.Visibility = ViewStates.Gone;
                feesshow.SetBackgroundResource(Resource.Drawable.feesupclicked);
            }
        }

        /// <summary>
        /// Same toggle again, using the small drawable pair; the three toggles differ only in which
        /// backgrounds they set.
        /// </summary>
        private void BtnfeesshowS_Click(LinearLayout feeslayout, ImageButton feesshow)
        {
            if (feeslayout.Visibility == ViewStates.Gone)
            {
                feeslayout.Visibility = ViewStates.Visible;
                feesshow.SetBackgroundResource(Resource.Drawable.feesclickedsmall);
            }
            else
            {
                feeslayout.Visibility = ViewStates.Gone;
                feesshow.SetBackgroundResource(Resource.Drawable.feesupclickedsmall);
            }
        }

        /// <summary>
        /// Ignores the sender and rebuilds the whole total from GetTotalFees, so any fee change
        /// refreshes the aggregate.
        /// </summary>
        private void Tvbuytotfees_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            GetTotalFees(totalfees);
        }

        /// <summary>
        /// Likewise rebuilds the whole total amount whenever a net amount text changes, regardless
        /// of which row fired.
        /// </summary>
        private void Buynetamount_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            GetTotalAmount(totalamount);
        }

        private void Btnmenu_Click(object sender, EventArgs e)
        {
            // Opens the navigation drawer from the start edge, which is the left in left-to-right
            // layouts.
            drawerLayout.OpenDrawer(GravityCompat.Start);
        }

        /// <summary>
        /// Opens a date picker and writes the chosen date into the given label, revealing it.
        /// </summary>
        private void Btnbuydate_Click(TextView tvdate)
        {
           
            var dialogFragment = DatePickerFragment.NewInstance(delegate(DateTime time)
            {
                // Formats with abbreviated weekday, full month name, unpadded day and four-digit
                // year, in the current culture.
                tvdate.Text = time.ToString("ddd, MMMM d, yyyy");
                tvdate.Visibility = ViewStates.Visible;
            });                    
            // Uses the activity's FragmentManager, so the dialog is shown through the framework
            // fragment manager rather than the support one.
            dialogFragment.Show(FragmentManager, DatePickerFragment.TAG);
        }

        /// <summary>
        /// Back press order: close the drawer if open; else restore the hidden cardbar; else exit
        /// only if back was already pressed within the last two seconds.
        /// </summary>
        public override async void OnBackPressed()
        {
            if (drawerLayout.IsDrawerOpen(navigationView))
            {
                drawerLayout.CloseDrawer(navigationView);
            }
            else
            {
                // Restoring the cardbar also arms the exit flag below, so a second press within
                // two seconds after that exits with no toast.
                if (cardbar.Visibility == ViewStates.Gone)
                {
                    cardbar.Visibility = ViewStates.Visible;
                }
                else if (doublebacktoexitpressedonce)
                {
                    base.OnBackPressed();
                }
                else
                {
                    Toast.MakeText(this, "Tap back again to exit", ToastLength.Short).Show();
                }
                // Set on every non-drawer press, including the exiting one, then cleared 2000 ms
                // later by the posted callback.
                doublebacktoexitpressedonce = true;
                new Handler().PostDelayed(delegate () { doublebacktoexitpressedonce = false; }, 2000);
            }
        }

        /// <summary>
        /// Computes position value as average price times shares on hand, shows it with four
        /// decimals and records it in volumed.
        /// </summary>
        private void GetPositionSize(TextView aveprice, TextView sharesonhand, TextView positionsize)
        {

            string aveString = aveprice.Text;
            double avePrice = 0;
            string posString = sharesonhand.Text;
            double shares = 0;

            try
            {
                // An empty field counts as 0, so a missing price or share count gives a value of 0
                // and hides the allocation rows.
                if (aveString != "")
                {
                    avePrice = Convert.ToDouble(aveString);
                }
                if (posString != "")
                {
                    shares = Convert.ToDouble(posString);
                }

                // Example: 12.5 × 1000 shares = 12500, displayed as "12,500.0000".
                var positionvalue = avePrice * shares;

                if (positionvalue > 999)
                {
                    positionsize.Text = positionvalue.ToString("0,0.0000");
                }
                else
                {
                    positionsize.Text = positionvalue.ToString("0.0000");
                }

                // Stores the raw double, not the formatted text, so other code gets the unrounded
                // value.
                volumed = positionvalue;

                // The allocation rows are shown only for a positive value; zero or negative hides
                // both.
                if (positionvalue > 0)
                {
                    alloclinear1.Visibility = ViewStates.Visible;
                    alloclinear2.Visibility = ViewStates.Visible;

                }
                else
                {
                    alloclinear1.Visibility = ViewStates.Gone;
                    alloclinear2.Visibility = ViewStates.Gone;
                }

            }
            catch (FormatException e)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", e.GetType(), e.Message);

                Toast.MakeText(this, e.Message, ToastLength.Short).Show();
            }

        }

        /// <summary>
        /// Computes gain as sell amount minus net amount and the percentage relative to net amount,
        /// colouring both by sign.
        /// </summary>
        private void GetGain(TextView netamount, TextView sellamount)
        {

            string netString = netamount.Text;
            string sellString = sellamount.Text;

            // Both texts are needed; if either is empty both outputs are cleared instead.
            // Non-empty texts must parse, as there is no catch here.
            if (netString != "" && sellString != "")
            {
                double netAmount = Convert.ToDouble(netString);
                double sellAmount = Convert.ToDouble(sellString);

                var gain = sellAmount - netAmount;

                // Example: net 10000, sell 10500 gives gain 500 and (500 / 10000) × 100 = 5, shown
                // as "500.0000" and "5.00%".
                var gainperc = ((sellAmount - netAmount) / netAmount) * 100;

                // A gain of exactly 0 falls into the green branch.
                if (gain < 0)
                {
                    totalgain.SetTextColor(Android.Graphics.Color.Red);
                    totalgainperc.SetTextColor(Android.Graphics.Color.Red);

                    // Group separators are used once the loss passes 999 in size, mirroring the
                    // positive branch.
                    if (gain < -999)
                    {
                        totalgain.Text = gain.ToString("0,0.0000");
                    }
                    else
                    {
                        totalgain.Text = gain.ToString("0.0000");
                    }

                    totalgainperc.Text = gainperc.ToString("0.00") + "%";
                }
                else
                {
                    totalgain.SetTextColor(Android.Graphics.Color.ForestGreen);
                    totalgainperc.SetTextColor(Android.Graphics.Color.ForestGreen);

                    if (gain > 999)
                    {
                        totalgain.Text = gain.ToString("0,0.0000");
                    }
                    else
                    {
                        totalgain.Text = gain.ToString("0.0000");
                    }

                    totalgainperc.Text = gainperc.ToString("0.00") + "%";
                }

            }
            else
            {
                totalgain.Text = "";
                totalgainperc.Text = "";
            }

        }

        /// <summary>
        /// Estimates the profit from selling all bought shares at the target price after a fee
        /// deduction, shows the percentage and amount, then the reward-to-risk ratio against the
        /// cut-loss amount.
        /// </summary>
        private void Targetpricetextchanged(EditText targetprice, TextView targetperc, TextView netamount, TextView totalsharesbought)
        {

            string totalsharebought = totalsharesbought.Text;
            string targetpricestring = targetprice.Text;
            string netamountstring = netamount.Text;

            try
            {
                // Blank, "." and zero-like texts are treated as no input and clear both outputs;
                // for the share total only "00" is excluded, not "0".
                if (totalsharebought != "" && totalsharebought != "00" && totalsharebought != "." && targetpricestring != "" && targetpricestring != "0" && targetpricestring != "." && netamountstring != "" && netamountstring != "0" && netamountstring != ".")
                {
                    double totsharesbought = Convert.ToDouble(totalsharebought);
                    double tgtprice = Convert.ToDouble(targetpricestring);
                    double netAmount = Convert.ToDouble(netamountstring);

                    // Example: 1000 shares at a target of 10 give a sell amount of 10000.
                    double sellamount = totsharesbought * tgtprice;

                    // Above 8000 the deduction is a flat 0.895% of the sell amount; at or below it
                    // is 22.40 plus 0.615%. Both give 71.60 at exactly 8000, so the switch does
                    // not jump.
                    if (sellamount > 8000)
                    {
                        // Example: sell 10000, net 9000: deduction 89.5, so (10000 − 89.5 − 9000)
                        // / 9000 × 100 ≈ 10.12%.
                        double tgtpercentage = ((sellamount - (sellamount * 0.00895) - netAmount) / netAmount) * 100;

                        targetperc.Text = tgtpercentage.ToString("0.00") + "%";

                        // Undoing the percentage gives back sell amount minus deduction minus net
                        // amount, 910.5 in the example above.
                        double profitamt = (tgtpercentage * netAmount) / 100;

                        if (profitamt > 999)
                        {
                            // Writes to the targetpriceamount field, not a parameter, so every
                            // caller updates the same view.
                            targetpriceamount.Text = profitamt.ToString("0,0.0000");
                        }
                        else
                        {
                            targetpriceamount.Text = profitamt.ToString("0.0000");
                        }
                    }
                    else
                    {
                        // Example: 500 shares at 10 = 5000, deduction 22.40 + 30.75 = 53.15; with
                        // net 4500 this is 446.85 / 4500 × 100 ≈ 9.93%.
                        double tgtpercentage = ((sellamount - (22.40 + (sellamount * 0.00615)) - netAmount) / netAmount) * 100;

                        targetperc.Text = tgtpercentage.ToString("0.00") + "%";

                        double profitamt = (tgtpercentage * netAmount) / 100;

                        if (profitamt > 999)
                        {
                            targetpriceamount.Text = profitamt.ToString("0,0.0000");
                        }
                        else
                        {
                            targetpriceamount.Text = profitamt.ToString("0.0000");
                        }
                    }

                }
                else
                {
                    targetperc.Text = "";
                    targetpriceamount.Text = "";
                }

                // Runs even after the outputs were cleared above; an empty target amount hides the
                // ratio.
                if (cutpriceamount.Text != "" && targetpriceamount.Text != "")
                {
                    rrrprice.Visibility = ViewStates.Visible;

                    string cutpric = cutpriceamount.Text;
                    // The cut amount is negated into the field riskd1, so a cut value of -500
                    // becomes a positive risk of 500.
                    riskd1 = (Convert.ToDouble(cutpric)) * -1;

                    string tgtpric = targetpriceamount.Text;
                    double tpr = Convert.ToDouble(tgtpric);

                    // Example: profit 910.5 over risk 500 gives 1.821, shown as "R/R Ratio: 1.8".
                    double rrrd = tpr / riskd1;

                    rrrprice.Text = "R/R Ratio: " + rrrd.ToString("0.0");
                }
                else
                {
                    rrrprice.Visibility = ViewStates.Gone;
                }
            }
            catch (FormatException e)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", e.GetType(), e.Message);

                Toast.MakeText(this, e.Message, ToastLength.Short).Show();
            }

        }

    }

}
