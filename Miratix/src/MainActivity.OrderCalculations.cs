using System;

using Android.App;
using Android.Views;
using Android.Widget;

using AndroidX.AppCompat.App;

namespace Miratix
{
    public partial class MainActivity : AppCompatActivity, View.IOnTouchListener
    {
        /// <summary>
        /// Given a cut price, works out the percent and amount by which the proceeds of selling
        /// every share at that price, after fees, differ from the net amount paid. It then shows or
        /// hides the price-side reward-to-risk ratio and sets riskd1 to match. A FormatException
        /// from any parse is caught and shown in a toast. Other exceptions propagate to the caller.
        /// </summary>
        private void Cutpricetextchanged(EditText cutprice, TextView cutperc, TextView netamount, TextView totalsharesbought)
        {
            // All three inputs are taken as text, so the literal checks below decide whether to
            // calculate before any parsing is tried.
            string TsB = totalsharesbought.Text;
            string ClP = cutprice.Text;
            string NA = netamount.Text;

            try
            {
                if ((TsB != "") && (TsB != "00") && (TsB != ".") && (ClP != "") && (ClP != "0") && (ClP != ".") && (NA != "") && (NA != "0") && (NA != "."))
                {
                    double lTsB = Convert.ToDouble(TsB);
                    double lClP = Convert.ToDouble(ClP);
                    double lNA = Convert.ToDouble(NA);

                    // Gross sale value when every share is sold at the cut price. Its size picks
                    // which fee formula applies.
                    double result1 = lTsB * lClP;

                    // Above 8000 the fee is a flat proportion of the gross. At 8000 or below it is
                    // a fixed 22.40 plus a smaller proportion. For example, 1000 shares at 9 gives
                    // a gross of 9000, which takes this branch.
                    if (result1 > 8000)
                    {
                        // Proceeds after fees compared with the net amount, as a percent.
                        // Continuing the example with a net amount of 10000: 9000 - 80.55 - 10000
                        // = -1080.55, and -1080.55 / 10000 * 100 = -10.8055, which is shown as
                        // "-10.81%".
                        double lCutPerc1 = ((result1 - (result1 * 0.00895) - lNA) / lNA) * 100;
                        cutperc.Text = lCutPerc1.ToString("0.00") + "%";

                        // Converting the percent back to currency gives the proceeds after fees
                        // minus the net amount. In the example that is -10.8055 * 10000 / 100 =
                        // -1080.55.
                        double lCutPerc1v1 = lCutPerc1 * lNA / 100;
                        // Values below -999 use the "0,0.0000" format so a group separator
                        // appears, so the example shows "-1,080.5500". Smaller losses and any gain
                        // use plain "0.0000".
                        if (lCutPerc1v1 < -999)
                        {
                            cutpriceamount.Text = lCutPerc1v1.ToString("0,0.0000");
                        }
                        else
                        {
                            cutpriceamount.Text = lCutPerc1v1.ToString("0.0000");
                        }
                    }
                    else
                    {
                        // Lower tier: 100 shares at 9 against a net amount of 1000 gives a gross
                        // of 900 and fees of 22.40 + 5.535 = 27.935. Then (900 - 27.935 - 1000) /
                        // 1000 * 100 = -12.7935, shown as "-12.79%", and the amount is -127.9350.
                        double lCutPerc2 = ((result1 - (22.40 + (result1 * 0.00615)) - lNA) / lNA) * 100;
                        cutperc.Text = lCutPerc2.ToString("0.00") + "%";

                        double lCutPerc2v1 = lCutPerc2 * lNA / 100;
                        if (lCutPerc2v1 < -999)
                        {
                            cutpriceamount.Text = lCutPerc2v1.ToString("0,0.0000");
                        }
                        else
                        {
                            cutpriceamount.Text = lCutPerc2v1.ToString("0.0000");
                        }
                    }
                }
                else
                {
                    // A blank or placeholder input clears both outputs and drops the stored
                    // price-side risk. The ratio logic below then hides the ratio because the
                    // amount is empty.
                    cutperc.Text = "";
                    cutpriceamount.Text = "";
                    riskd1 = 0;
                }

                // R:R Ratio
                if ((cutpriceamount.Text != "") && (targetpriceamount.Text != ""))
                {
                    // This block runs only when both the cut amount and the target amount have
                    // text. It shows the ratio of the target amount to the loss at the cut.
                    rrrprice.Visibility = Android.Views.ViewStates.Visible;
                    string CP1 = cutpriceamount.Text;
                    riskd1 = (Convert.ToDouble(CP1)) * -1;

                    string CP2 = targetpriceamount.Text;
                    double reward1 = Convert.ToDouble(CP2);

                    // For example, a target amount of 2000 and a cut amount of -1000 give a risk
                    // of 1000 and a ratio shown as "R/R Ratio: 2.0". A zero risk gives infinity or
                    // NaN under double division rather than an exception.
                    double rrrTP = reward1 / riskd1;
                    rrrprice.Text = "R/R Ratio: " + rrrTP.ToString("0.0");
                }
                else if (cutpriceamount.Text != "")
                {
                    // With no target amount there is no ratio to show, but riskd1 is still
                    // refreshed from the cut amount so it keeps tracking the latest cut.
                    string CP = cutpriceamount.Text;
                    riskd1 = (Convert.ToDouble(CP)) * -1;

                    rrrprice.Visibility = Android.Views.ViewStates.Gone;
                }
                else
                {
                    // With no cut amount, neither a ratio nor a risk exists.
                    rrrprice.Visibility = Android.Views.ViewStates.Gone;
                    riskd1 = 0;
                }
                
            }
            catch (System.FormatException ex)
            {
                // The format string has one placeholder, so only the exception type reaches the
                // console. The message is shown to the user in the toast instead.
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                // The toast is the user's only visible signal that an input could not be parsed.
                // The output views keep whatever they showed before.
                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Given a target gain in percent, finds the price at which selling every share, after
        /// fees, returns the net amount plus that percent. It also writes the currency gain and
        /// updates the percent-side reward-to-risk ratio from cutpercamount and targetpercamount.
        /// Unlike the cut handlers, it leaves riskd2 alone when the ratio is hidden.
        /// </summary>
        private void Targetperctextchanged(EditText targetperc, TextView targetprice, TextView netamount, TextView totalsharesbought)
        {
            string TsB = totalsharesbought.Text;
            string CP = targetperc.Text;
            string NA = netamount.Text;

            try
            {
                // The same literal filter as the cut-price handler. Unlisted non-numeric text ends
                // in the FormatException handler.
                if ((TsB != "") && (TsB != "00") && (TsB != ".") && (CP != "") && (CP != "0") && (CP != ".") && (NA != "") && (NA != "0") && (NA != "."))
                {
                    double lTsB = Convert.ToDouble(TsB);
                    double lCP = Convert.ToDouble(CP);
                    double lNA = Convert.ToDouble(NA);

                    // This reverses the lower-tier fee formula of the cut-price handler. Proceeds
                    // there are gross * (1 - 0.00615) - 22.40, so the price is (22.40 + net * (1 +
                    // percent/100)) / (shares * 0.99385).
                    double resultB = (22.40 + lNA + (lNA * (lCP / 100))) / (lTsB * 0.99385);
                    // This reverses the upper-tier formula: gross * (1 - 0.00895) = net * (1 +
                    // percent/100), so the divisor is shares * 0.99105.
                    double resultB1 = (lNA + (lNA * (lCP / 100))) / (lTsB * 0.99105);

                    // The tier is chosen from the gross at the upper-tier price. For example, 1000
                    // shares, a net amount of 10000 and 10 percent give 11000 / 991.05, about
                    // 11.0993 per share, and a gross of about 11099. That exceeds 8000, so the
                    // upper-tier price is shown.
                    double resultS1 = lTsB * resultB1;

                    if (resultS1 > 8000)
                    {
                        // target
                        if (resultB1 > 999)
                        {
                            // Prices above 999 use the "0,0.0000" format so a group separator
                            // appears. Otherwise four plain decimals are used.
                            targetprice.Text = resultB1.ToString("0,0.0000");
                        }
                        else
                        {
                            targetprice.Text = resultB1.ToString("0.0000");
                        }

                        // The currency gain is percent times net amount, independent of the tier.
                        // For example, 10 * 10000 / 100 = 1000, shown as "1,000.0000".
                        double lTargPerc1 = ((lCP * lNA) / 100);
                        if (lTargPerc1 > 999)
                        {
                            targetpercamount.Text = lTargPerc1.ToString("0,0.0000");
                        }
                        else
                        {
                            targetpercamount.Text = lTargPerc1.ToString("0.0000");
                        }
                    }
                    else
                    {
                        if (resultB > 999)
                        {
                            targetprice.Text = resultB.ToString("0,0.0000");
                        }
                        else
                        {
                            targetprice.Text = resultB.ToString("0.0000");
                        }

                        double lTargPerc1 = ((lCP * lNA) / 100);
                        if (lTargPerc1 > 999)
                        {
                            targetpercamount.Text = lTargPerc1.ToString("0,0.0000");
                        }
                        else
                        {
                            targetpercamount.Text = lTargPerc1.ToString("0.0000");
                        }
                    }
                }
                else
                {
                    // Placeholder or empty input blanks both target outputs, which hides the
                    // percent-side ratio below.
                    targetprice.Text = "";
                    targetpercamount.Text = "";
                }

                // R:R Ratio
                if ((cutpercamount.Text != "") && (targetpercamount.Text != ""))
                {
                    // A ratio is shown only when the percent-side cut amount also has text. riskd2
                    // becomes the positive size of that cut loss.
                    rrrperc.Visibility = Android.Views.ViewStates.Visible;
                    string CPA1 = cutpercamount.Text;
                    riskd2 = (Convert.ToDouble(CPA1)) * -1;

                    string CPA2 = targetpercamount.Text;
                    double reward2 = Convert.ToDouble(CPA2);

                    // The ratio is the reward divided by the risk. For example, a target amount of
                    // 1000 against a cut amount of -500 is shown as "R/R Ratio: 2.0".
                    double rrrTPA = reward2 / riskd2;
                    rrrperc.Text = "R/R Ratio: " + rrrTPA.ToString("0.0");
                }
                else
                {
                    // Hiding the ratio here leaves riskd2 at its previous value.
                    rrrperc.Visibility = Android.Views.ViewStates.Gone;
                }
            }
            catch (System.FormatException ex)
            {
                // Only the exception type is printed to the console. The message goes to the
                // toast.
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Given a cut percent, finds the sale price at which proceeds after fees fall that far
        /// below the net amount. It writes the price and the currency loss into cutpercamount, then
        /// refreshes the percent-side ratio and riskd2. It shares its fee inversion with
        /// Targetperctextchanged and differs only in forcing the percent negative.
        /// </summary>
        private void Cutperctextchanged(EditText cutperc, TextView cutprice, TextView netamount, TextView totalsharesbought)
        {
            string TsB = totalsharesbought.Text;
            string CP = cutperc.Text;
            string NA = netamount.Text;

            try
            {
                // Besides the usual placeholders, a lone "-" or "-." is also filtered out. Those
                // are what a field shows while a negative number is being typed, and letting them
                // through would raise a FormatException and a toast on every keystroke.
                if ((TsB != "") && (TsB != "00") && (TsB != ".") && (CP != "") && (CP != "0") && (CP != ".") && (CP != "-") && (NA != "") && (NA != "0") && (NA != ".") && (CP != "-."))
                {
                    double lTsB = Convert.ToDouble(TsB);

                    double lCP = 0;
                    // The raw percent may be typed with or without a minus sign.
                    double lCP1 = Convert.ToDouble(CP);

                    // Any positive entry is flipped, so "5" and "-5" both mean a 5 percent cut.
                    // Zero stays zero.
                    if (lCP1 > 0)
                    {
                        // just to make sur that the input will be NEGATIVE
                        lCP = lCP1 * -1;
                    }
                    else
                    {
                        lCP = lCP1;
                    }
                    
                    double lNA = Convert.ToDouble(NA);

                    // These are the same two inverted fee formulas as the target handler, with a
                    // percent that is now never positive. For example, 1000 shares, a net amount
                    // of 10000 and -5 give 9500 / 991.05, about 9.5858, for resultB1.
                    double resultB = (22.40 + lNA + (lNA * (lCP / 100))) / (lTsB * 0.99385);
                    double resultB1 = (lNA + (lNA * (lCP / 100))) / (lTsB * 0.99105);

                    // The gross at the upper-tier price picks the tier. In the example, 1000 *
                    // 9.5858 is about 9586, which is above 8000. With 100 shares and a net amount
                    // of 1000 the gross is about 959, so the lower tier applies: (22.40 + 950) /
                    // 99.385, about 9.7842.
                    double resultS1 = lTsB * resultB1;

                    if (resultS1 > 8000)
                    {
                        // cut
                        if (resultB1 > 999)
                        {
                            cutprice.Text = resultB1.ToString("0,0.0000");
                        }
                        else
                        {
                            cutprice.Text = resultB1.ToString("0.0000");
                        }

                        // The currency loss is the negative percent times the net amount. For
                        // example, -5 * 10000 / 100 = -500, shown as "-500.0000".
                        double lSLP1 = ((lCP * lNA) / 100);
                        // Only losses beyond -999 get group separators.
                        if (lSLP1 < -999)
                        {
                            cutpercamount.Text = lSLP1.ToString("0,0.0000");
                        }
                        else
                        {
                            cutpercamount.Text = lSLP1.ToString("0.0000");
                        }
                    }
                    else
                    {
                        if (resultB > 999)
                        {
                            cutprice.Text = resultB.ToString("0,0.0000");
                        }
                        else
                        {
                            cutprice.Text = resultB.ToString("0.0000");
                        }

                        double lSLP1 = ((lCP * lNA) / 100);
                        if (lSLP1 < -999)
                        {
                            cutpercamount.Text = lSLP1.ToString("0,0.0000");
                        }
                        else
                        {
                            cutpercamount.Text = lSLP1.ToString("0.0000");
                        }
                    }
                }
                else
                {
                    // Clearing the cut price and amount also resets riskd2, so no stale risk
                    // outlives an empty input.
                    cutprice.Text = "";
                    cutpercamount.Text = "";
                    riskd2 = 0;
                }

                // R:R Ratio
                if ((cutpercamount.Text != "") && (targetpercamount.Text != ""))
                {
                    // This is the same ratio step as in Targetperctextchanged, so whichever side
                    // is edited last recomputes the shared rrrperc view.
                    rrrperc.Visibility = Android.Views.ViewStates.Visible;
                    string CPA1 = cutpercamount.Text;
                    riskd2 = (Convert.ToDouble(CPA1)) * -1;

                    string CPA2 = targetpercamount.Text;
                    double reward2 = Convert.ToDouble(CPA2);

                    double rrrTPA = reward2 / riskd2;
                    rrrperc.Text = "R/R Ratio: " + rrrTPA.ToString("0.0");
                }
                else if (cutpercamount.Text != "")
                {
                    // Without a target amount the ratio stays hidden, but riskd2 still follows the
                    // latest cut amount.
                    string CPA = cutpercamount.Text;
                    riskd2 = (Convert.ToDouble(CPA)) * -1;

                    rrrperc.Visibility = Android.Views.ViewStates.Gone;
                }
                else
                {
                    // No cut amount means no risk to record.
                    rrrperc.Visibility = Android.Views.ViewStates.Gone;
                    riskd2 = 0;
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }


        /// <summary>
        /// Computes the cost of a buy from share count and price. Fees are a commission with a
        /// floor of 20, VAT on that commission, and psefee and sccp on the gross. It writes each
        /// fee, the gross, the total fees, the net amount paid and the average cost per share. A
        /// price of exactly "00" is treated as a stock dividend instead, and any other placeholder
        /// blanks every output.
        /// </summary>
        private void Buytextchanged(EditText buyshare, EditText buyprice, TextView aveprice, TextView netamount, TextView tvcomm,
                            TextView tvvat, TextView tvpse, TextView tvsccp, TextView tvgross, TextView tvtotfees, TextView breakeven,
                            TextView txbuy)
        {
            try
            { 
                // new codes
                string buyshares = buyshare.Text;
                string buyprices = buyprice.Text;

                // "0." and "00" are excluded from the price here in addition to the usual
                // placeholders. "00" has its own branch below.
                if ((buyshares != "") && (buyshares != "0") && (buyshares != ".") && (buyprices != "") && (buyprices != "0") && (buyprices != ".") && (buyprices != "0.") && (buyprices != "00"))
                {
                    // The label and its green colour are reset on every valid calculation, undoing
                    // the orange stock-dividend state.
                    txbuy.Text = "Buy";
                    txbuy.SetTextColor(new Android.Content.Res.ColorStateList(new int[][] { new int[] { } },
                                            new int[] { Android.Graphics.Color.ParseColor("#228b22") }));

                    double lshares = Convert.ToDouble(buyshares);
                    double lprice = Convert.ToDouble(buyprices);

                    // The gross is shares times price. It is the base for commission, psefee and
                    // sccp.
                    double resultB = lshares * lprice;
                    // This commission is only a candidate. It is used only if it exceeds 20.
                    double commcalc2 = resultB * commission;

                    // commission min 20 pesos
                    if (commcalc2 > 20)
                    {
                        // VAT applies to the commission, not to the gross. psefee and sccp apply
                        // to the gross.
                        double vatcalc = commcalc2 * vat;
                        double psecalc = resultB * psefee;
                        double sccpcalc = resultB * sccp;

                        // A buy adds fees to the gross, so the net paid is always at least the
                        // gross here.
                        double totfees = commcalc2 + vatcalc + psecalc + sccpcalc;
                        double netamt = resultB + totfees;
                        // The average divides the fee-inclusive cost by the share count. That
                        // figure is what the sell side later compares against as the buy average.
                        double ave = netamt / lshares;

                        // ave price
                        if (ave > 999)
                        {
                            // Averages above 999 get group separators and the " / share" suffix in
                            // both formats.
                            aveprice.Text = ave.ToString("0,0.0000") + " / share";
                        }
                        else
                        {
                            aveprice.Text = ave.ToString("0.0000") + " / share";
                        }

                        // netamt
                        if (netamt > 999)
                        {
                            netamount.Text = netamt.ToString("0,0.0000");
                        }
                        else
                        {
                            netamount.Text = netamt.ToString("0.0000");
                        }

                        // commission
                        tvcomm.Text = commcalc2.ToString("0.0000");

                        // VAT
                        tvvat.Text = vatcalc.ToString("0.0000");

                        // PSE
                        tvpse.Text = psecalc.ToString("0.0000");

                        // SCCP
                        tvsccp.Text = sccpcalc.ToString("0.0000");

                        // gross amount
                        if (resultB > 999)
                        {
                            tvgross.Text = resultB.ToString("0,0.0000");
                        }
                        else
                        {
                            tvgross.Text = resultB.ToString("0.0000");
                        }

                        // total fees
                        if (totfees > 999)
                        {
                            tvtotfees.Text = totfees.ToString("0,0.0000");
                        }
                        else
                        {
                            tvtotfees.Text = totfees.ToString("0.0000");
                        }
                    }
                    else
                    {
                        // When the proportional commission is 20 or less it is replaced by exactly
                        // 20, and VAT is taken on 20. For example, a gross of 1000 at any rate
                        // below 0.02 takes this branch.
                        double commcalc4 = 20.00;

                        double vatcalc = commcalc4 * vat;
                        double psecalc = resultB * psefee;
                        double sccpcalc = resultB * sccp;

                        // Apart from the fixed commission, the fee sum and the average follow the
                        // same path as the branch above.
                        double totfees = commcalc4 + vatcalc + psecalc + sccpcalc;
                        double netamt = resultB + totfees;
                        double ave = netamt / lshares;

                        // ave price
                        if (ave > 999)
                        {
                            aveprice.Text = ave.ToString("0,0.0000") + " / share";
                        }
                        else
                        {
                            aveprice.Text = ave.ToString("0.0000") + " / share";
                        }

                        // netamt
                        if (netamt > 999)
                        {
                            netamount.Text = netamt.ToString("0,0.0000");
                        }
                        else
                        {
                            netamount.Text = netamt.ToString("0.0000");
                        }

                        // commission
                        tvcomm.Text = "20.0000";

                        // VAT
                        tvvat.Text = vatcalc.ToString("0.0000");

                        // PSE
                        tvpse.Text = psecalc.ToString("0.0000");

                        // SCCP
                        tvsccp.Text = sccpcalc.ToString("0.0000");

                        // gross amount
                        if (resultB > 999)
                        {
                            tvgross.Text = resultB.ToString("0,0.0000");
                        }
                        else
                        {
                            tvgross.Text = resultB.ToString("0.0000");
                        }

                        // total fees
                        if (totfees > 999)
                        {
                            tvtotfees.Text = totfees.ToString("0,0.0000");
                        }
                        else
                        {
                            tvtotfees.Text = totfees.ToString("0.0000");
                        }
                    }
                }
                else if ((buyshares != "") && (buyshares != "0") && (buyshares != ".") && (buyprices == "00"))
                {
                    // A price of "00" marks a stock dividend. The label turns orange and the cost
                    // outputs are blanked, because no purchase price applies.
                    txbuy.Text = "Stock Dividend";
                    txbuy.SetTextColor(new Android.Content.Res.ColorStateList(new int[][] { new int[] { } },
                                            new int[] { Android.Graphics.Color.ParseColor("#ffa500") }));

                    aveprice.Text = "";
                    netamount.Text = "";
                    tvtotfees.Text = "";

                    // totalamount is filled with "0" only when it is empty, so an existing total
                    // is kept.
                    if (totalamount.Text == "")
                    {
                        totalamount.Text = "0";
                    }
                }
                else
                {
                    // Any other incomplete input restores the plain Buy label and blanks every
                    // output. The other handlers read empty text from these views as "nothing to
                    // compute".
                    txbuy.Text = "Buy";
                    txbuy.SetTextColor(new Android.Content.Res.ColorStateList(new int[][] { new int[] { } },
                                            new int[] { Android.Graphics.Color.ParseColor("#228b22") }));

                    aveprice.Text = "";
                    netamount.Text = "";
                    tvcomm.Text = "";
                    tvvat.Text = "";
                    tvpse.Text = "";
                    tvsccp.Text = "";
                    tvgross.Text = "";
                    tvtotfees.Text = "";
                }
            }
            catch (System.FormatException ex)
            {
                // Only the exception type reaches the console. The toast carries the message.
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }


        /// <summary>
        /// Recomputes the buy totals with a single manually entered fee in place of the calculated
        /// commission, VAT, psefee and sccp. The share and price texts are parsed without the
        /// placeholder filter, so empty or non-numeric text there, or in the fee field, ends in the
        /// FormatException handler. The gross view is left as it was.
        /// </summary>
        private void BuyManualFeetextchanged(EditText buymfee, EditText buyshare, EditText buyprice, TextView aveprice, TextView netamount, TextView tvcomm,
                                            TextView tvvat, TextView tvpse, TextView tvsccp, TextView tvtotfees)
        {
            string buyshares = buyshare.Text;
            string buyprices = buyprice.Text;
            string netamt = netamount.Text;

            try
            {
                // Nothing happens until netamount already shows a value, such as after
                // Buytextchanged or Getbuyfeesformanual filled it. Until then the manual fee is
                // ignored.
                if (netamt != "")
                {
                    // The separate fee views are zeroed, because the manual fee replaces all of
                    // them.
                    tvcomm.Text = "0.0000";
                    tvvat.Text = "0.0000";
                    tvpse.Text = "0.0000";
                    tvsccp.Text = "0.0000";

                    // The gross is recomputed from the raw texts rather than read from a view.
                    double lshares = Convert.ToDouble(buyshares);
                    double lprice = Convert.ToDouble(buyprices);

                    double resultB = lshares * lprice;

                    string mfee = buymfee.Text;
                    double lmfee = Convert.ToDouble(mfee);

                    // The manual fee is the whole fee. For example, 100 shares at 10 with a fee of
                    // 25 gives a net of 1025 and an average of 10.2500.
                    double totfees = lmfee;
                    double netamt2 = resultB + lmfee;
                    // Dividing by the share count gives the average. A share text of "0" gives
                    // infinity here rather than an exception.
                    double ave = netamt2 / lshares;

                    // ave price
                    if (ave > 999)
                    {
                        aveprice.Text = ave.ToString("0,0.0000") + " / share";
                    }
                    else
                    {
                        aveprice.Text = ave.ToString("0.0000") + " / share";
                    }

                    // netamt
                    if (netamt2 > 999)
                    {
                        netamount.Text = netamt2.ToString("0,0.0000");
                    }
                    else
                    {
                        netamount.Text = netamt2.ToString("0.0000");
                    }

                    // total fees
                    if (totfees > 999)
                    {
                        tvtotfees.Text = totfees.ToString("0,0.0000");
                    }
                    else
                    {
                        tvtotfees.Text = totfees.ToString("0.0000");
                    }
                }
            }
            catch (System.FormatException ex)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Runs the same automatic fee calculation as Buytextchanged, but reads the price from a
        /// TextView. There is no label change, no stock-dividend branch and no clearing branch, so
        /// invalid input leaves the outputs untouched. There is no try/catch, so a FormatException
        /// from the parse propagates to the caller.
        /// </summary>
        private void Getbuyfeesformanual(TextView buyhprice, EditText buyshare, TextView aveprice, TextView netamount, TextView tvcomm,
                                        TextView tvvat, TextView tvpse, TextView tvsccp, TextView tvgross, TextView tvtotfees)
        {
            string buyshares = buyshare.Text;
            string buyhprices = buyhprice.Text;

            // Only when both texts pass this filter are any outputs written.
            if ((buyshares != "") && (buyshares != "0") && (buyshares != ".") && (buyhprices != "") && (buyhprices != "0") && (buyhprices != ".") && (buyhprices != "0.") && (buyhprices != "00"))
            {
                double lshares = Convert.ToDouble(buyshares);
                double lprice = Convert.ToDouble(buyhprices);

                double resultB = lshares * lprice;
                // Above 20 the proportional commission is used. Otherwise the branch below uses a
                // flat 20.
                double commcalc2 = resultB * commission;

                // commission min 20 pesos
                if (commcalc2 > 20)
                {
                    double vatcalc = commcalc2 * vat;
                    double psecalc = resultB * psefee;
                    double sccpcalc = resultB * sccp;

                    double totfees = commcalc2 + vatcalc + psecalc + sccpcalc;
                    double netamt = resultB + totfees;
                    double ave = netamt / lshares;

                    // ave price
                    if (ave > 999)
                    {
                        aveprice.Text = ave.ToString("0,0.0000") + " / share";
                    }
                    else
                    {
                        aveprice.Text = ave.ToString("0.0000") + " / share";
                    }

                    // netamt
                    if (netamt > 999)
                    {
                        netamount.Text = netamt.ToString("0,0.0000");
                    }
                    else
                    {
                        netamount.Text = netamt.ToString("0.0000");
                    }

                    // commission
                    tvcomm.Text = commcalc2.ToString("0.0000");

                    // VAT
                    tvvat.Text = vatcalc.ToString("0.0000");

                    // PSE
                    tvpse.Text = psecalc.ToString("0.0000");

                    // SCCP
                    tvsccp.Text = sccpcalc.ToString("0.0000");

                    // gross amount
                    if (resultB > 999)
                    {
                        tvgross.Text = resultB.ToString("0,0.0000");
                    }
                    else
                    {
                        tvgross.Text = resultB.ToString("0.0000");
                    }

                    // total fees
                    if (totfees > 999)
                    {
                        tvtotfees.Text = totfees.ToString("0,0.0000");
                    }
                    else
                    {
                        tvtotfees.Text = totfees.ToString("0.0000");
                    }
                }
                else
                {
                    // Flat 20 commission with VAT on 20, matching the floor in Buytextchanged.
                    double commcalc4 = 20.00;

                    double vatcalc = commcalc4 * vat;
                    double psecalc = resultB * psefee;
                    double sccpcalc = resultB * sccp;

                    double totfees = commcalc4 + vatcalc + psecalc + sccpcalc;
                    double netamt = resultB + totfees;
                    double ave = netamt / lshares;

                    // ave price
                    if (ave > 999)
                    {
                        aveprice.Text = ave.ToString("0,0.0000") + " / share";
                    }
                    else
                    {
                        aveprice.Text = ave.ToString("0.0000") + " / share";
                    }

                    // netamt
                    if (netamt > 999)
                    {
                        netamount.Text = netamt.ToString("0,0.0000");
                    }
                    else
                    {
                        netamount.Text = netamt.ToString("0.0000");
                    }

                    // commission
                    tvcomm.Text = "20.0000";

                    // VAT
                    tvvat.Text = vatcalc.ToString("0.0000");

                    // PSE
                    tvpse.Text = psecalc.ToString("0.0000");

                    // SCCP
                    tvsccp.Text = sccpcalc.ToString("0.0000");

                    // gross amount
                    if (resultB > 999)
                    {
                        tvgross.Text = resultB.ToString("0,0.0000");
                    }
                    else
                    {
                        tvgross.Text = resultB.ToString("0.0000");
                    }

                    // total fees
                    if (totfees > 999)
                    {
                        tvtotfees.Text = totfees.ToString("0,0.0000");
                    }
                    else
                    {
                        tvtotfees.Text = totfees.ToString("0.0000");
                    }
                }
            }
        }


        /// <summary>
        /// Shows the paste button for one sell row only while that row's share field is empty and
        /// there are shares on hand to paste. The literal "00" counts as having none.
        /// </summary>
        private void Sellsharestextchanged(TextView sharesonhand, EditText sellshare, ImageButton sellpaste)
        {
            // All three conditions are needed. Once the user types a count, or the on-hand text is
            // empty or "00", the button is hidden.
            if ((sellshare.Text == "") && (sharesonhand.Text != "") && (sharesonhand.Text != "00"))
            {
                sellpaste.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                sellpaste.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Sets each of the seven paste buttons from its own sell-share field alone: visible when
        /// that field is empty, hidden otherwise. The on-hand text is not checked, unlike
        /// Sellsharestextchanged.
        /// </summary>
        private void btnsellpastevisible()
        {
            // The seven pairs are handled identically and independently, sellshares1 with
            // btnsellpaste1 through sellshares7 with btnsellpaste7.
            if (sellshares1.Text == "")
            {
                btnsellpaste1.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                btnsellpaste1.Visibility = Android.Views.ViewStates.Gone;
            }

            if (sellshares2.Text == "")
            {
                btnsellpaste2.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                btnsellpaste2.Visibility = Android.Views.ViewStates.Gone;
            }

            if (sellshares3.Text == "")
            {
                btnsellpaste3.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                btnsellpaste3.Visibility = Android.Views.ViewStates.Gone;
            }

            if (sellshares4.Text == "")
            {
                btnsellpaste4.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                btnsellpaste4.Visibility = Android.Views.ViewStates.Gone;
            }

            if (sellshares5.Text == "")
            {
                btnsellpaste5.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                btnsellpaste5.Visibility = Android.Views.ViewStates.Gone;
            }

            if (sellshares6.Text == "")
            {
                btnsellpaste6.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                btnsellpaste6.Visibility = Android.Views.ViewStates.Gone;
            }

            if (sellshares7.Text == "")
            {
                btnsellpaste7.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                btnsellpaste7.Visibility = Android.Views.ViewStates.Gone;
            }
        }

        /// <summary>
        /// Hides all seven paste buttons, whatever their share fields contain.
        /// </summary>
        private void btnsellpastegone()
        {
            btnsellpaste1.Visibility = Android.Views.ViewStates.Gone;
            btnsellpaste2.Visibility = Android.Views.ViewStates.Gone;
            btnsellpaste3.Visibility = Android.Views.ViewStates.Gone;
            btnsellpaste4.Visibility = Android.Views.ViewStates.Gone;
            btnsellpaste5.Visibility = Android.Views.ViewStates.Gone;
            btnsellpaste6.Visibility = Android.Views.ViewStates.Gone;
            btnsellpaste7.Visibility = Android.Views.ViewStates.Gone;
        }


        /// <summary>
        /// Computes a sale's proceeds from shares and price after commission (floor 20), VAT,
        /// psefee, sccp and salestax, then the gain or loss against a buy average. The buy average
        /// is taken from sellbuyave, or from totalaverageprice when sellbuyave is empty, and is
        /// written back into sellbuyave. A buy average of "0" still yields proceeds but no gain.
        /// Any other incomplete input blanks every output, sellbuyave included.
        /// </summary>
        private void Selltextchanged(EditText sellshare, EditText sellprice, TextView aveprice, TextView netamount, TextView tvcomm,
                                    TextView tvvat, TextView tvpse, TextView tvsccp, TextView tvsalestax, TextView tvgross, TextView tvtotfees,
                                    TextView sellgain, TextView sellgainperc, TextView totalaverageprice, TextView sellbuyave, TextView gainlosssulat)
        {
            try
            {
                // new codes
                string sellshares = sellshare.Text;
                // The buy average is read before the fallback below, so the literal checks see
                // whichever source is chosen.
                string sellprices = sellprice.Text;
                // This initial value is overwritten by the if/else that follows, which picks the
                // actual source.
                string sellbuyprices = sellbuyave.Text;

                // An empty sell-side average falls back to the overall average. Because of the
                // write-back below, that value then sticks until the fields are cleared.
                if (sellbuyave.Text == "")
                {
                    sellbuyprices = totalaverageprice.Text;
                }
                else
                {
                    sellbuyprices = sellbuyave.Text;
                }

                // The full calculation needs a buy average other than "0", because the gain
                // divides by it. "0" goes to the branch after this one.
                if ((sellshares != "") && (sellshares != "0") && (sellshares != ".") && (sellprices != "") && (sellprices != "0") && (sellprices != ".") && (sellprices != "0.") && (sellbuyprices != "") && (sellbuyprices != "0") && (sellbuyprices != "."))
                {
                    // other "total" needed conversion
                    double lshares = Convert.ToDouble(sellshares, System.Globalization.CultureInfo.CurrentCulture);
                    double lprice = Convert.ToDouble(sellprices, System.Globalization.CultureInfo.CurrentCulture);
                    double lbuyave = Convert.ToDouble(sellbuyprices, System.Globalization.CultureInfo.CurrentCulture);

                    // Writing the chosen average back makes the fallback value visible and keeps
                    // it for later calls.
                    sellbuyave.Text = sellbuyprices;

                    // amount
                    double result1S = lshares * lprice;
                    // The proportional commission on the gross is used only if it exceeds 20.
                    double commcalcS = result1S * commission;

                    // commission
                    if (commcalcS > 20)
                    {
                        // fees
                        double vatcalc1S = commcalcS * vat;
                        double psecalc1S = result1S * psefee;
                        double sccpcalc1S = result1S * sccp;
                        // A sale also carries salestax on the gross, which a buy does not.
                        double stcalc1S = result1S * salestax;

                        double totfees1S = commcalcS + vatcalc1S + psecalc1S + sccpcalc1S + stcalc1S;
                        // A sale subtracts fees from the gross, the reverse of a buy.
                        double netamt1S = result1S - totfees1S;
                        // The net proceeds per share are compared with the buy average below.
                        double ave1S = netamt1S / lshares;

                        // ave price
                        if (ave1S > 999)
                        {
                            aveprice.Text = ave1S.ToString("0,0.0000") + " / share";
                        }
                        else
                        {
                            aveprice.Text = ave1S.ToString("0.0000") + " / share";
                        }

                        // netamt
                        if (netamt1S > 999)
                        {
                            netamount.Text = netamt1S.ToString("0,0.0000");
                        }
                        else
                        {
                            netamount.Text = netamt1S.ToString("0.0000");
                        }

                        // commission
                        tvcomm.Text = commcalcS.ToString("0.0000");

                        // VAT
                        tvvat.Text = vatcalc1S.ToString("0.0000");

                        // PSE
                        tvpse.Text = psecalc1S.ToString("0.0000");

                        // SCCP
                        tvsccp.Text = sccpcalc1S.ToString("0.0000");

                        // sales tax
                        tvsalestax.Text = stcalc1S.ToString("0.0000");

                        // gross amount
                        if (result1S > 999)
                        {
                            tvgross.Text = result1S.ToString("0,0.0000");
                        }
                        else
                        {
                            tvgross.Text = result1S.ToString("0.0000");
                        }

                        // total fees
                        if (totfees1S > 999)
                        {
                            tvtotfees.Text = totfees1S.ToString("0,0.0000");
                        }
                        else
                        {
                            tvtotfees.Text = totfees1S.ToString("0.0000");
                        }

                        // GainLoss calculation
                        double lgainloss1S = (ave1S - lbuyave) / lbuyave;
                        // The ratio is (net proceeds per share - buy average) / buy average. For
                        // example, a buy average of 10 and net proceeds of 10.5 per share give
                        // 0.05, shown as "5.00%".
                        double lgainlosspercentage1S = lgainloss1S * 100;
                        sellgainperc.Text = lgainlosspercentage1S.ToString("0.00") + "%";

                        // Total Gain Loss
                        double gainlosstot1S = lgainloss1S * lbuyave * lshares;
                        // (ave - buyave) / buyave * buyave * shares reduces to (ave - buyave) *
                        // shares. In the example with 1000 shares that is 500, shown as
                        // "500.0000". A ratio of exactly zero counts as a gain.
                        if (lgainloss1S < 0)
                        {
                            sellgain.SetTextColor(Android.Graphics.Color.Red);
                            sellgainperc.SetTextColor(Android.Graphics.Color.Red);
                            gainlosssulat.Text = "Loss";

                            // Losses get group separators only below -999, mirroring the above-999
                            // rule for gains.
                            if (gainlosstot1S < -999)
                            {
                                sellgain.Text = gainlosstot1S.ToString("0,0.0000");
                            }
                            else
                            {
                                sellgain.Text = gainlosstot1S.ToString("0.0000");
                            }
                        }
                        else
                        {
                            sellgain.SetTextColor(Android.Graphics.Color.ForestGreen);
                            sellgainperc.SetTextColor(Android.Graphics.Color.ForestGreen);
                            gainlosssulat.Text = "Gain";

                            if (gainlosstot1S > 999)
                            {
                                sellgain.Text = gainlosstot1S.ToString("0,0.0000");
                            }
                            else
                            {
                                sellgain.Text = gainlosstot1S.ToString("0.0000");
                            }
                        }
                    }
                    else
                    {
                        // fees
                        double commcalc4S = 20.00;

                        // Below the floor the commission is a flat 20, displayed as "20.00" rather
                        // than the four-decimal form used elsewhere.
                        double vatcalc1S = commcalc4S * vat;
                        double psecalc1S = result1S * psefee;
                        double sccpcalc1S = result1S * sccp;
                        double stcalc1S = result1S * salestax;

                        // The flat commission joins the other fees in the same sum, and the
                        // proceeds and gain steps are the same as in the branch above.
                        double totfees1S = commcalc4S + vatcalc1S + psecalc1S + sccpcalc1S + stcalc1S;
                        double netamt1S = result1S - totfees1S;
                        double ave1S = netamt1S / lshares;

                        // ave price
                        if (ave1S > 999)
                        {
                            aveprice.Text = ave1S.ToString("0,0.0000") + " / share";
                        }
                        else
                        {
                            aveprice.Text = ave1S.ToString("0.0000") + " / share";
                        }

                        // netamt
                        if (netamt1S > 999)
                        {
                            netamount.Text = netamt1S.ToString("0,0.0000");
                        }
                        else
                        {
                            netamount.Text = netamt1S.ToString("0.0000");
                        }

                        // commission
                        tvcomm.Text = "20.00";

                        // VAT
                        tvvat.Text = vatcalc1S.ToString("0.0000");

                        // PSE
                        tvpse.Text = psecalc1S.ToString("0.0000");

                        // SCCP
                        tvsccp.Text = sccpcalc1S.ToString("0.0000");

                        // sales tax
                        tvsalestax.Text = stcalc1S.ToString("0.0000");

                        // gross amount
                        if (result1S > 999)
                        {
                            tvgross.Text = result1S.ToString("0,0.0000");
                        }
                        else
                        {
                            tvgross.Text = result1S.ToString("0.0000");
                        }

                        // total fees
                        if (totfees1S > 999)
                        {
                            tvtotfees.Text = totfees1S.ToString("0,0.0000");
                        }
                        else
                        {
                            tvtotfees.Text = totfees1S.ToString("0.0000");
                        }

                        // GainLoss calculation
                        double lgainloss1S = (ave1S - lbuyave) / lbuyave;
                        // The gain step is the same as in the upper-commission branch: the percent
                        // from the per-share difference, then the total from it.
                        double lgainlosspercentage1S = lgainloss1S * 100;
                        sellgainperc.Text = lgainlosspercentage1S.ToString("0.00") + "%";

                        // Total Gain Loss
                        double gainlosstot1S = lgainloss1S * lbuyave * lshares;
                        // Red with "Loss" for a negative ratio. Otherwise forest green with
                        // "Gain".
                        if (lgainloss1S < 0)
                        {
                            sellgain.SetTextColor(Android.Graphics.Color.Red);
                            sellgainperc.SetTextColor(Android.Graphics.Color.Red);
                            gainlosssulat.Text = "Loss";

                            if (gainlosstot1S < -999)
                            {
                                sellgain.Text = gainlosstot1S.ToString("0,0.0000");
                            }
                            else
                            {
                                sellgain.Text = gainlosstot1S.ToString("0.0000");
                            }
                        }
                        else
                        {
                            sellgain.SetTextColor(Android.Graphics.Color.ForestGreen);
                            sellgainperc.SetTextColor(Android.Graphics.Color.ForestGreen);
                            gainlosssulat.Text = "Gain";

                            if (gainlosstot1S > 999)
                            {
                                sellgain.Text = gainlosstot1S.ToString("0,0.0000");
                            }
                            else
                            {
                                sellgain.Text = gainlosstot1S.ToString("0.0000");
                            }
                        }
                    }
                }
                else if ((sellshares != "") && (sellshares != "0") && (sellshares != ".") && (sellprices != "") && (sellprices != "0") && (sellprices != ".") && (sellprices != "0.") && (sellbuyprices == "0"))
                {
                    // other "total" needed conversion
                    double lshares = Convert.ToDouble(sellshares, System.Globalization.CultureInfo.CurrentCulture);
                    // A buy average of "0" gets fees and net proceeds only. The gain block is
                    // absent, because it divides by the buy average, so the gain views keep
                    // whatever they showed before.
                    double lprice = Convert.ToDouble(sellprices, System.Globalization.CultureInfo.CurrentCulture);
                    double lbuyave = Convert.ToDouble(sellbuyprices, System.Globalization.CultureInfo.CurrentCulture);

                    // "0" is written back, so later calls keep taking this branch until the field
                    // changes.
                    sellbuyave.Text = sellbuyprices;

                    double result1S = lshares * lprice;
                    double commcalcS = result1S * commission;

                    // commission
                    if (commcalcS > 20)
                    {
                        // fees
                        double vatcalc1S = commcalcS * vat;
                        double psecalc1S = result1S * psefee;
                        double sccpcalc1S = result1S * sccp;
                        double stcalc1S = result1S * salestax;

                        double totfees1S = commcalcS + vatcalc1S + psecalc1S + sccpcalc1S + stcalc1S;
                        double netamt1S = result1S - totfees1S;
                        // The proceeds steps are the same as in the main branch: gross minus all
                        // fees, then divided by shares.
                        double ave1S = netamt1S / lshares;

                        // ave price
                        if (ave1S > 999)
                        {
                            aveprice.Text = ave1S.ToString("0,0.0000") + " / share";
                        }
                        else
                        {
                            aveprice.Text = ave1S.ToString("0.0000") + " / share";
                        }

                        // netamt
                        if (netamt1S > 999)
                        {
                            netamount.Text = netamt1S.ToString("0,0.0000");
                        }
                        else
                        {
                            netamount.Text = netamt1S.ToString("0.0000");
                        }

                        // commission
                        tvcomm.Text = commcalcS.ToString("0.0000");

                        // VAT
                        tvvat.Text = vatcalc1S.ToString("0.0000");

                        // PSE
                        tvpse.Text = psecalc1S.ToString("0.0000");

                        // SCCP
                        tvsccp.Text = sccpcalc1S.ToString("0.0000");

                        // sales tax
                        tvsalestax.Text = stcalc1S.ToString("0.0000");

                        // gross amount
                        if (result1S > 999)
                        {
                            tvgross.Text = result1S.ToString("0,0.0000");
                        }
                        else
                        {
                            tvgross.Text = result1S.ToString("0.0000");
                        }

                        // total fees
                        if (totfees1S > 999)
                        {
                            tvtotfees.Text = totfees1S.ToString("0,0.0000");
                        }
                        else
                        {
                            tvtotfees.Text = totfees1S.ToString("0.0000");
                        }
                    }
                    else
                    {
                        // fees
                        double commcalc4S = 20.00;

                        // With the flat 20 commission, VAT is 20 times vat, and the other fees
                        // still scale with the gross.
                        double vatcalc1S = commcalc4S * vat;
                        double psecalc1S = result1S * psefee;
                        double sccpcalc1S = result1S * sccp;
                        double stcalc1S = result1S * salestax;

                        double totfees1S = commcalc4S + vatcalc1S + psecalc1S + sccpcalc1S + stcalc1S;
                        double netamt1S = result1S - totfees1S;
                        double ave1S = netamt1S / lshares;

                        // ave price
                        if (ave1S > 999)
                        {
                            aveprice.Text = ave1S.ToString("0,0.0000") + " / share";
                        }
                        else
                        {
                            aveprice.Text = ave1S.ToString("0.0000") + " / share";
                        }

                        // netamt
                        if (netamt1S > 999)
                        {
                            netamount.Text = netamt1S.ToString("0,0.0000");
                        }
                        else
                        {
                            netamount.Text = netamt1S.ToString("0.0000");
                        }

                        // commission
                        tvcomm.Text = "20.00";

                        // VAT
                        tvvat.Text = vatcalc1S.ToString("0.0000");

                        // PSE
                        tvpse.Text = psecalc1S.ToString("0.0000");

                        // SCCP
                        tvsccp.Text = sccpcalc1S.ToString("0.0000");

                        // sales tax
                        tvsalestax.Text = stcalc1S.ToString("0.0000");

                        // gross amount
                        if (result1S > 999)
                        {
                            tvgross.Text = result1S.ToString("0,0.0000");
                        }
                        else
                        {
                            tvgross.Text = result1S.ToString("0.0000");
                        }

                        // total fees
                        if (totfees1S > 999)
                        {
                            tvtotfees.Text = totfees1S.ToString("0,0.0000");
                        }
                        else
                        {
                            tvtotfees.Text = totfees1S.ToString("0.0000");
                        }
                    }
                }
                else
                {
                    // Clearing sellbuyave means the next valid input falls back to
                    // totalaverageprice again.
                    sellbuyave.Text = "";
                    sellgainperc.Text = "";
                    sellgain.Text = "";
                    aveprice.Text = "";
                    netamount.Text = "";
                    tvcomm.Text = "";
                    tvvat.Text = "";
                    tvpse.Text = "";
                    tvsccp.Text = "";
                    tvgross.Text = "";
                    tvsalestax.Text = "";
                    tvtotfees.Text = "";
                }
            }
            catch (System.FormatException ex)
            {
                // Only the exception type reaches the console. The message is shown in the toast.
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", ex.GetType(), ex.Message);

                Toast.MakeText(this, ex.Message, ToastLength.Short).Show();
            }
        }

    }
}
