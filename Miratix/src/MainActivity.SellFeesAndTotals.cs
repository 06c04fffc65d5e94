using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Dropbox.CoreApi.Android;
using Android.Gms.Ads;
using Xamarin.Essentials;
using Plugin.InAppBilling;
using System;
using Android.Net;
using Android.Gms.Ads.Interstitial;
using static Xamarin.Essentials.Permissions;
using AndroidX.CoordinatorLayout.Widget;
using Mono.Data.Sqlite;
using Android.Database;
using Android.Content.Res;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Android.Runtime;
using XFInAppBilling;
using Android.Text;
using Java.IO;
using Color = Android.Graphics.Color;

namespace Miratix
{
    [Activity(Label = "@string/app_name", Theme = "@style/AppTheme", MainLauncher = true)]
    public partial class MainActivity : AppCompatActivity, View.IOnTouchListener
    {     private void SellManualFeetextchanged(EditText sellmfee, EditText sellshare, EditText sellprice, TextView aveprice, TextView netamount, TextView tvcomm, TextView tvvat, TextView tvpse, TextView tvsccp, TextView tvsalestax, TextView tvtotfees, TextView sellgain, TextView sellgainperc, TextView totalaverageprice, TextView sellbuyave, TextView gainlosssulat)
        {
            // Recomputes a sell row when the fee is typed by hand. The amount in sellmfee replaces
            // every computed fee, so the itemized fee views are zeroed and the whole typed fee is
            // subtracted from gross. Nothing happens until netamount already holds text, so a row
            // that was never computed is left alone. The two branches do the same arithmetic and
            // differ only in whether gain and loss are shown. That choice depends on whether the
            // buy average is the literal "0".
            string tvsellshare = sellshare.Text;

            string tvsellprice = sellprice.Text;

            // The row's own buy average wins. When it is blank, the overall average from
            // totalaverageprice is used instead and later copied into sellbuyave, so the next edit
            // finds it there.
            string tvbuyave = sellbuyave.Text;
            if (sellbuyave.Text == "")
            {
                tvbuyave = totalaverageprice.Text;
            }
            // Read only as a gate. The net amount itself is recomputed from shares, price and fee
            // below.
            string tvnetamount = netamount.Text;

            try
            {
                // A buy average of exactly "0" means no buy cost is known. This branch shows net
                // and average but clears the gain fields and resets the label to Gain/Loss. Text
                // such as "0.0" does not match and goes to the other branch.
                if (tvbuyave == "0")
                {
                    if (tvnetamount != "")
                    {
                        // The itemized fees are zeroed because the typed fee stands in for all of
                        // them together; only tvtotfees carries it.
                        tvcomm.Text = "0.0000";
                        tvvat.Text = "0.0000";
                        tvpse.Text = "0.0000";
                        tvsccp.Text = "0.0000";
                        tvsalestax.Text = "0.0000";
                        // Parsing uses the current culture. An empty or partial entry such as "."
                        // throws FormatException, which the handler at the end turns into a toast.
                        // The fee views already zeroed above stay zeroed.
                        double shares = Convert.ToDouble(tvsellshare, System.Globalization.CultureInfo.CurrentCulture);
                        double dsellprice = Convert.ToDouble(tvsellprice, System.Globalization.CultureInfo.CurrentCulture);
                        double dbuyave = Convert.ToDouble(tvbuyave, System.Globalization.CultureInfo.CurrentCulture);
                        sellbuyave.Text = tvbuyave;
                        // Gross is shares times price. Example: 100 shares at 12 with a typed fee
                        // of 20 give a gross of 1200, a net of 1180 and a net average of 11.8000 /
                        // share.
                        double a = shares * dsellprice;
                        string secf = sellmfee.Text;
                        // The parameterless overload also parses with the current culture, so the
                        // typed fee follows the same decimal rules as the other inputs.
                        double dsecf = Convert.ToDouble(secf);
                        double net = a - dsecf;
                        double totalave = net / shares;

                        // The "0,0.0000" format groups thousands but also forces at least two
                        // integer digits. It is therefore kept for values above 999; smaller
                        // values use "0.0000", so 5 shows as 5.0000 rather than 05.0000.
                        if (totalave > 999)
                        {
                            aveprice.Text = totalave.ToString("0,0.0000") + " / share";
                        }
                        else
                        {
                            aveprice.Text = totalave.ToString("0.0000") + " / share";
                        }

                        if (net > 999)
                        {
                            netamount.Text = net.ToString("0,0.0000");
                        }
                        else
                        {
                            netamount.Text = net.ToString("0.0000");
                        }

                        if (dsecf > 999)
                        {
                            tvtotfees.Text = dsecf.ToString("0,0.0000");
                        }
                        else
                        {
                            tvtotfees.Text = dsecf.ToString("0.0000");
                        }

                        // Blanking the gain views stops a gain or loss from an earlier calculation
                        // from staying on screen when no cost is known.
                        sellgain.Text = "";
                        sellgainperc.Text = "";
                        gainlosssulat.Text = "Gain/Loss";
                    }
                }
                else
                {
                    if (tvnetamount != "")
                    {
                        tvcomm.Text = "0.0000";
                        tvvat.Text = "0.0000";
                        tvpse.Text = "0.0000";
                        tvsccp.Text = "0.0000";
                        tvsalestax.Text = "0.0000";
                        // Same parsing and net computation as the zero-average branch; only the
                        // gain and loss step further down is added.
                        double shares = Convert.ToDouble(tvsellshare, System.Globalization.CultureInfo.CurrentCulture);
                        double dsellprice = Convert.ToDouble(tvsellprice, System.Globalization.CultureInfo.CurrentCulture);
                        double dbuyave = Convert.ToDouble(tvbuyave, System.Globalization.CultureInfo.CurrentCulture);
                        // Writing the fallback average into the row ties this sell to the average
                        // in effect when it was computed.
                        sellbuyave.Text = tvbuyave;
                        double a = shares * dsellprice;
                        string secf = sellmfee.Text;
                        double dsecf = Convert.ToDouble(secf);
                        double net = a - dsecf;
                        double totalave = net / shares;

                        if (totalave > 999)
                        {
                            aveprice.Text = totalave.ToString("0,0.0000") + " / share";
                        }
                        else
                        {
                            aveprice.Text = totalave.ToString("0.0000") + " / share";
                        }

                        if (net > 999)
                        {
                            netamount.Text = net.ToString("0,0.0000");
                        }
                        else
                        {
                            netamount.Text = net.ToString("0.0000");
                        }

                        if (dsecf > 999)
                        {
                            tvtotfees.Text = dsecf.ToString("0,0.0000");
                        }
                        else
                        {
                            tvtotfees.Text = dsecf.ToString("0.0000");
                        }

                        // Gain ratio relative to the buy average. Example: a net average of 11.80
                        // against a buy average of 10 gives 0.18, shown as 18.00%. Against 12.50
                        // it gives -0.056, shown as -5.60%.
                        double calcgainloss = (totalave - dbuyave) / dbuyave;
                        double calcgainpercent = calcgainloss * 100;
                        sellgainperc.Text = calcgainpercent.ToString("0.00") + "%";

                        // Multiplying the ratio back by the buy average and the share count gives
                        // the money gain, which equals (net average - buy average) * shares.
                        // Examples: 0.18 * 10 * 100 = 180, or -0.056 * 12.5 * 100 = -70.
                        double gainguide = calcgainloss * dbuyave * shares;

                        // A negative ratio paints both gain views red and labels the row Loss,
                        // while zero counts as a gain. The grouping threshold is mirrored to -999
                        // here because the amount is negative.
                        if (calcgainloss < 0)
                        {
                            sellgain.SetTextColor(Color.Red);
                            sellgainperc.SetTextColor(Color.Red);
                            gainlosssulat.Text = "Loss";
                            if (gainguide < -999)
                            {
                                sellgain.Text = gainguide.ToString("0,0.0000");
                            }
                            else
                            {
                                sellgain.Text = gainguide.ToString("0.0000");
                            }
                        }
                        else
                        {
                            sellgain.SetTextColor(Color.ForestGreen);
                            sellgainperc.SetTextColor(Color.ForestGreen);
                            gainlosssulat.Text = "Gain";
                            if (gainguide > 999)
                            {
                                sellgain.Text = gainguide.ToString("0,0.0000");
                            }
                            else
                            {
                                sellgain.Text = gainguide.ToString("0.0000");
                            }
                        }
                    }
                }
            }
            catch (System.FormatException fe)
            {
                // Only format errors are handled here: the exception is written to the console and
                // its message shown as a short toast, and the method returns with the views as far
                // as they were updated.
                System.Console.Write("Exception Thrown: ");
                System.Console.Write("{0}", fe.GetType(), fe.Message);
                Toast.MakeText(this, fe.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Computes every fee for a sell row from share count and sell price, then net proceeds,
        /// net average per share and, when a buy average is known, gain or loss. The rates come
        /// from the commission, vat, psefee, sccp and salestax fields. Each rate is multiplied by
        /// the gross, except vat, which applies to the commission. Inputs must pass the literal
        /// checks below; if neither branch matches, for example with a blank buy average and a
        /// blank fallback, no view is changed.
        /// </summary>
        private void Getsellfeesformanual(TextView sellhprice, EditText sellshare, TextView aveprice, TextView netamount,
            TextView tvcomm, TextView tvvat, TextView tvpse, TextView tvsccp, TextView tvsalestax, TextView tvgross, TextView tvtotfees,
            TextView sellgain, TextView sellgainperc, TextView totalaverageprice, TextView sellbuyave, TextView gainlosssulat)
        {
            string tvsellshare = sellshare.Text;
            string tvsellprice = sellhprice.Text;
            // As in the manual-fee method, a blank row average falls back to the overall average,
            // which the first branch stores back into sellbuyave.
            string tvbuyave = sellbuyave.Text;
            if (sellbuyave.Text == "")
            {
                tvbuyave = totalaverageprice.Text;
            }
            if (tvsellshare != "" && tvsellshare != "0" && tvsellshare != "." && tvsellprice != "" && tvsellprice != "0" && tvsellprice != "." && tvsellprice != "0." && tvbuyave != "" && tvbuyave != "0" && tvbuyave != ".")
            {
                double shares = Convert.ToDouble(tvsellshare, System.Globalization.CultureInfo.CurrentCulture);
                double dsellprice = Convert.ToDouble(tvsellprice, System.Globalization.CultureInfo.CurrentCulture);
                double dbuyave = Convert.ToDouble(tvbuyave, System.Globalization.CultureInfo.CurrentCulture);
                // Storing the average in the row keeps later recalculations of this row using the
                // same cost basis.
                sellbuyave.Text = tvbuyave;

                double a = shares * dsellprice;
                // The commission has a floor of 20. When the rate gives more than 20, that amount
                // is used; otherwise a flat 20 is charged and VAT is computed on that 20. Example:
                // with a rate of 0.0025, a gross of 10000 gives 25, above the floor, while a gross
                // of 4000 gives 10, so 20 is charged instead.
                double commcalc = a * commission;
                if (commcalc > 20)
                {
                    double vatcom = commcalc * vat;
                    double psecalc = a * psefee;
                    double sccpcalc = a * sccp;
                    double salestaxval = a * salestax;
                    // Total fees are the sum of the five parts and net is gross minus fees. The
                    // per-share average divides net by the share count, so it already has the fees
                    // taken out.
                    double total = commcalc + vatcom + psecalc + sccpcalc + salestaxval;
                    double net = a - total;
                    double totalave = net / shares;

                    if (totalave > 999)
                    {
                        aveprice.Text = totalave.ToString("0,0.0000") + " / share";
                    }
                    else
                    {
                        aveprice.Text = totalave.ToString("0.0000") + " / share";
                    }

                    if (net > 999)
                    {
                        netamount.Text = net.ToString("0,0.0000");
                    }
                    else
                    {
                        netamount.Text = net.ToString("0.0000");
                    }
                    // The itemized fees always use the plain four-decimal format, even above 999,
                    // unlike gross, net and total fees.
                    tvcomm.Text = commcalc.ToString("0.0000");
                    tvvat.Text = vatcom.ToString("0.0000");
                    tvpse.Text = psecalc.ToString("0.0000");
                    tvsccp.Text = sccpcalc.ToString("0.0000");
                    tvsalestax.Text = salestaxval.ToString("0.0000");

                    // Gross is shown only on this path; the manual-fee method leaves the gross
                    // view as it was.
                    if (a > 999)
                    {
                        tvgross.Text = a.ToString("0,0.0000");
                    }
                    else
                    {
                        tvgross.Text = a.ToString("0.0000");
                    }

                    if (total > 999)
                    {
                        tvtotfees.Text = total.ToString("0,0.0000");
                    }
                    else
                    {
                        tvtotfees.Text = total.ToString("0.0000");
                    }

                    // Same gain and loss rule as in the manual-fee method: a ratio against the buy
                    // average, then a money amount of ratio * buy average * shares.
                    double calcgainloss = (totalave - dbuyave) / dbuyave;
                    double calcgainpercent = calcgainloss * 100;
                    sellgainperc.Text = calcgainpercent.ToString("0.00") + "%";

                    double gainguide = calcgainloss * dbuyave * shares;

                    // Colour and label are set before the amount text, and both gain views share
                    // the colour so they always agree in sign.
                    if (calcgainloss < 0)
                    {
                        sellgain.SetTextColor(Color.Red);
                        sellgainperc.SetTextColor(Color.Red);
                        gainlosssulat.Text = "Loss";
                        if (gainguide < -999)
                        {
                            sellgain.Text = gainguide.ToString("0,0.0000");
                        }
                        else
                        {
                            sellgain.Text = gainguide.ToString("0.0000");
                        }
                    }
                    else
                    {
                        sellgain.SetTextColor(Color.ForestGreen);
                        sellgainperc.SetTextColor(Color.ForestGreen);
                        gainlosssulat.Text = "Gain";
                        if (gainguide > 999)
                        {
                            sellgain.Text = gainguide.ToString("0,0.0000");
                        }
                        else
                        {
                            sellgain.Text = gainguide.ToString("0.0000");
                        }
                    }
                }
                else
                {
                    // Floor case: the commission is fixed at 20 and VAT is 20 * vat, while every
                    // other fee still scales with gross. Example: a gross of 4000 is charged 20
                    // plus VAT on 20, plus the three gross-based fees.
                    double vatcom = 20 * vat;
                    double psecalc = a * psefee;
                    double sccpcalc = a * sccp;
                    double salestaxval = a * salestax;
                    double total = 20 + vatcom + psecalc + sccpcalc + salestaxval;
                    double net = a - total;
                    double totalave = net / shares;

                    if (totalave > 999)
                    {
                        aveprice.Text = totalave.ToString("0,0.0000") + " / share";
                    }
                    else
                    {
                        aveprice.Text = totalave.ToString("0.0000") + " / share";
                    }

                    if (net > 999)
                    {
                        netamount.Text = net.ToString("0,0.0000");
                    }
                    else
                    {
                        netamount.Text = net.ToString("0.0000");
                    }

                    // Shown as the literal "20.00" with two decimals, while a computed commission
                    // shows four.
                    tvcomm.Text = "20.00";
                    tvvat.Text = vatcom.ToString("0.0000");
                    tvpse.Text = psecalc.ToString("0.0000");
                    tvsccp.Text = sccpcalc.ToString("0.0000");
                    tvsalestax.Text = salestaxval.ToString("0.0000");

                    if (a > 999)
                    {
                        tvgross.Text = a.ToString("0,0.0000");
                    }
                    else
                    {
                        tvgross.Text = a.ToString("0.0000");
                    }

                    if (total > 999)
                    {
                        tvtotfees.Text = total.ToString("0,0.0000");
                    }
                    else
                    {
                        tvtotfees.Text = total.ToString("0.0000");
                    }

                    double calcgainloss = (totalave - dbuyave) / dbuyave;
                    double calcgainpercent = calcgainloss * 100;
                    sellgainperc.Text = calcgainpercent.ToString("0.00") + "%";

                    double gainguide = calcgainloss * dbuyave * shares;

                    if (calcgainloss < 0)
                    {
                        sellgain.SetTextColor(Color.Red);
                        sellgainperc.SetTextColor(Color.Red);
                        gainlosssulat.Text = "Loss";
                        if (gainguide < -999)
                        {
                            sellgain.Text = gainguide.ToString("0,0.0000");
                        }
                        else
                        {
                            sellgain.Text = gainguide.ToString("0.0000");
                        }
                    }
                    else
                    {
                        sellgain.SetTextColor(Color.ForestGreen);
                        sellgainperc.SetTextColor(Color.ForestGreen);
                        gainlosssulat.Text = "Gain";
                        if (gainguide > 999)
                        {
                            sellgain.Text = gainguide.ToString("0,0.0000");
                        }
                        else
                        {
                            sellgain.Text = gainguide.ToString("0.0000");
                        }
                    }
                }
            }
            else if (tvsellshare != "" && tvsellshare != "0" && tvsellshare != "." && tvsellprice != "" && tvsellprice != "0" && tvsellprice != "." && tvsellprice != "0." && tvbuyave == "0")
            {
                // The buy average is exactly "0": fees, net and average are still computed with
                // the same floor rule, but the gain views are cleared and the label reset, since
                // there is no cost to compare with. This path does not write sellbuyave.
                double shares = Convert.ToDouble(tvsellshare, System.Globalization.CultureInfo.CurrentCulture);
                double dsellprice = Convert.ToDouble(tvsellprice, System.Globalization.CultureInfo.CurrentCulture);

                // Gross and commission are derived exactly as in the branch with a known average,
                // so the fee figures match whichever branch runs.
                double a = shares * dsellprice;
                double commcalc = a * commission;
                if (commcalc > 20)
                {
                    double vatcom = commcalc * vat;
                    double psecalc = a * psefee;
                    double sccpcalc = a * sccp;
                    double salestaxval = a * salestax;
                    double total = commcalc + vatcom + psecalc + sccpcalc + salestaxval;
                    double net = a - total;
                    double totalave = net / shares;

                    if (totalave > 999)
                    {
                        aveprice.Text = totalave.ToString("0,0.0000") + " / share";
                    }
                    else
                    {
                        aveprice.Text = totalave.ToString("0.0000") + " / share";
                    }

                    if (net > 999)
                    {
                        netamount.Text = net.ToString("0,0.0000");
                    }
                    else
                    {
                        netamount.Text = net.ToString("0.0000");
                    }
                    tvcomm.Text = commcalc.ToString("0.0000");
                    tvvat.Text = vatcom.ToString("0.0000");
                    tvpse.Text = psecalc.ToString("0.0000");
                    tvsccp.Text = sccpcalc.ToString("0.0000");
                    tvsalestax.Text = salestaxval.ToString("0.0000");

                    if (a > 999)
                    {
                        tvgross.Text = a.ToString("0,0.0000");
                    }
                    else
                    {
                        tvgross.Text = a.ToString("0.0000");
                    }

                    if (total > 999)
                    {
                        tvtotfees.Text = total.ToString("0,0.0000");
                    }
                    else
                    {
                        tvtotfees.Text = total.ToString("0.0000");
                    }

                    // Clearing the gain text stops a gain from an earlier calculation on this row
                    // from staying visible.
                    sellgain.Text = "";
                    sellgainperc.Text = "";
                    gainlosssulat.Text = "Gain/Loss";
                }
                else
                {
                    // Floor case again: a flat 20 plus VAT on 20, with the other fees proportional
                    // to gross.
                    double vatcom = 20 * vat;
                    double psecalc = a * psefee;
                    double sccpcalc = a * sccp;
                    double salestaxval = a * salestax;
                    double total = 20 + vatcom + psecalc + sccpcalc + salestaxval;
                    double net = a - total;
                    double totalave = net / shares;

                    if (totalave > 999)
                    {
                        aveprice.Text = totalave.ToString("0,0.0000") + " / share";
                    }
                    else
                    {
                        aveprice.Text = totalave.ToString("0.0000") + " / share";
                    }

                    if (net > 999)
                    {
                        netamount.Text = net.ToString("0,0.0000");
                    }
                    else
                    {
                        netamount.Text = net.ToString("0.0000");
                    }

                    tvcomm.Text = "20.00";
                    tvvat.Text = vatcom.ToString("0.0000");
                    tvpse.Text = psecalc.ToString("0.0000");
                    tvsccp.Text = sccpcalc.ToString("0.0000");
                    tvsalestax.Text = salestaxval.ToString("0.0000");

                    if (a > 999)
                    {
                        tvgross.Text = a.ToString("0,0.0000");
                    }
                    else
                    {
                        tvgross.Text = a.ToString("0.0000");
                    }

                    if (total > 999)
                    {
                        tvtotfees.Text = total.ToString("0,0.0000");
                    }
                    else
                    {
                        tvtotfees.Text = total.ToString("0.0000");
                    }

                    sellgain.Text = "";
                    sellgainperc.Text = "";
                    gainlosssulat.Text = "Gain/Loss";
                }
            }
        }

        /// <summary>
        /// Totals bought shares and shares on hand from the fixed rows on the form: buy rows 0 to
        /// 10 and sell rows 1 to 7. Row 0 counts whenever its share text is non-empty. Rows 1 to 10
        /// and the sell rows count only when their price is something other than "", "0", "0." or
        /// ".", so a row without a price adds nothing. Every row is parsed before either total is
        /// written, so a FormatException leaves both totals unchanged and shows a toast.
        /// </summary>
        private void GetTotalSharesBoughtPriceZero(TextView totalsharesbought, TextView totalsharesonhand)
        {
            try
            {
                double sharesb0 = 0;
                string tvsharesb0 = buyshares0.Text;
                if (tvsharesb0 != "")
                {
                    sharesb0 = Convert.ToDouble(tvsharesb0);
                }

                double sharesb1 = 0;
                string tvsharesb1 = buyshares1.Text;
                string tvbuyprice1 = buyprice1.Text;
                // Both texts must be present before parsing. The share text itself is not screened
                // for ".", which would throw and be caught below.
                if (tvsharesb1 != "" && tvbuyprice1 != "" && tvbuyprice1 != "0" && tvbuyprice1 != "0." && tvbuyprice1 != ".")
                {
                    sharesb1 = Convert.ToDouble(tvsharesb1);
                }
                double sharesb2 = 0;
                string tvsharesb2 = buyshares2.Text;
                string tvbuyprice2 = buyprice2.Text;
                if (tvsharesb2 != "" && tvbuyprice2 != "" && tvbuyprice2 != "0" && tvbuyprice2 != "0." && tvbuyprice2 != ".")
                {
                    sharesb2 = Convert.ToDouble(tvsharesb2);
                }
                double sharesb3 = 0;
                string tvsharesb3 = buyshares3.Text;
                string tvbuyprice3 = buyprice3.Text;
                if (tvsharesb3 != "" && tvbuyprice3 != "" && tvbuyprice3 != "0" && tvbuyprice3 != "0." && tvbuyprice3 != ".")
                {
                    sharesb3 = Convert.ToDouble(tvsharesb3);
                }
                double sharesb4 = 0;
                string tvsharesb4 = buyshares4.Text;
                string tvbuyprice4 = buyprice4.Text;
                if (tvsharesb4 != "" && tvbuyprice4 != "" && tvbuyprice4 != "0" && tvbuyprice4 != "0." && tvbuyprice4 != ".")
                {
                    sharesb4 = Convert.ToDouble(tvsharesb4);
                }
                double sharesb5 = 0;
                string tvsharesb5 = buyshares5.Text;
                string tvbuyprice5 = buyprice5.Text;
                if (tvsharesb5 != "" && tvbuyprice5 != "" && tvbuyprice5 != "0" && tvbuyprice5 != "0." && tvbuyprice5 != ".")
                {
                    sharesb5 = Convert.ToDouble(tvsharesb5);
                }
                double sharesb6 = 0;
                string tvsharesb6 = buyshares6.Text;
                string tvbuyprice6 = buyprice6.Text;
                if (tvsharesb6 != "" && tvbuyprice6 != "" && tvbuyprice6 != "0" && tvbuyprice6 != "0." && tvbuyprice6 != ".")
                {
                    sharesb6 = Convert.ToDouble(tvsharesb6);
                }
                double sharesb7 = 0;
                string tvsharesb7 = buyshares7.Text;
                string tvbuyprice7 = buyprice7.Text;
                if (tvsharesb7 != "" && tvbuyprice7 != "" && tvbuyprice7 != "0" && tvbuyprice7 != "0." && tvbuyprice7 != ".")
                {
                    sharesb7 = Convert.ToDouble(tvsharesb7);
                }
                double sharesb8 = 0;
                string tvsharesb8 = buyshares8.Text;
                string tvbuyprice8 = buyprice8.Text;
                if (tvsharesb8 != "" && tvbuyprice8 != "" && tvbuyprice8 != "0" && tvbuyprice8 != "0." && tvbuyprice8 != ".")
                {
                    sharesb8 = Convert.ToDouble(tvsharesb8);
                }
                double sharesb9 = 0;
                string tvsharesb9 = buyshares9.Text;
                string tvbuyprice9 = buyprice9.Text;
                if (tvsharesb9 != "" && tvbuyprice9 != "" && tvbuyprice9 != "0" && tvbuyprice9 != "0." && tvbuyprice9 != ".")
                {
                    sharesb9 = Convert.ToDouble(tvsharesb9);
                }
                double sharesb10 = 0;
                string tvsharesb10 = buyshares10.Text;
                string tvbuyprice10 = buyprice10.Text;
                if (tvsharesb10 != "" && tvbuyprice10 != "" && tvbuyprice10 != "0" && tvbuyprice10 != "0." && tvbuyprice10 != ".")
                {
                    sharesb10 = Convert.ToDouble(tvsharesb10);
                }

                // Row 0's on-hand figure comes from sharesonhand0 rather than from its bought
                // count, and it is not tied to a price check.
                double sharesoh0 = 0;
                string tvsharesoh0 = sharesonhand0.Text;
                if (tvsharesoh0 != "")
                {
                    sharesoh0 = Convert.ToDouble(tvsharesoh0);
                }

                double ssharesoh1 = 0;
                // Sell rows reduce shares on hand only once they have a price; their shares are
                // never added to the bought total.
                string ssharez1 = sellshares1.Text;
                string ssprice1 = sellprice1.Text;
                if (ssharez1 != "" && ssprice1 != "" && ssprice1 != "0" && ssprice1 != "0." && ssprice1 != ".")
                {
                    ssharesoh1 = Convert.ToDouble(ssharez1);
                }
                double ssharesoh2 = 0;
                string ssharez2 = sellshares2.Text;
                string ssprice2 = sellprice2.Text;
                if (ssharez2 != "" && ssprice2 != "" && ssprice2 != "0" && ssprice2 != "0." && ssprice2 != ".")
                {
                    ssharesoh2 = Convert.ToDouble(ssharez2);
                }
                double ssharesoh3 = 0;
                string ssharez3 = sellshares3.Text;
                string ssprice3 = sellprice3.Text;
                if (ssharez3 != "" && ssprice3 != "" && ssprice3 != "0" && ssprice3 != "0." && ssprice3 != ".")
                {
                    ssharesoh3 = Convert.ToDouble(ssharez3);
                }
                double ssharesoh4 = 0;
                string ssharez4 = sellshares4.Text;
                string ssprice4 = sellprice4.Text;
                if (ssharez4 != "" && ssprice4 != "" && ssprice4 != "0" && ssprice4 != "0." && ssprice4 != ".")
                {
                    ssharesoh4 = Convert.ToDouble(ssharez4);
                }
                double ssharesoh5 = 0;
                string ssharez5 = sellshares5.Text;
                string ssprice5 = sellprice5.Text;
                if (ssharez5 != "" && ssprice5 != "" && ssprice5 != "0" && ssprice5 != "0." && ssprice5 != ".")
                {
                    ssharesoh5 = Convert.ToDouble(ssharez5);
                }
                double ssharesoh6 = 0;
                string ssharez6 = sellshares6.Text;
                string ssprice6 = sellprice6.Text;
                if (ssharez6 != "" && ssprice6 != "" && ssprice6 != "0" && ssprice6 != "0." && ssprice6 != ".")
                {
                    ssharesoh6 = Convert.ToDouble(ssharez6);
                }
                double ssharesoh7 = 0;
                string ssharez7 = sellshares7.Text;
                string ssprice7 = sellprice7.Text;
                if (ssharez7 != "" && ssprice7 != "" && ssprice7 != "0" && ssprice7 != "0." && ssprice7 != ".")
                {
                    ssharesoh7 = Convert.ToDouble(ssharez7);
                }

                // The "0,0" format groups thousands and shows at least two digits, so a zero total
                // is written as "00" and 5 as "05". GetTotalAverage tests for exactly "00".
                double totalbought = sharesb0 + sharesb1 + sharesb2 + sharesb3 + sharesb4 + sharesb5 + sharesb6 + sharesb7 + sharesb8 + sharesb9 + sharesb10;
                totalsharesbought.Text = totalbought.ToString("0,0");

                // On hand is row 0 on hand, plus bought rows 1 to 10, minus sold rows 1 to 7.
                // Example: 500 in sharesonhand0, 300 bought in row 1 and 200 sold in row 1 give
                // 600.
                double totalonhand = sharesoh0 + sharesb1 + sharesb2 + sharesb3 + sharesb4 + sharesb5 + sharesb6 + sharesb7 + sharesb8 + sharesb9 + sharesb10 - ssharesoh1 - ssharesoh2 - ssharesoh3 - ssharesoh4 - ssharesoh5 - ssharesoh6 - ssharesoh7;
                totalsharesonhand.Text = totalonhand.ToString("0,0");
            }
            catch (System.FormatException fe)
            {
                System.Console.Write("Exception Thrown: ");
                System.Console.Write("{0}", fe.GetType(), fe.Message);
                Toast.MakeText(this, fe.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Computes a per-share break-even price from the net of the total bought amount minus the
        /// total sold amount, spread over the shares on hand. Blanks and "0" in the totals read as
        /// zero. Two candidate formulas are computed and one is chosen by the size of the result.
        /// It reads the totalamount, totalsellamount and totalsharesonhand fields, so those totals
        /// must be current before it runs.
        /// </summary>
        private void GetBreakEven()
        {
            double damount = 0;
            string ta = totalamount.Text;
            if (ta != "" && ta != "0")
            {
                damount = Convert.ToDouble(ta);
            }
            double dsellamount = 0;
            string tsellamount = totalsellamount.Text;
            if (tsellamount != "" && tsellamount != "0")
            {
                dsellamount = Convert.ToDouble(tsellamount);
            }

            // A positive net means more was spent buying than received selling. A negative net
            // makes the candidates below negative.
            double net = damount - dsellamount;

            double sharesonhand = 0;
            string tvshareonhand = totalsharesonhand.Text;
            if (tvshareonhand != "" && tvshareonhand != "0")
            {
                sharesonhand = Convert.ToDouble(tvshareonhand);
            }

            // The first candidate adds a fixed 22.4 to the net and divides by the shares scaled by
            // 0.99385. Example: a net of 10000 over 1000 shares gives 10022.4 / 993.85 = 10.0844.
            double calc = (22.4 + net) / (sharesonhand * 0.99385);

            string be;
            if (calc > 999)
            {
                be = calc.ToString("0,0.0000") + " / share";
            }
            else if (calc < 0)
            {
                be = "N/A";
            }
            else
            {
                be = calc.ToString("0.0000") + " / share";
            }

            // The second candidate has no fixed addition and uses a factor of 0.99105: 10000 /
            // 991.05 = 10.0903. Multiplying back by the share count gives calc2, here 10090.3,
            // which selects the formula below.
            double calc1 = net / (sharesonhand * 0.99105);
            double calc2 = calc1 * sharesonhand;
            string be2;
            // Each candidate is formatted on its own; a negative value reads N/A, which for calc1
            // happens whenever the sold total exceeds the bought total.
            if (calc1 > 999)
            {
                be2 = calc1.ToString("0,0.0000") + " / share";
            }
            else if (calc1 < 0)
            {
                be2 = "N/A";
            }
            else
            {
                be2 = calc1.ToString("0.0000") + " / share";
            }

            // When that product is above 8000 the second candidate is shown, otherwise the first.
            // In the example 10090.3 > 8000, so 10.0903 / share is displayed.
            if (calc2 > 8000)
            {
                breakeven.Text = be2;
            }
            else
            {
                breakeven.Text = be;
            }

            // No shares on hand, or a negative count, overrides the chosen text with N/A.
            if (sharesonhand <= 0)
            {
                breakeven.Text = "N/A";
            }

            // Checks the formatted text for infinite results, shown as N/A, and for NaN, which
            // blanks the view. The checks compare against the English spellings produced by
            // ToString.
            if (breakeven.Text == "Infinity / share" || breakeven.Text == "-Infinity / share")
            {
                breakeven.Text = "N/A";
            }
            else if (breakeven.Text == "NaN / share")
            {
                breakeven.Text = "";
            }
        }

        /// <summary>
        /// Sums the net amounts of buy rows 0 to 10. A blank row counts as zero; any other text
        /// must parse, or the FormatException is thrown before the total view is written.
        /// </summary>
        private void GetTotalAmount(TextView totalamount)
        {
            double totalammount0 = 0;
            string va0 = buynetamount0.Text;
            if (va0 != "")
            {
                totalammount0 = Convert.ToDouble(va0);
            }
            double totalammount1 = 0;
            string va1 = buynetamount1.Text;
            if (va1 != "")
            {
                totalammount1 = Convert.ToDouble(va1);
            }
            double totalammount2 = 0;
            string va2 = buynetamount2.Text;
            if (va2 != "")
            {
                totalammount2 = Convert.ToDouble(va2);
            }
            double totalammount3 = 0;
            string va3 = buynetamount3.Text;
            if (va3 != "")
            {
                totalammount3 = Convert.ToDouble(va3);
            }
            double totalammount4 = 0;
            string va4 = buynetamount4.Text;
            if (va4 != "")
            {
                totalammount4 = Convert.ToDouble(va4);
            }
            double totalammount5 = 0;
            string va5 = buynetamount5.Text;
            if (va5 != "")
            {
                totalammount5 = Convert.ToDouble(va5);
            }
            double totalammount6 = 0;
            string va6 = buynetamount6.Text;
            if (va6 != "")
            {
                totalammount6 = Convert.ToDouble(va6);
            }
            double totalammount7 = 0;
            string va7 = buynetamount7.Text;
            if (va7 != "")
            {
                totalammount7 = Convert.ToDouble(va7);
            }
            double totalammount8 = 0;
            string va8 = buynetamount8.Text;
            if (va8 != "")
            {
                totalammount8 = Convert.ToDouble(va8);
            }
            double totalammount9 = 0;
            string va9 = buynetamount9.Text;
            if (va9 != "")
            {
                totalammount9 = Convert.ToDouble(va9);
            }
            double totalammount10 = 0;
            string va10 = buynetamount10.Text;
            if (va10 != "")
            {
                totalammount10 = Convert.ToDouble(va10);
            }
            // Example: row nets of 2000 and 8000 give 10000, written with grouping as 10,000.0000
            // because it is above 999.
            double total = totalammount0 + totalammount1 + totalammount2 + totalammount3 + totalammount4 + totalammount5 + totalammount6 + totalammount7 + totalammount8 + totalammount9 + totalammount10;
            if (total > 999)
            {
                totalamount.Text = total.ToString("0,0.0000");
            }
            else
            {
                totalamount.Text = total.ToString("0.0000");
            }

            // A zero total is blanked rather than shown as 0.0000. GetBreakEven and
            // GetTotalAverage treat that blank as no amount.
            if (totalamount.Text == "0.0000")
            {
                totalamount.Text = "";
            }
        }

        /// <summary>
        /// Sums the net amounts of sell rows 0 to 7 the same way as the buy total; a blank row
        /// counts as zero.
        /// </summary>
        private void GetTotalSellAmount(TextView totalsellamount)
        {
            double totalsales0 = 0;
            string ss0 = sellnetamount0.Text;
            if (ss0 != "")
            {
                totalsales0 = Convert.ToDouble(ss0);
            }
            double totalsales1 = 0;
            string sa1 = sellnetamount1.Text;
            if (sa1 != "")
            {
                totalsales1 = Convert.ToDouble(sa1);
            }
            double totalsales2 = 0;
            string sa2 = sellnetamount2.Text;
            if (sa2 != "")
            {
                totalsales2 = Convert.ToDouble(sa2);
            }
            double totalsales3 = 0;
            string sa3 = sellnetamount3.Text;
            if (sa3 != "")
            {
                totalsales3 = Convert.ToDouble(sa3);
            }
            double totalsales4 = 0;
            string sa4 = sellnetamount4.Text;
            if (sa4 != "")
            {
                totalsales4 = Convert.ToDouble(sa4);
            }
            double totalsales5 = 0;
            string sa5 = sellnetamount5.Text;
            if (sa5 != "")
            {
                totalsales5 = Convert.ToDouble(sa5);
            }
            double totalsales6 = 0;
            string sa6 = sellnetamount6.Text;
            if (sa6 != "")
            {
                totalsales6 = Convert.ToDouble(sa6);
            }
            double totalsales7 = 0;
            string sa7 = sellnetamount7.Text;
            if (sa7 != "")
            {
                totalsales7 = Convert.ToDouble(sa7);
            }
            // Example: row nets of 1500 and 2500 give 4000, written 4,000.0000 under a culture
            // that groups with commas.
            double totalsell = totalsales0 + totalsales1 + totalsales2 + totalsales3 + totalsales4 + totalsales5 + totalsales6 + totalsales7;
            if (totalsell > 999)
            {
                totalsellamount.Text = totalsell.ToString("0,0.0000");
            }
            else
            {
                totalsellamount.Text = totalsell.ToString("0.0000");
            }

            // A zero total is blanked, and GetTotalSellAverage then skips its division because
            // this text is empty.
            if (totalsellamount.Text == "0.0000")
            {
                totalsellamount.Text = "";
            }
        }

        /// <summary>
        /// Divides the total bought amount by the total bought shares to get the overall buy
        /// average. The raw value goes to the totalaverage view with six grouped decimals, and a
        /// display version goes to the totalaveragepriceview field. "00" is the text the
        /// share-total format gives for zero, and a blank amount is the text GetTotalAmount leaves
        /// for zero.
        /// </summary>
        private void GetTotalAverage(TextView totalaverage, TextView totalsharesbought, TextView totalamount)
        {
            string ts = totalsharesbought.Text;
            string ta = totalamount.Text;
            if (ts != "00" && ta != "")
            {
                double dtotalshare = Convert.ToDouble(ts);
                double dtotalamount = Convert.ToDouble(ta);
                double calc = dtotalamount / dtotalshare;
                // Example: 10000 over 1000 shares writes 10.000000 to totalaverage and 10.0000 /
                // share to the display. A NaN result reaches only the raw view.
                totalaverage.Text = calc.ToString("0,0.000000");
                if (totalaverage.Text != "NaN")
                {
                    if (calc > 999)
                    {
                        totalaveragepriceview.Text = calc.ToString("0,0.0000") + " / share";
                    }
                    else
                    {
                        totalaveragepriceview.Text = calc.ToString("0.0000") + " / share";
                    }
                }
            }
            else if (ts == "00" && ta == "")
            {
                totalaverageprice.Text = "0";
                totalaveragepriceview.Text = "";
            }
            else
            {
                totalaveragepriceview.Text = "";
            }
        }

        /// <summary>
        /// Sell average is the total sell amount divided by shares sold, where shares sold is
        /// bought minus on hand. Example: 1000 bought, 400 on hand and a sell amount of 3000 give
        /// 600 shares and 5.0000 / share. All three texts must be non-empty. If only some are, the
        /// display is cleared; if all are blank, nothing changes.
        /// </summary>
        private void GetTotalSellAverage(TextView totalsellaverage, TextView totalsharesbought, TextView totalsharesonhand,
            TextView totalsellamount)
        {
            string ts = totalsharesbought.Text;
            string tso = totalsharesonhand.Text;
            string tsa = totalsellamount.Text;

            if (ts != "" && tso != "" && tsa != "")
            {
                // The share totals may be grouped or padded text such as "05" or "1,000"; both
                // parse under the current culture.
                double dtotalshare = Convert.ToDouble(ts);
                double dtotalshareonhand = Convert.ToDouble(tso);
                double dtotalamount = Convert.ToDouble(tsa);
                double sharess = dtotalshare - dtotalshareonhand;
                double calc = dtotalamount / sharess;
                totalsellaverage.Text = calc.ToString("0.0000");
                // A NaN result only reaches totalsellaverage, and the display keeps its previous
                // text.
                if (totalsellaverage.Text != "NaN")
                {
                    if (calc > 999)
                    {
                        totalaveragesellpriceview.Text = calc.ToString("0,0.0000") + " / share";
                    }
                    else
                    {
                        totalaveragesellpriceview.Text = calc.ToString("0.0000") + " / share";
                    }
                }
            }
            else if (ts != "" || tso != "" || tsa != "")
            {
                // A partial set of totals clears the display so it cannot show an average computed
                // from older figures.
                totalaveragesellpriceview.Text = "";
            }
        }
    }
}
