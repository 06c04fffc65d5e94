/*
 * Keeps the trade form's state across pauses, reacts to touch drags and edits, and reports
 * combined fee totals. On pause, every form text field is written under a fixed preference key.
 * Vertical drags hide or reveal the card bar. When the total average price changes, sell rows
 * whose saved buy average differs from it are flagged. The fee button sums the per-row fee and tax
 * fields into one dialog, while other text handlers pass the current totals to shared calculators.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Android;
using AndroidX.Core.App;
using Java.Lang;
using System;
using Android.Views;
using Android.Text;
using Android.Graphics;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Xamarin.Essentials;
using static Android.Views.View;
using Plugin.CurrentActivity;
using Android.Database;
using Android.Util;
using Dropbox.CoreApi.Android.Models;

namespace Miratix
{
    public partial class MainActivity : AppCompatActivity, IOnTouchListener
    {
        /// <summary>
        /// Saves the visible trade form into the preferences held by preflaman, so the same stock,
        /// broker, rows, dates and totals can be put back later. Any code that reads them back has
        /// to use exactly these key strings, which do not always match the field names: "buyshare1"
        /// comes from buyshares1 and "zcomm0" from tvbuycomm0.
        /// </summary>
        protected override void OnPause()
        {
            // One editor gathers all the writes, and nothing reaches the preferences until Apply
            // further down. That one commit saves the form as a single batch instead of one field
            // at a time.
            var editor = preflaman.Edit();

            // Every value is trimmed before storing, so leading or trailing spaces typed into a
            // field are not saved. An empty field is stored as an empty string, not left out.
            editor.PutString("stockkid", stockkid.Text.Trim());
            editor.PutString("stock", tvstockcode.Text.Trim());
            editor.PutString("broker", tvbroker.Text.Trim());
            editor.PutString("brokerh", brokerhidden.Text.Trim());
            editor.PutString("setup", tvsetup.Text.Trim());
            editor.PutString("setuph", setuphidden.Text.Trim());
            editor.PutString("datemodified", datemodified.Text.Trim());
            editor.PutString("closedba", closedba.Text.Trim());
            // Buy rows 1 to 10 each save three values under a shared numeric suffix: shares, price
            // and manual fee.
            editor.PutString("buyshare1", buyshares1.Text.Trim());
            editor.PutString("buyprice1", buyprice1.Text.Trim());
            editor.PutString("buymanualfee1", buymanualfee1.Text.Trim());
            editor.PutString("buyshare2", buyshares2.Text.Trim());
            editor.PutString("buyprice2", buyprice2.Text.Trim());
            editor.PutString("buymanualfee2", buymanualfee2.Text.Trim());
            editor.PutString("buyshare3", buyshares3.Text.Trim());
            editor.PutString("buyprice3", buyprice3.Text.Trim());
            editor.PutString("buymanualfee3", buymanualfee3.Text.Trim());
            editor.PutString("buyshare4", buyshares4.Text.Trim());
            editor.PutString("buyprice4", buyprice4.Text.Trim());
            editor.PutString("buymanualfee4", buymanualfee4.Text.Trim());
            editor.PutString("buyshare5", buyshares5.Text.Trim());
            editor.PutString("buyprice5", buyprice5.Text.Trim());
            editor.PutString("buymanualfee5", buymanualfee5.Text.Trim());
            editor.PutString("buyshare6", buyshares6.Text.Trim());
            editor.PutString("buyprice6", buyprice6.Text.Trim());
            editor.PutString("buymanualfee6", buymanualfee6.Text.Trim());
            editor.PutString("buyshare7", buyshares7.Text.Trim());
            editor.PutString("buyprice7", buyprice7.Text.Trim());
            editor.PutString("buymanualfee7", buymanualfee7.Text.Trim());
            editor.PutString("buyshare8", buyshares8.Text.Trim());
            editor.PutString("buyprice8", buyprice8.Text.Trim());
            editor.PutString("buymanualfee8", buymanualfee8.Text.Trim());
            editor.PutString("buyshare9", buyshares9.Text.Trim());
            editor.PutString("buyprice9", buyprice9.Text.Trim());
            editor.PutString("buymanualfee9", buymanualfee9.Text.Trim());
            editor.PutString("buyshare10", buyshares10.Text.Trim());
            editor.PutString("buyprice10", buyprice10.Text.Trim());
            editor.PutString("buymanualfee10", buymanualfee10.Text.Trim());
            // Sell rows 1 to 7 save four values each, one more than a buy row: the buy average
            // used for that sale, stored as "sellbuyaveN", is included.
            editor.PutString("sellshare1", sellshares1.Text.Trim());
            editor.PutString("sellprice1", sellprice1.Text.Trim());
            editor.PutString("sellbuyave1", sellbuyave1.Text.Trim());
            editor.PutString("sellmanualfee1", sellmanualfee1.Text.Trim());
            editor.PutString("sellshare2", sellshares2.Text.Trim());
            editor.PutString("sellprice2", sellprice2.Text.Trim());
            editor.PutString("sellbuyave2", sellbuyave2.Text.Trim());
            editor.PutString("sellmanualfee2", sellmanualfee2.Text.Trim());
            editor.PutString("sellshare3", sellshares3.Text.Trim());
            editor.PutString("sellprice3", sellprice3.Text.Trim());
            editor.PutString("sellbuyave3", sellbuyave3.Text.Trim());
            editor.PutString("sellmanualfee3", sellmanualfee3.Text.Trim());
            editor.PutString("sellshare4", sellshares4.Text.Trim());
            editor.PutString("sellprice4", sellprice4.Text.Trim());
            editor.PutString("sellbuyave4", sellbuyave4.Text.Trim());
            editor.PutString("sellmanualfee4", sellmanualfee4.Text.Trim());
            editor.PutString("sellshare5", sellshares5.Text.Trim());
            editor.PutString("sellprice5", sellprice5.Text.Trim());
            editor.PutString("sellbuyave5", sellbuyave5.Text.Trim());
            editor.PutString("sellmanualfee5", sellmanualfee5.Text.Trim());
            editor.PutString("sellshare6", sellshares6.Text.Trim());
            editor.PutString("sellprice6", sellprice6.Text.Trim());
            editor.PutString("sellbuyave6", sellbuyave6.Text.Trim());
            editor.PutString("sellmanualfee6", sellmanualfee6.Text.Trim());
            editor.PutString("sellshare7", sellshares7.Text.Trim());
            editor.PutString("sellprice7", sellprice7.Text.Trim());
            editor.PutString("sellbuyave7", sellbuyave7.Text.Trim());
            editor.PutString("sellmanualfee7", sellmanualfee7.Text.Trim());
            // The target and cut-loss inputs are saved as both a price and a percentage, so both
            // edit boxes come back exactly as typed.
            editor.PutString("targetprice", targetpriceedit.Text.Trim());
            editor.PutString("targetperc", targetpercedit.Text.Trim());
            editor.PutString("cutprice", cutpriceedit.Text.Trim());
            editor.PutString("cutperc", cutpercedit.Text.Trim());
            // Buy and sell dates alternate for rows 1 to 7. Buy rows 8 to 10 only have buy dates,
            // since only 7 sell rows exist.
            editor.PutString("buydate1", tvbuydate1.Text.Trim());
            editor.PutString("selldate1", tvselldate1.Text.Trim());
            editor.PutString("buydate2", tvbuydate2.Text.Trim());
            editor.PutString("selldate2", tvselldate2.Text.Trim());
            editor.PutString("buydate3", tvbuydate3.Text.Trim());
            editor.PutString("selldate3", tvselldate3.Text.Trim());
            editor.PutString("buydate4", tvbuydate4.Text.Trim());
            editor.PutString("selldate4", tvselldate4.Text.Trim());
            editor.PutString("buydate5", tvbuydate5.Text.Trim());
            editor.PutString("selldate5", tvselldate5.Text.Trim());
            editor.PutString("buydate6", tvbuydate6.Text.Trim());
            editor.PutString("selldate6", tvselldate6.Text.Trim());
            editor.PutString("buydate7", tvbuydate7.Text.Trim());
            editor.PutString("selldate7", tvselldate7.Text.Trim());
            editor.PutString("buydate8", tvbuydate8.Text.Trim());
            editor.PutString("buydate9", tvbuydate9.Text.Trim());
            editor.PutString("buydate10", tvbuydate10.Text.Trim());
            // Paging state is saved next to the trade data: the page text, its code and the
            // page-number edit field.
            editor.PutString("page", page.Text.Trim());
            editor.PutString("pagecode", pagecode.Text.Trim());
            editor.PutString("pagenoedit", pagenoedit.Text.Trim());
            // Row 0 values are saved here: shares, shares on hand, net amounts, average price and
            // fees. The "z…0" keys carry row 0's commission, VAT, PSE, SCCP and sales-tax views.
            editor.PutString("buyshare0", buyshares0.Text.Trim());
            editor.PutString("sharesonhand0", sharesonhand0.Text.Trim());
            editor.PutString("buynetamount0", buynetamount0.Text.Trim());
            editor.PutString("sellnetamount0", sellnetamount0.Text.Trim());
            editor.PutString("buyaveprice0", buyaveprice0.Text.Trim());
            editor.PutString("fees0", fees0.Text.Trim());
            editor.PutString("zcomm0", tvbuycomm0.Text.Trim());
            editor.PutString("zvat0", tvbuyvat0.Text.Trim());
            editor.PutString("zpse0", tvbuypse0.Text.Trim());
            editor.PutString("zsccp0", tvbuysccp0.Text.Trim());
            editor.PutString("zsale0", tvbuysales0.Text.Trim());
            // horders is a string field rather than a view, and unlike the others it is stored
            // without trimming.
            editor.PutString("zorders0", horders);
            // Apply updates the in-memory preferences at once and writes to disk in the
            // background, so OnPause does not wait on storage.
            editor.Apply();

            // The base call comes after all the writes, once the form has been captured.
            base.OnPause();
        }

        /// <summary>
        /// Hides the card bar when the finger drags up and shows it again when it drags down. A
        /// drag counts only once it covers at least half the bar's height. Down and Move events are
        /// consumed by returning true; any other action is passed to the touched view's own
        /// handler.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            switch (e.Action)
            {
                case MotionEventActions.Down:
                    // _lastposition is the anchor Y for measuring drags. It is set on touch-down
                    // and moved only when a hide or show happens, so small moves add up until they
                    // pass the threshold.
                    _lastposition = e.GetY();
                    break;
                case MotionEventActions.Move:
                    float newposition = e.GetY();
                    // The threshold is half the bar's height, using integer division. For example,
                    // a 121-pixel bar gives 60.
                    int cardbarheight = (cardbar.Height / 2);
                    // Screen Y grows downward, so a smaller new Y means the finger moved up. For
                    // example, with a 120-pixel bar the threshold is 60: going from Y=500 to Y=430
                    // covers 70, so the bar is hidden and the anchor resets to 430.
                    if (_lastposition > newposition)
                    {
                        float distance = _lastposition - newposition;
                        if(distance >= cardbarheight)
                        {
                            cardbar.Visibility = ViewStates.Gone;
                            // Resetting the anchor here means the next toggle needs a fresh drag
                            // of at least the threshold, counted from this point.
                            _lastposition = newposition;
                        }
                    }
                    else if (_lastposition < newposition)
                    {
                        float distance = newposition - _lastposition;
                        if (distance >= cardbarheight)
                        {
                            cardbar.Visibility = ViewStates.Visible;
                            _lastposition = newposition;
                        }
                    }
                    break;
                // Other actions such as Up or Cancel go to the view's normal touch handling, and
                // its return value is passed back unchanged.
                default:
                    return v.OnTouchEvent(e);
            }
            return true;
        }

        /// <summary>
        /// Flags sell rows whose saved buy average no longer matches the current total average
        /// price. For each of sell rows 1 to 7, the text turns DarkGoldenrod and that row's refresh
        /// button appears. Otherwise the row goes back to DimGray and its button is hidden.
        /// </summary>
        void Totalaverageprice_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Nothing changes while the total is empty or shows "NaN", the text a double gives for
            // 0/0. In that case each row keeps its current colour and button state.
            if (totalaverageprice.Text != "" && totalaverageprice.Text != "NaN")
            {
                // The check compares text exactly, not numbers. So "1.50" and "1.5" count as
                // different, and an empty row is always treated as up to date.
                if (sellbuyave1.Text != "" && sellbuyave1.Text != totalaverageprice.Text)
                {
                    sellbuyave1.SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                    btnrefreshsell1.Visibility = ViewStates.Visible;
                }
                else
                {
                    sellbuyave1.SetTextColor(Android.Graphics.Color.DimGray);
                    btnrefreshsell1.Visibility = ViewStates.Gone;
                }
                if (sellbuyave2.Text != "" && sellbuyave2.Text != totalaverageprice.Text)
                {
                    sellbuyave2.SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                    btnrefreshsell2.Visibility = ViewStates.Visible;
                }
                else
                {
                    sellbuyave2.SetTextColor(Android.Graphics.Color.DimGray);
                    btnrefreshsell2.Visibility = ViewStates.Gone;
                }
                if (sellbuyave3.Text != "" && sellbuyave3.Text != totalaverageprice.Text)
                {
                    sellbuyave3.SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                    btnrefreshsell3.Visibility = ViewStates.Visible;
                }
                else
                {
                    sellbuyave3.SetTextColor(Android.Graphics.Color.DimGray);
                    btnrefreshsell3.Visibility = ViewStates.Gone;
                }
                if (sellbuyave4.Text != "" && sellbuyave4.Text != totalaverageprice.Text)
                {
                    sellbuyave4.SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                    btnrefreshsell4.Visibility = ViewStates.Visible;
                }
                else
                {
                    sellbuyave4.SetTextColor(Android.Graphics.Color.DimGray);
                    btnrefreshsell4.Visibility = ViewStates.Gone;
                }
                if (sellbuyave5.Text != "" && sellbuyave5.Text != totalaverageprice.Text)
                {
                    sellbuyave5.SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                    btnrefreshsell5.Visibility = ViewStates.Visible;
                }
                else
                {
                    sellbuyave5.SetTextColor(Android.Graphics.Color.DimGray);
                    btnrefreshsell5.Visibility = ViewStates.Gone;
                }
                if (sellbuyave6.Text != "" && sellbuyave6.Text != totalaverageprice.Text)
                {
                    sellbuyave6.SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                    btnrefreshsell6.Visibility = ViewStates.Visible;
                }
                else
                {
                    sellbuyave6.SetTextColor(Android.Graphics.Color.DimGray);
                    btnrefreshsell6.Visibility = ViewStates.Gone;
                }
                if (sellbuyave7.Text != "" && sellbuyave7.Text != totalaverageprice.Text)
                {
                    sellbuyave7.SetTextColor(Android.Graphics.Color.DarkGoldenrod);
                    btnrefreshsell7.Visibility = ViewStates.Visible;
                }
                else
                {
                    sellbuyave7.SetTextColor(Android.Graphics.Color.DimGray);
                    btnrefreshsell7.Visibility = ViewStates.Gone;
                }
            }
        }

        /// <summary>
        /// Forwards the cut price edit to the shared Cutpricetextchanged helper. It passes the
        /// matching percentage view along with totalamount and totalsharesbought.
        /// </summary>
        void Cutpriceedit_TextChanged(object sender, TextChangedEventArgs e)
        {
            Cutpricetextchanged(cutpriceedit, cutpercview, totalamount, totalsharesbought);
        }

        /// <summary>
        /// Forwards the cut percentage edit to Cutperctextchanged, passing the matching price view
        /// and the same two totals.
        /// </summary>
        void Cutpercedit_TextChanged(object sender, TextChangedEventArgs e)
        {
            Cutperctextchanged(cutpercedit, cutpriceview, totalamount, totalsharesbought);
        }

        /// <summary>
        /// Forwards the target price edit to Targetpricetextchanged, passing the target percentage
        /// view and the totals.
        /// </summary>
        void Targetpriceedit_TextChanged(object sender, TextChangedEventArgs e)
        {
            Targetpricetextchanged(targetpriceedit, targetpercview, totalamount, totalsharesbought);
        }

        /// <summary>
        /// Forwards the target percentage edit to Targetperctextchanged, passing the target price
        /// view and the totals.
        /// </summary>
        void Targetpercedit_TextChanged(object sender, TextChangedEventArgs e)
        {
            Targetperctextchanged(targetpercedit, targetpriceview, totalamount, totalsharesbought);
        }

        /// <summary>
        /// Adds up fees and taxes across all trade rows and shows the sums in a dialog. Commission,
        /// VAT, PSE and SCCP are each read from buy rows 0 to 10 and sell rows 1 to 7. Sales tax is
        /// read only from row 0 and sell rows 1 to 7.
        /// </summary>
        void Btnfees_Click(object sender, System.EventArgs e)
        {
            double zcomm0 = 0;
            string sZcomm0 = tvbuycomm0.Text;
            if (sZcomm0 != "")
            {
                zcomm0 = Convert.ToDouble(sZcomm0);
            }
            double zcomm1 = 0;
            string sZcomm1 = tvbuycomm1.Text;
            if (sZcomm1 != "")
            {
                zcomm1 = Convert.ToDouble(sZcomm1);
            }
            double zcomm2 = 0;
            string sZcomm2 = tvbuycomm2.Text;
            if (sZcomm2 != "")
            {
                zcomm2 = Convert.ToDouble(sZcomm2);
            }
            double zcomm3 = 0;
            string sZcomm3 = tvbuycomm3.Text;
            if (sZcomm3 != "")
            {
                zcomm3 = Convert.ToDouble(sZcomm3);
            }
            double zcomm4 = 0;
            string sZcomm4 = tvbuycomm4.Text;
            if (sZcomm4 != "")
            {
                zcomm4 = Convert.ToDouble(sZcomm4);
            }
            double zcomm5 = 0;
            string sZcomm5 = tvbuycomm5.Text;
            if (sZcomm5 != "")
            {
                zcomm5 = Convert.ToDouble(sZcomm5);
            }
            double zcomm6 = 0;
            string sZcomm6 = tvbuycomm6.Text;
            if (sZcomm6 != "")
            {
                zcomm6 = Convert.ToDouble(sZcomm6);
            }
            double zcomm7 = 0;
            string sZcomm7 = tvbuycomm7.Text;
            if (sZcomm7 != "")
            {
                zcomm7 = Convert.ToDouble(sZcomm7);
            }
            double zcomm8 = 0;
            string sZcomm8 = tvbuycomm8.Text;
            if (sZcomm8 != "")
            {
                zcomm8 = Convert.ToDouble(sZcomm8);
            }
            double zcomm9 = 0;
            string sZcomm9 = tvbuycomm9.Text;
            if (sZcomm9 != "")
            {
                zcomm9 = Convert.ToDouble(sZcomm9);
            }
            double zcomm10 = 0;
            string sZcomm10 = tvbuycomm10.Text;
            if (sZcomm10 != "")
            {
                zcomm10 = Convert.ToDouble(sZcomm10);
            }
            double zscomm1 = 0;
            string sZscomm1 = tvsellcomm1.Text;
            if (sZscomm1 != "")
            {
                zscomm1 = Convert.ToDouble(sZscomm1);
            }
            double zscomm2 = 0;
            string sZscomm2 = tvsellcomm2.Text;
            if (sZscomm2 != "")
            {
                zscomm2 = Convert.ToDouble(sZscomm2);
            }
            double zscomm3 = 0;
            string sZscomm3 = tvsellcomm3.Text;
            if (sZscomm3 != "")
            {
                zscomm3 = Convert.ToDouble(sZscomm3);
            }
            double zscomm4 = 0;
            string sZscomm4 = tvsellcomm4.Text;
            if (sZscomm4 != "")
            {
                zscomm4 = Convert.ToDouble(sZscomm4);
            }
            double zscomm5 = 0;
            string sZscomm5 = tvsellcomm5.Text;
            if (sZscomm5 != "")
            {
                zscomm5 = Convert.ToDouble(sZscomm5);
            }
            double zscomm6 = 0;
            string sZscomm6 = tvsellcomm6.Text;
            if (sZscomm6 != "")
            {
                zscomm6 = Convert.ToDouble(sZscomm6);
            }
            double zscomm7 = 0;
            string sZscomm7 = tvsellcomm7.Text;
            if (sZscomm7 != "")
            {
                zscomm7 = Convert.ToDouble(sZscomm7);
            }

            // This commission sum covers 18 fields in total: 11 buy rows (0 to 10) and 7 sell
            // rows.
            double DongCommission = zcomm0 + zcomm1 + zcomm2 + zcomm3 + zcomm4 + zcomm5 + zcomm6 + zcomm7 + zcomm8 + zcomm9 + zcomm10 + zscomm1 + zscomm2 + zscomm3 + zscomm4 + zscomm5 + zscomm6 + zscomm7;

            // VAT fields are read the same way as commission, from the same 11 buy rows and 7 sell
            // rows.
            double zvat0 = 0;
            string sZvat0 = tvbuyvat0.Text;
            if (sZvat0 != "")
            {
                zvat0 = Convert.ToDouble(sZvat0);
            }
            double zvat1 = 0;
            string sZvat1 = tvbuyvat1.Text;
            if (sZvat1 != "")
            {
                zvat1 = Convert.ToDouble(sZvat1);
            }
            double zvat2 = 0;
            string sZvat2 = tvbuyvat2.Text;
            if (sZvat2 != "")
            {
                zvat2 = Convert.ToDouble(sZvat2);
            }
            double zvat3 = 0;
            string sZvat3 = tvbuyvat3.Text;
            if (sZvat3 != "")
            {
                zvat3 = Convert.ToDouble(sZvat3);
            }
            double zvat4 = 0;
            string sZvat4 = tvbuyvat4.Text;
            if (sZvat4 != "")
            {
                zvat4 = Convert.ToDouble(sZvat4);
            }
            double zvat5 = 0;
            string sZvat5 = tvbuyvat5.Text;
            if (sZvat5 != "")
            {
                zvat5 = Convert.ToDouble(sZvat5);
            }
            double zvat6 = 0;
            string sZvat6 = tvbuyvat6.Text;
            if (sZvat6 != "")
            {
                zvat6 = Convert.ToDouble(sZvat6);
            }
            double zvat7 = 0;
            string sZvat7 = tvbuyvat7.Text;
            if (sZvat7 != "")
            {
                zvat7 = Convert.ToDouble(sZvat7);
            }
            double zvat8 = 0;
            string sZvat8 = tvbuyvat8.Text;
            if (sZvat8 != "")
            {
                zvat8 = Convert.ToDouble(sZvat8);
            }
            double zvat9 = 0;
            string sZvat9 = tvbuyvat9.Text;
            if (sZvat9 != "")
            {
                zvat9 = Convert.ToDouble(sZvat9);
            }
            double zvat10 = 0;
            string sZvat10 = tvbuyvat10.Text;
            if (sZvat10 != "")
            {
                zvat10 = Convert.ToDouble(sZvat10);
            }
            double zsvat1 = 0;
            string sZsvat1 = tvsellvat1.Text;
            if (sZsvat1 != "")
            {
                zsvat1 = Convert.ToDouble(sZsvat1);
            }
            double zsvat2 = 0;
            string sZsvat2 = tvsellvat2.Text;
            if (sZsvat2 != "")
            {
                zsvat2 = Convert.ToDouble(sZsvat2);
            }
            double zsvat3 = 0;
            string sZsvat3 = tvsellvat3.Text;
            if (sZsvat3 != "")
            {
                zsvat3 = Convert.ToDouble(sZsvat3);
            }
            double zsvat4 = 0;
            string sZsvat4 = tvsellvat4.Text;
            if (sZsvat4 != "")
            {
                zsvat4 = Convert.ToDouble(sZsvat4);
            }
            double zsvat5 = 0;
            string sZsvat5 = tvsellvat5.Text;
            if (sZsvat5 != "")
            {
                zsvat5 = Convert.ToDouble(sZsvat5);
            }
            double zsvat6 = 0;
            string sZsvat6 = tvsellvat6.Text;
            if (sZsvat6 != "")
            {
                zsvat6 = Convert.ToDouble(sZsvat6);
            }
            double zsvat7 = 0;
            string sZsvat7 = tvsellvat7.Text;
            if (sZsvat7 != "")
            {
                zsvat7 = Convert.ToDouble(sZsvat7);
            }

            double DongVAT = zvat0 + zvat1 + zvat2 + zvat3 + zvat4 + zvat5 + zvat6 + zvat7 + zvat8 + zvat9 + zvat10 + zsvat1 + zsvat2 + zsvat3 + zsvat4 + zsvat5 + zsvat6 + zsvat7;

            // PSE fees use the same row layout: buy rows 0 to 10 and sell rows 1 to 7.
            double zpse0 = 0;
            string sZpse0 = tvbuypse0.Text;
            if (sZpse0 != "")
            {
                zpse0 = Convert.ToDouble(sZpse0);
            }
            double zpse1 = 0;
            string sZpse1 = tvbuypse1.Text;
            if (sZpse1 != "")
            {
                zpse1 = Convert.ToDouble(sZpse1);
            }
            double zpse2 = 0;
            string sZpse2 = tvbuypse2.Text;
            if (sZpse2 != "")
            {
                zpse2 = Convert.ToDouble(sZpse2);
            }
            double zpse3 = 0;
            string sZpse3 = tvbuypse3.Text;
            if (sZpse3 != "")
            {
                zpse3 = Convert.ToDouble(sZpse3);
            }
            double zpse4 = 0;
            string sZpse4 = tvbuypse4.Text;
            if (sZpse4 != "")
            {
                zpse4 = Convert.ToDouble(sZpse4);
            }
            double zpse5 = 0;
            string sZpse5 = tvbuypse5.Text;
            if (sZpse5 != "")
            {
                zpse5 = Convert.ToDouble(sZpse5);
            }
            double zpse6 = 0;
            string sZpse6 = tvbuypse6.Text;
            if (sZpse6 != "")
            {
                zpse6 = Convert.ToDouble(sZpse6);
            }
            double zpse7 = 0;
            string sZpse7 = tvbuypse7.Text;
            if (sZpse7 != "")
            {
                zpse7 = Convert.ToDouble(sZpse7);
            }
            double zpse8 = 0;
            string sZpse8 = tvbuypse8.Text;
            if (sZpse8 != "")
            {
                zpse8 = Convert.ToDouble(sZpse8);
            }
            double zpse9 = 0;
            string sZpse9 = tvbuypse9.Text;
            if (sZpse9 != "")
            {
                zpse9 = Convert.ToDouble(sZpse9);
            }
            double zpse10 = 0;
            string sZpse10 = tvbuypse10.Text;
            if (sZpse10 != "")
            {
                zpse10 = Convert.ToDouble(sZpse10);
            }
            double zspse1 = 0;
            string sZspse1 = tvsellpse1.Text;
            if (sZspse1 != "")
            {
                zspse1 = Convert.ToDouble(sZspse1);
            }
            double zspse2 = 0;
            string sZspse2 = tvsellpse2.Text;
            if (sZspse2 != "")
            {
                zspse2 = Convert.ToDouble(sZspse2);
            }
            double zspse3 = 0;
            string sZspse3 = tvsellpse3.Text;
            if (sZspse3 != "")
            {
                zspse3 = Convert.ToDouble(sZspse3);
            }
            double zspse4 = 0;
            string sZspse4 = tvsellpse4.Text;
            if (sZspse4 != "")
            {
                zspse4 = Convert.ToDouble(sZspse4);
            }
            double zspse5 = 0;
            string sZspse5 = tvsellpse5.Text;
            if (sZspse5 != "")
            {
                zspse5 = Convert.ToDouble(sZspse5);
            }
            double zspse6 = 0;
            string sZspse6 = tvsellpse6.Text;
            if (sZspse6 != "")
            {
                zspse6 = Convert.ToDouble(sZspse6);
            }
            double zspse7 = 0;
            string sZspse7 = tvsellpse7.Text;
            if (sZspse7 != "")
            {
                zspse7 = Convert.ToDouble(sZspse7);
            }

            double DongPSEFee = zpse0 + zpse1 + zpse2 + zpse3 + zpse4 + zpse5 + zpse6 + zpse7 + zpse8 + zpse9 + zpse10 + zspse1 + zspse2 + zspse3 + zspse4 + zspse5 + zspse6 + zspse7;

            // SCCP fees also come from buy rows 0 to 10 and sell rows 1 to 7.
            double zsccp0 = 0;
            string sZsccp0 = tvbuysccp0.Text;
            if (sZsccp0 != "")
            {
                zsccp0 = Convert.ToDouble(sZsccp0);
            }
            double zsccp1 = 0;
            string sZsccp1 = tvbuysccp1.Text;
            if (sZsccp1 != "")
            {
                zsccp1 = Convert.ToDouble(sZsccp1);
            }
            double zsccp2 = 0;
            string sZsccp2 = tvbuysccp2.Text;
            if (sZsccp2 != "")
            {
                zsccp2 = Convert.ToDouble(sZsccp2);
            }
            double zsccp3 = 0;
            string sZsccp3 = tvbuysccp3.Text;
            if (sZsccp3 != "")
            {
                zsccp3 = Convert.ToDouble(sZsccp3);
            }
            double zsccp4 = 0;
            string sZsccp4 = tvbuysccp4.Text;
            if (sZsccp4 != "")
            {
                zsccp4 = Convert.ToDouble(sZsccp4);
            }
            double zsccp5 = 0;
            string sZsccp5 = tvbuysccp5.Text;
            if (sZsccp5 != "")
            {
                zsccp5 = Convert.ToDouble(sZsccp5);
            }
            double zsccp6 = 0;
            string sZsccp6 = tvbuysccp6.Text;
            if (sZsccp6 != "")
            {
                zsccp6 = Convert.ToDouble(sZsccp6);
            }
            double zsccp7 = 0;
            string sZsccp7 = tvbuysccp7.Text;
            if (sZsccp7 != "")
            {
                zsccp7 = Convert.ToDouble(sZsccp7);
            }
            double zsccp8 = 0;
            string sZsccp8 = tvbuysccp8.Text;
            if (sZsccp8 != "")
            {
                zsccp8 = Convert.ToDouble(sZsccp8);
            }
            double zsccp9 = 0;
            string sZsccp9 = tvbuysccp9.Text;
            if (sZsccp9 != "")
            {
                zsccp9 = Convert.ToDouble(sZsccp9);
            }
            double zsccp10 = 0;
            string sZsccp10 = tvbuysccp10.Text;
            if (sZsccp10 != "")
            {
                zsccp10 = Convert.ToDouble(sZsccp10);
            }
            double zssccp1 = 0;
            string sZssccp1 = tvsellsccp1.Text;
            if (sZssccp1 != "")
            {
                zssccp1 = Convert.ToDouble(sZssccp1);
            }
            double zssccp2 = 0;
            string sZssccp2 = tvsellsccp2.Text;
            if (sZssccp2 != "")
            {
                zssccp2 = Convert.ToDouble(sZssccp2);
            }
            double zssccp3 = 0;
            string sZssccp3 = tvsellsccp3.Text;
            if (sZssccp3 != "")
            {
                zssccp3 = Convert.ToDouble(sZssccp3);
            }
            double zssccp4 = 0;
            string sZssccp4 = tvsellsccp4.Text;
            if (sZssccp4 != "")
            {
                zssccp4 = Convert.ToDouble(sZssccp4);
            }
            double zssccp5 = 0;
            string sZssccp5 = tvsellsccp5.Text;
            if (sZssccp5 != "")
            {
                zssccp5 = Convert.ToDouble(sZssccp5);
            }
            double zssccp6 = 0;
            string sZssccp6 = tvsellsccp6.Text;
            if (sZssccp6 != "")
            {
                zssccp6 = Convert.ToDouble(sZssccp6);
            }
            double zssccp7 = 0;
            string sZssccp7 = tvsellsccp7.Text;
            if (sZssccp7 != "")
            {
                zssccp7 = Convert.ToDouble(sZssccp7);
            }

            double DongSccpFee = zsccp0 + zsccp1 + zsccp2 + zsccp3 + zsccp4 + zsccp5 + zsccp6 + zsccp7 + zsccp8 + zsccp9 + zsccp10 + zssccp1 + zssccp2 + zssccp3 + zssccp4 + zssccp5 + zssccp6 + zssccp7;

            // Sales tax is the exception. Only row 0's buy-side tax view and the seven sell rows
            // are read, because buy rows 1 to 10 contribute nothing here.
            double ztax0 = 0;
            string sZtax0 = tvbuysales0.Text;
            if (sZtax0 != "")
            {
                ztax0 = Convert.ToDouble(sZtax0);
            }
            double zsalestax1 = 0;
            string sZsaletax1 = tvsalestax1.Text;
            if (sZsaletax1 != "")
            {
                zsalestax1 = Convert.ToDouble(sZsaletax1);
            }
            double zsalestax2 = 0;
            string sZsaletax2 = tvsalestax2.Text;
            if (sZsaletax2 != "")
            {
                zsalestax2 = Convert.ToDouble(sZsaletax2);
            }
            double zsalestax3 = 0;
            string sZsaletax3 = tvsalestax3.Text;
            if (sZsaletax3 != "")
            {
                zsalestax3 = Convert.ToDouble(sZsaletax3);
            }
            double zsalestax4 = 0;
            string sZsaletax4 = tvsalestax4.Text;
            if (sZsaletax4 != "")
            {
                zsalestax4 = Convert.ToDouble(sZsaletax4);
            }
            double zsalestax5 = 0;
            string sZsaletax5 = tvsalestax5.Text;
            if (sZsaletax5 != "")
            {
                zsalestax5 = Convert.ToDouble(sZsaletax5);
            }
            double zsalestax6 = 0;
            string sZsaletax6 = tvsalestax6.Text;
            if (sZsaletax6 != "")
            {
                zsalestax6 = Convert.ToDouble(sZsaletax6);
            }
            double zsalestax7 = 0;
            string sZsaletax7 = tvsalestax7.Text;
            if (sZsaletax7 != "")
            {
                zsalestax7 = Convert.ToDouble(sZsaletax7);
            }

            double DongTax = ztax0 + zsalestax1 + zsalestax2 + zsalestax3 + zsalestax4 + zsalestax5 + zsalestax6 + zsalestax7;

            // The grand total comes from the per-row total fee fields, not from adding the five
            // category sums above. Here it starts with row 0's fees0.
            double fees00 = 0;
            string sfees0 = fees0.Text;
            if (sfees0 != "")
            {
                fees00 = Convert.ToDouble(sfees0);
            }
            // The local numbers are one less than the field numbers: zfee0 reads tvbuytotfees1,
            // and so on up to zfee9, which reads tvbuytotfees10.
            double zfee0 = 0;
            string sZfee0 = tvbuytotfees1.Text;
            if (sZfee0 != "")
            {
                zfee0 = Convert.ToDouble(sZfee0);
            }
            double zfee1 = 0;
            string sZfee1 = tvbuytotfees2.Text;
            if (sZfee1 != "")
            {
                zfee1 = Convert.ToDouble(sZfee1);
            }
            double zfee2 = 0;
            string sZfee2 = tvbuytotfees3.Text;
            if (sZfee2 != "")
            {
                zfee2 = Convert.ToDouble(sZfee2);
            }
            double zfee3 = 0;
            string sZfee3 = tvbuytotfees4.Text;
            if (sZfee3 != "")
            {
                zfee3 = Convert.ToDouble(sZfee3);
            }
            double zfee4 = 0;
            string sZfee4 = tvbuytotfees5.Text;
            if (sZfee4 != "")
            {
                zfee4 = Convert.ToDouble(sZfee4);
            }
            double zfee5 = 0;
            string sZfee5 = tvbuytotfees6.Text;
            if (sZfee5 != "")
            {
                zfee5 = Convert.ToDouble(sZfee5);
            }
            double zfee6 = 0;
            string sZfee6 = tvbuytotfees7.Text;
            if (sZfee6 != "")
            {
                zfee6 = Convert.ToDouble(sZfee6);
            }
            double zfee7 = 0;
            string sZfee7 = tvbuytotfees8.Text;
            if (sZfee7 != "")
            {
                zfee7 = Convert.ToDouble(sZfee7);
            }
            double zfee8 = 0;
            string sZfee8 = tvbuytotfees9.Text;
            if (sZfee8 != "")
            {
                zfee8 = Convert.ToDouble(sZfee8);
            }
            double zfee9 = 0;
            string sZfee9 = tvbuytotfees10.Text;
            if (sZfee9 != "")
            {
                zfee9 = Convert.ToDouble(sZfee9);
            }
            // The sell-row totals follow the same offset: zsfee0 reads tvselltotfees1, up to
            // zsfee6 reading tvselltotfees7.
            double zsfee0 = 0;
            string sZsfee0 = tvselltotfees1.Text;
            if (sZsfee0 != "")
            {
                zsfee0 = Convert.ToDouble(sZsfee0);
            }
            double zsfee1 = 0;
            string sZsfee1 = tvselltotfees2.Text;
            if (sZsfee1 != "")
            {
                zsfee1 = Convert.ToDouble(sZsfee1);
            }
            double zsfee2 = 0;
            string sZsfee2 = tvselltotfees3.Text;
            if (sZsfee2 != "")
            {
                zsfee2 = Convert.ToDouble(sZsfee2);
            }
            double zsfee3 = 0;
            string sZsfee3 = tvselltotfees4.Text;
            if (sZsfee3 != "")
            {
                zsfee3 = Convert.ToDouble(sZsfee3);
            }
            double zsfee4 = 0;
            string sZsfee4 = tvselltotfees5.Text;
            if (sZsfee4 != "")
            {
                zsfee4 = Convert.ToDouble(sZsfee4);
            }
            double zsfee5 = 0;
            string sZsfee5 = tvselltotfees6.Text;
            if (sZsfee5 != "")
            {
                zsfee5 = Convert.ToDouble(sZsfee5);
            }
            double zsfee6 = 0;
            string sZsfee6 = tvselltotfees7.Text;
            if (sZsfee6 != "")
            {
                zsfee6 = Convert.ToDouble(sZsfee6);
            }

            // This total adds 18 fields: fees0, ten buy-row totals and seven sell-row totals.
            double DongFees = fees00 + zfee0 + zfee1 + zfee2 + zfee3 + zfee4 + zfee5 + zfee6 + zfee7 + zfee8 + zfee9 + zsfee0 + zsfee1 + zsfee2 + zsfee3 + zsfee4 + zsfee5 + zsfee6;

            // The dialog uses the app's MyAlert style.
            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.MyAlert);
            alert.SetTitle("Total Fees and Taxes");
            // Each line shows its rate field (ccom, vvat, ppse, ssccp, ttax) as a label next to
            // the sum. The "0,0.0000" format groups thousands and keeps at least two integer
            // digits and four decimals: 1234.5 becomes "1,234.5000" and 0.25 becomes "00.2500". In
            // the Total line the trailing newline sits inside the format string, where it is
            // copied out as a literal.
            alert.SetMessage("\nCommission (" + ccom + "%):   " + DongCommission.ToString("0,0.0000") + "\n\nCommission VAT (" + vvat + "%):   " + DongVAT.ToString("0,0.0000") + "\n\nPSE Transaction Fee (" + ppse + "%):   " + DongPSEFee.ToString("0,0.0000") + "\n\nSCCP Fee (" + ssccp + "%):   " + DongSccpFee.ToString("0,0.0000") + "\n\nSales Tax (" + ttax + "%):   " + DongTax.ToString("0,0.0000") + "\n\n\nTotal:   " + DongFees.ToString("0,0.0000" + "\n"));
            // Dismiss has an empty handler, so pressing it just closes the dialog with no other
            // effect.
            alert.SetPositiveButton("Dismiss", (senderAlert, ed) =>
            {
            });

            // Show goes through RunOnUiThread. Called from the UI thread, as a click handler is,
            // the action runs straight away.
            RunOnUiThread(() =>
            {
                // Cancelable lets the back button or a tap outside close the dialog as well as
                // Dismiss.
                alert.SetCancelable(true);
                alert.Show();
            });

        }

        /// <summary>
        /// Any change to a sell row's total fee field recalculates the combined fee total into
        /// totalfees through GetTotalFees.
        /// </summary>
        void Tvselltotfees_TextChanged(object sender, TextChangedEventArgs e)
        {
            GetTotalFees(totalfees);
        }

        /// <summary>
        /// Any change to a sell net amount recalculates the total sell amount into totalsellamount
        /// through GetTotalSellAmount.
        /// </summary>
        void Sellnetamount_TextChanged(object sender, TextChangedEventArgs e)
        {
            GetTotalSellAmount(totalsellamount);
        }

        /// <summary>
        /// Copies the total shares on hand into the given sell-shares box, so one handler can serve
        /// any sell row.
        /// </summary>
        void Btnsellpaste_Click(EditText Sellshares)
        {
            // Only the exact text "00" counts as having no shares and shows the toast. Any other
            // text is copied as it stands, including an empty string or "0".
            if (totalsharesonhand.Text == "00")
            {
                Toast.MakeText(this, "No shares on hand", ToastLength.Short).Show();
            }
            else
            {
                Sellshares.Text = totalsharesonhand.Text;
            }
        }

    }

}
