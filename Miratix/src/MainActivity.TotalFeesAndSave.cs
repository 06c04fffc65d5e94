/*
 * Totals the per-row fee labels into one display figure, shows or hides the soft keyboard, and
 * copies the whole trade screen into the shared stockk record before saving it through Manager.
 * Saveall runs in a fixed order: it reads the summary labels, decides open, win or loss (calling
 * Getcloseddate for the closing date), stamps missing buy and sell dates into both the record and
 * their labels, then pulls notes from the preflaman preferences and copies the raw row text. After
 * Manager.SaveStock it reloads the stocks and stocksopen lists, recomputes walapangclosed, and
 * either shows a one-time win or lose dialog (guarded by tamanaview) or a "Saved" toast. Every
 * numeric input is parsed from view text, and an empty label counts as zero.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using Android.Graphics;
using IOPath = System.IO.Path;
using Android.Net;
using Android.Text;
using System.Text;
using Plugin.InAppBilling;
using Android.Database.Sqlite;
using Plugin.CurrentActivity;

using Android.Gms.Ads;
using Xamarin.Essentials;
using AndroidX.Core.App;
using Miratix.Core;

namespace Miratix
{
    public partial class MainActivity : AppCompatActivity, View.IOnTouchListener
    {
        void GetTotalFees(TextView totalfees)
        {

            // The first buy row's fee comes from fees0, not from a tvbuytotfees0 label. The other
            // buy rows follow the numbered tvbuytotfees pattern.
            double currentbuytotfees0 = 0;
            string currentbaseTotFees0 = fees0.Text;
            if (currentbaseTotFees0 != "")
            {
                currentbuytotfees0 = Convert.ToDouble(currentbaseTotFees0);
            }

            double currentbuytotfees1 = 0;
            string currentbaseTotFees1 = tvbuytotfees1.Text;
            if (currentbaseTotFees1 != "")
            {
                currentbuytotfees1 = Convert.ToDouble(currentbaseTotFees1);
            }

            double currentbuytotfees2 = 0;
            string currentbaseTotFees2 = tvbuytotfees2.Text;
            if (currentbaseTotFees2 != "")
            {
                currentbuytotfees2 = Convert.ToDouble(currentbaseTotFees2);
            }

            double currentbuytotfees3 = 0;
            string currentbaseTotFees3 = tvbuytotfees3.Text;
            if (currentbaseTotFees3 != "")
            {
                currentbuytotfees3 = Convert.ToDouble(currentbaseTotFees3);
            }

            double currentbuytotfees4 = 0;
            string currentbaseTotFees4 = tvbuytotfees4.Text;
            if (currentbaseTotFees4 != "")
            {
                currentbuytotfees4 = Convert.ToDouble(currentbaseTotFees4);
            }

            double currentbuytotfees5 = 0;
            string currentbaseTotFees5 = tvbuytotfees5.Text;
            if (currentbaseTotFees5 != "")
            {
                currentbuytotfees5 = Convert.ToDouble(currentbaseTotFees5);
            }


            double currentbuytotfees6 = 0;
            string currentbaseTotFees6 = tvbuytotfees6.Text;
            if (currentbaseTotFees6 != "")
            {
                currentbuytotfees6 = Convert.ToDouble(currentbaseTotFees6);
            }

            double currentbuytotfees7 = 0;
            string currentbaseTotFees7 = tvbuytotfees7.Text;
            if (currentbaseTotFees7 != "")
            {
                currentbuytotfees7 = Convert.ToDouble(currentbaseTotFees7);
            }

            double currentbuytotfees8 = 0;
            string currentbaseTotFees8 = tvbuytotfees8.Text;
            if (currentbaseTotFees8 != "")
            {
                currentbuytotfees8 = Convert.ToDouble(currentbaseTotFees8);
            }

            double currentbuytotfees9 = 0;
            string currentbaseTotFees9 = tvbuytotfees9.Text;
            if (currentbaseTotFees9 != "")
            {
                currentbuytotfees9 = Convert.ToDouble(currentbaseTotFees9);
            }

            double currentbuytotfees10 = 0;
            string currentbaseTotFees10 = tvbuytotfees10.Text;
            if (currentbaseTotFees10 != "")
            {
                currentbuytotfees10 = Convert.ToDouble(currentbaseTotFees10);
            }




            // The sell side has only seven fee rows, matching sellshares1 to 7 and sellprice1 to 7
            // used in Saveall and Getcloseddate.
            double currentselltotfees1 = 0;
            string currentbaseTotFeesSell1 = tvselltotfees1.Text;
            if (currentbaseTotFeesSell1 != "")
            {
                currentselltotfees1 = Convert.ToDouble(currentbaseTotFeesSell1);
            }

            double currentselltotfees2 = 0;
            string currentbaseTotFeesSell2 = tvselltotfees2.Text;
            if (currentbaseTotFeesSell2 != "")
            {
                currentselltotfees2 = Convert.ToDouble(currentbaseTotFeesSell2);
            }

            double currentselltotfees3 = 0;
            string currentbaseTotFeesSell3 = tvselltotfees3.Text;
            if (currentbaseTotFeesSell3 != "")
            {
                currentselltotfees3 = Convert.ToDouble(currentbaseTotFeesSell3);
            }

            double currentselltotfees4 = 0;
            string currentbaseTotFeesSell4 = tvselltotfees4.Text;
            if (currentbaseTotFeesSell4 != "")
            {
                currentselltotfees4 = Convert.ToDouble(currentbaseTotFeesSell4);
            }

            double currentselltotfees5 = 0;
            string currentbaseTotFeesSell5 = tvselltotfees5.Text;
            if (currentbaseTotFeesSell5 != "")
            {
                currentselltotfees5 = Convert.ToDouble(currentbaseTotFeesSell5);
            }


            double currentselltotfees6 = 0;
            string currentbaseTotFeesSell6 = tvselltotfees6.Text;
            if (currentbaseTotFeesSell6 != "")
            {
                currentselltotfees6 = Convert.ToDouble(currentbaseTotFeesSell6);
            }

            double currentselltotfees7 = 0;
            string currentbaseTotFeesSell7 = tvselltotfees7.Text;
            if (currentbaseTotFeesSell7 != "")
            {
                currentselltotfees7 = Convert.ToDouble(currentbaseTotFeesSell7);
            }






            // Buy and sell fees are both added and nothing is subtracted. For example, buy fees
            // 600.5 and 450.25 with no sell fees give 1050.75.
            double totalfeess = currentbuytotfees0 + currentbuytotfees1 + currentbuytotfees2 + currentbuytotfees3 + currentbuytotfees4 + currentbuytotfees5 + currentbuytotfees6 + currentbuytotfees7 + currentbuytotfees8 + currentbuytotfees9 + currentbuytotfees10 + currentselltotfees1 + currentselltotfees2 + currentselltotfees3 + currentselltotfees4 + currentselltotfees5 + currentselltotfees6 + currentselltotfees7;


            // Only sums strictly above 999 get group separators. 1050.75 becomes "1,050.7500",
            // while 999 itself takes the plain branch.
            if (totalfeess > 999)
            {
                totalfees.Text = totalfeess.ToString("0,0.0000");
            }
            else {
                // This pattern always shows four decimals without grouping, so 12.3 becomes
                // "12.3000". The grouped pattern "0,0.0000" would pad values under 10 to two
                // integer digits ("05.0000"), which this branch avoids.
                totalfees.Text = totalfeess.ToString("0.0000");
            }

            // A zero total is shown as an empty label rather than "0.0000". Saveall then stores
            // that empty text as the record's Fees.
            if (totalfees.Text == "0.0000")
            {
                totalfees.Text = "";
            }

        }

        /// <summary>
        /// Focus is requested first so the input method attaches to this field. ToggleSoftInput
        /// with Forced flips the keyboard state, so calling this while the keyboard is already up
        /// hides it.
        /// </summary>
        void Showkeyboard(EditText userInput)
        {
            userInput.RequestFocus();
            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            imm.ToggleSoftInput(Android.Views.InputMethods.ShowFlags.Forced, HideSoftInputFlags.None);
        }

        /// <summary>
        /// The field's window token identifies the window whose keyboard is closed. Focus is left
        /// where it is.
        /// </summary>
        void Hidekeyboard(EditText userInput)
        {
            InputMethodManager imm = (InputMethodManager)GetSystemService(Context.InputMethodService);
            imm.HideSoftInputFromWindow(userInput.WindowToken, HideSoftInputFlags.None);
        }





        /// <summary>
        /// Finds the closing date by scanning sell rows from 7 down to 1. The first row with both
        /// shares and price filled decides the result. If that row's date label has text it is
        /// parsed with DateTime.Parse, otherwise the current time is returned. For example, if rows
        /// 1 to 3 are filled and only row 2 has a date, row 3 wins and the result is DateTime.Now.
        /// Saveall calls this before it stamps sell dates, so an undated closing row always yields
        /// the current time.
        /// </summary>
        DateTime Getcloseddate()
        {


            // DateTime.Parse throws on text it cannot read. Labels written by Saveall use "ddd,
            // MMMM d, yyyy", which parses back in the same culture.
            if (tvselldate7.Text != "" && sellshares7.Text != "" && sellprice7.Text != "")
            {
                return DateTime.Parse(tvselldate7.Text);
            }
            else if (sellshares7.Text != "" && sellprice7.Text != "")
            {
                return DateTime.Now;
            }
            else if (tvselldate6.Text != "" && sellshares6.Text != "" && sellprice6.Text != "")
            {
                return DateTime.Parse(tvselldate6.Text);
            }
            else if (sellshares6.Text != "" && sellprice6.Text != "")
            {
                return DateTime.Now;
            }
            else if (tvselldate5.Text != "" && sellshares5.Text != "" && sellprice5.Text != "")
            {
                return DateTime.Parse(tvselldate5.Text);
            }
            else if (sellshares5.Text != "" && sellprice5.Text != "")
            {
                return DateTime.Now;
            }
            else if (tvselldate4.Text != "" && sellshares4.Text != "" && sellprice4.Text != "")
            {
                return DateTime.Parse(tvselldate4.Text);
            }
            else if (sellshares4.Text != "" && sellprice4.Text != "")
            {
                return DateTime.Now;
            }
            else if (tvselldate3.Text != "" && sellshares3.Text != "" && sellprice3.Text != "")
            {
                return DateTime.Parse(tvselldate3.Text);
            }
            else if (sellshares3.Text != "" && sellprice3.Text != "")
            {
                return DateTime.Now;
            }
            else if (tvselldate2.Text != "" && sellshares2.Text != "" && sellprice2.Text != "")
            {
                return DateTime.Parse(tvselldate2.Text);
            }
            else if (sellshares2.Text != "" && sellprice2.Text != "")
            {
                return DateTime.Now;
            }
            else if (tvselldate1.Text != "" && sellshares1.Text != "" && sellprice1.Text != "")
            {
                return DateTime.Parse(tvselldate1.Text);
            }
            else if (sellshares1.Text != "" && sellprice1.Text != "")
            {
                return DateTime.Now;
            }
            else
            {
                // No sell row has both shares and price, so the current time is used.
                return DateTime.Now;
            }

        }


        /// <summary>
        /// Builds the stockk record from the screen, saves it, then refreshes the counters and
        /// shows feedback. The record is modified in place and passed to Manager.SaveStock, so any
        /// field not assigned here keeps whatever value stockk already held.
        /// </summary>
        void Saveall()
        {





            // The stock code label text becomes the record's Filename. The setup labels supply
            // Strategy and Strategyname.
            stockk.Filename = tvstockcode.Text;
                    stockk.Strategy = setuphidden.Text;
                    stockk.Strategyname = tvsetup.Text;

            // Notes are read from the preflaman preferences, not from a view. A missing key yields
            // an empty string.
            stockk.Notes = preflaman.GetString("notes", string.Empty);

            stockk.Gainlossperc = totalgainperc.Text;
            stockk.Gainlossamount = totalgain.Text;





            // The parsed share count drives the open or closed decision below. An empty label
            // parses as 0, which is treated as fully closed.
            double currentSharesOnHand = 0;
            string baseSharesOnHand = totalsharesonhand.Text;
            if (baseSharesOnHand != "")
            {
                currentSharesOnHand = Convert.ToDouble(baseSharesOnHand);
            }

            // The raw label text is stored, not the parsed number. An empty label therefore stores
            // "" even though currentSharesOnHand is 0.
            stockk.Sharesonhand = baseSharesOnHand;
            stockk.Sharesbought = totalsharesbought.Text;
            stockk.Totalbuyave = totalaverageprice.Text;
            stockk.Totalbuyamount = totalamount.Text;
            stockk.Positionsize = positionsizehidden.Text;

            // When the average sell view label is empty, the placeholder "00.0" is stored so the
            // field is never blank.
            if (totalaveragesellpriceview.Text == "")
            {
                stockk.Totalsellave = "00.0";
            }
            else
            {
                stockk.Totalsellave = totalaveragesellprice.Text;
            }


            // The same "00.0" placeholder replaces an empty total sell amount.
            if (totalsellamount.Text != "")
            {
                stockk.Totalsellamount = totalsellamount.Text;
            }
            else
            {
                stockk.Totalsellamount = "00.0";
            }





            // An empty gain label parses as 0. With no shares on hand that falls into the loss
            // branch.
            double currenttotalgain = 0;
            string basetotalgain = totalgain.Text;
            if (basetotalgain != "")
            {
                currenttotalgain = Convert.ToDouble(basetotalgain);
            }




            // Status is decided as follows: any shares on hand means "open" with an empty
            // Openclose; otherwise a positive gain means "win"; a gain of zero or below means
            // "loss". For example, 0 shares with gain "-25.5" gives "loss", and 0 shares with gain
            // "0" also gives "loss".
            if (currentSharesOnHand > 0)
            {
                stockk.Gainlossstatus = "open";
                stockk.Openclose = "";
            }
            else if (currenttotalgain > 0)
            {
                // The closing date is split into fixed-width strings ("yyyyMMdd", "yyyy",
                // two-digit "MM", "yyyyMM"). These sort lexically in date order, and a month such
                // as 3 is stored as "03".
                DateTime closeddate = Getcloseddate();
                stockk.ClosedDate = closeddate;
                stockk.ClosedDateString = closeddate.ToString("yyyyMMdd");
                stockk.ClosedDateYear = closeddate.ToString("yyyy");
                stockk.ClosedDateMonth = closeddate.ToString("MM");
                stockk.ClosedDateYearMonth = closeddate.ToString("yyyyMM");
                stockk.Gainlossstatus = "win";
                stockk.Openclose = "closed";


                // Closing marks the closedba label and hides the btnbuyplus10 and btnsellplus7
                // buttons. The open branch does not make them visible again.
                closedba.Text = "closed";

                btnbuyplus10.Visibility = ViewStates.Gone;
                btnsellplus7.Visibility = ViewStates.Gone;







            }
            else
            {
                // This mirrors the win branch but sets "loss". It also covers a gain of exactly
                // zero and an empty gain label.
                DateTime closeddate = Getcloseddate();
                stockk.ClosedDate = closeddate;
                stockk.ClosedDateString = closeddate.ToString("yyyyMMdd");
                stockk.ClosedDateYear = closeddate.ToString("yyyy");
                stockk.ClosedDateMonth = closeddate.ToString("MM");
                stockk.ClosedDateYearMonth = closeddate.ToString("yyyyMM");
                stockk.Gainlossstatus = "loss";
                stockk.Openclose = "closed";
                closedba.Text = "closed";

                btnbuyplus10.Visibility = ViewStates.Gone;
                btnsellplus7.Visibility = ViewStates.Gone;







            }






            // pageba overrides only the status text, after the branch above. A closed record
            // flagged this way keeps its ClosedDate fields and "closed" Openclose but has status
            // "page".
            if (pageba == true)
            {
                stockk.Gainlossstatus = "page";
            }
            // The current text of the totalfees field is stored as shown. It may be empty,
            // grouped, or fixed to four decimals depending on how it was last formatted.
            stockk.Fees = totalfees.Text;
            stockk.Targetprice = targetpriceedit.Text;
            stockk.Targetperc = targetpercedit.Text;
            stockk.Cutprice = cutpriceedit.Text;
            stockk.Cutperc = cutpercedit.Text;


            //BUYDATES//
            if (tvbuydate1.Text != "")
            {
                // An existing buy date label is parsed back, so a date stamped on an earlier save
                // stays fixed. When the label is empty and the row lacks shares or price, Buydate1
                // is left at whatever stockk already held.
                stockk.Buydate1 = DateTime.Parse(tvbuydate1.Text);

            }
            else if (buyshares1.Text != "" && buyprice1.Text != "")
            {
                // On the first save of a filled row, the current time is stamped into the record.
                stockk.Buydate1 = DateTime.Now;

                // The stamp is also written into the label and made visible, so the next save
                // takes the parse branch instead of restamping with a newer time.
                tvbuydate1.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvbuydate1.Visibility = ViewStates.Visible;




            }

            // Buy rows 2 to 10 repeat the row-1 rule. Parse the label if it has text, otherwise
            // stamp the current time when both shares and price are filled.
            if (tvbuydate2.Text != "")
            {
                stockk.Buydate2 = DateTime.Parse(tvbuydate2.Text);

            }
            else if (buyshares2.Text != "" && buyprice2.Text != "")
            {
                stockk.Buydate2 = DateTime.Now;

                tvbuydate2.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvbuydate2.Visibility = ViewStates.Visible;



            }

            if (tvbuydate3.Text != "")
            {
                stockk.Buydate3 = DateTime.Parse(tvbuydate3.Text);

            }
            else if (buyshares3.Text != "" && buyprice3.Text != "")
            {
                stockk.Buydate3 = DateTime.Now;

                tvbuydate3.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvbuydate3.Visibility = ViewStates.Visible;


            }

            if (tvbuydate4.Text != "")
            {
                stockk.Buydate4 = DateTime.Parse(tvbuydate4.Text);

            }
            else if (buyshares4.Text != "" && buyprice4.Text != "")
            {
                stockk.Buydate4 = DateTime.Now;

                tvbuydate4.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvbuydate4.Visibility = ViewStates.Visible;



            }

            if (tvbuydate5.Text != "")
            {
                stockk.Buydate5 = DateTime.Parse(tvbuydate5.Text);

            }
            else if (buyshares5.Text != "" && buyprice5.Text != "")
            {
                stockk.Buydate5 = DateTime.Now;

                tvbuydate5.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvbuydate5.Visibility = ViewStates.Visible;


            }

            if (tvbuydate6.Text != "")
            {
                stockk.Buydate6 = DateTime.Parse(tvbuydate6.Text);

            }
            else if (buyshares6.Text != "" && buyprice6.Text != "")
            {
                stockk.Buydate6 = DateTime.Now;

                tvbuydate6.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvbuydate6.Visibility = ViewStates.Visible;



            }

            if (tvbuydate7.Text != "")
            {
                stockk.Buydate7 = DateTime.Parse(tvbuydate7.Text);

            }
            else if (buyshares7.Text != "" && buyprice7.Text != "")
            {
                stockk.Buydate7 = DateTime.Now;

                tvbuydate7.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvbuydate7.Visibility = ViewStates.Visible;


            }

            if (tvbuydate8.Text != "")
            {
                stockk.Buydate8 = DateTime.Parse(tvbuydate8.Text);

            }
            else if (buyshares8.Text != "" && buyprice8.Text != "")
            {
                stockk.Buydate8 = DateTime.Now;

                tvbuydate8.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvbuydate8.Visibility = ViewStates.Visible;



            }

            if (tvbuydate9.Text != "")
            {
                stockk.Buydate9 = DateTime.Parse(tvbuydate9.Text);

            }
            else if (buyshares9.Text != "" && buyprice9.Text != "")
            {
                stockk.Buydate9 = DateTime.Now;

                tvbuydate9.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvbuydate9.Visibility = ViewStates.Visible;


            }

            if (tvbuydate10.Text != "")
            {
                stockk.Buydate10 = DateTime.Parse(tvbuydate10.Text);

            }
            else if (buyshares10.Text != "" && buyprice10.Text != "")
            {
                stockk.Buydate10 = DateTime.Now;

                tvbuydate10.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvbuydate10.Visibility = ViewStates.Visible;



            }

            // Sell rows 1 to 7 follow the same rule. Getcloseddate has already run above, so on
            // the save that closes a position, an undated last sell row gives the same current
            // time that is stamped here.
            if (tvselldate1.Text != "")
            {
                stockk.Selldate1 = DateTime.Parse(tvselldate1.Text);

            }
            else if (sellshares1.Text != "" && sellprice1.Text != "")
            {
                stockk.Selldate1 = DateTime.Now;

                tvselldate1.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvselldate1.Visibility = ViewStates.Visible;


            }

            if (tvselldate2.Text != "")
            {
                stockk.Selldate2 = DateTime.Parse(tvselldate2.Text);

            }
            else if (sellshares2.Text != "" && sellprice2.Text != "")
            {
                stockk.Selldate2 = DateTime.Now;

                tvselldate2.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvselldate2.Visibility = ViewStates.Visible;


            }

            if (tvselldate3.Text != "")
            {
                stockk.Selldate3 = DateTime.Parse(tvselldate3.Text);

            }
            else if (sellshares3.Text != "" && sellprice3.Text != "")
            {
                stockk.Selldate3 = DateTime.Now;

                tvselldate3.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvselldate3.Visibility = ViewStates.Visible;


            }

            if (tvselldate4.Text != "")
            {
                stockk.Selldate4 = DateTime.Parse(tvselldate4.Text);

            }
            else if (sellshares4.Text != "" && sellprice4.Text != "")
            {
                stockk.Selldate4 = DateTime.Now;

                tvselldate4.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvselldate4.Visibility = ViewStates.Visible;


            }

            if (tvselldate5.Text != "")
            {
                stockk.Selldate5 = DateTime.Parse(tvselldate5.Text);

            }
            else if (sellshares5.Text != "" && sellprice5.Text != "")
            {
                stockk.Selldate5 = DateTime.Now;

                tvselldate5.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvselldate5.Visibility = ViewStates.Visible;


            }

            if (tvselldate6.Text != "")
            {
                stockk.Selldate6 = DateTime.Parse(tvselldate6.Text);

            }
            else if (sellshares6.Text != "" && sellprice6.Text != "")
            {
                stockk.Selldate6 = DateTime.Now;

                tvselldate6.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvselldate6.Visibility = ViewStates.Visible;


            }

            if (tvselldate7.Text != "")
            {
                stockk.Selldate7 = DateTime.Parse(tvselldate7.Text);

            }
            else if (sellshares7.Text != "" && sellprice7.Text != "")
            {
                stockk.Selldate7 = DateTime.Now;

                tvselldate7.Text = DateTime.Now.ToString("ddd, MMMM d, yyyy");
                tvselldate7.Visibility = ViewStates.Visible;


            }





            // Per-row buy notes come from preference keys "buynotes1" to "buynotes10", each
            // defaulting to empty when the key is missing.
            stockk.Buynotes1 = preflaman.GetString("buynotes1", string.Empty);
            stockk.Buynotes2 = preflaman.GetString("buynotes2", string.Empty);
            stockk.Buynotes3 = preflaman.GetString("buynotes3", string.Empty);
            stockk.Buynotes4 = preflaman.GetString("buynotes4", string.Empty);
            stockk.Buynotes5 = preflaman.GetString("buynotes5", string.Empty);
            stockk.Buynotes6 = preflaman.GetString("buynotes6", string.Empty);
            stockk.Buynotes7 = preflaman.GetString("buynotes7", string.Empty);
            stockk.Buynotes8 = preflaman.GetString("buynotes8", string.Empty);
            stockk.Buynotes9 = preflaman.GetString("buynotes9", string.Empty);
            stockk.Buynotes10 = preflaman.GetString("buynotes10", string.Empty);


            // Per-row buy emo values use keys "buyemo1" to "buyemo10", with the same empty
            // default.
            stockk.Buyemo1 = preflaman.GetString("buyemo1", string.Empty);
            stockk.Buyemo2 = preflaman.GetString("buyemo2", string.Empty);
            stockk.Buyemo3 = preflaman.GetString("buyemo3", string.Empty);
            stockk.Buyemo4 = preflaman.GetString("buyemo4", string.Empty);
            stockk.Buyemo5 = preflaman.GetString("buyemo5", string.Empty);
            stockk.Buyemo6 = preflaman.GetString("buyemo6", string.Empty);
            stockk.Buyemo7 = preflaman.GetString("buyemo7", string.Empty);
            stockk.Buyemo8 = preflaman.GetString("buyemo8", string.Empty);
            stockk.Buyemo9 = preflaman.GetString("buyemo9", string.Empty);
            stockk.Buyemo10 = preflaman.GetString("buyemo10", string.Empty);


            // Sell notes have seven keys, matching the seven sell rows.
            stockk.Sellnotes1 = preflaman.GetString("sellnotes1", string.Empty);
            stockk.Sellnotes2 = preflaman.GetString("sellnotes2", string.Empty);
            stockk.Sellnotes3 = preflaman.GetString("sellnotes3", string.Empty);
            stockk.Sellnotes4 = preflaman.GetString("sellnotes4", string.Empty);
            stockk.Sellnotes5 = preflaman.GetString("sellnotes5", string.Empty);
            stockk.Sellnotes6 = preflaman.GetString("sellnotes6", string.Empty);
            stockk.Sellnotes7 = preflaman.GetString("sellnotes7", string.Empty);


            // Sell emo values also use seven keys, "sellemo1" to "sellemo7".
            stockk.Sellemo1 = preflaman.GetString("sellemo1", string.Empty);
            stockk.Sellemo2 = preflaman.GetString("sellemo2", string.Empty);
            stockk.Sellemo3 = preflaman.GetString("sellemo3", string.Empty);
            stockk.Sellemo4 = preflaman.GetString("sellemo4", string.Empty);
            stockk.Sellemo5 = preflaman.GetString("sellemo5", string.Empty);
            stockk.Sellemo6 = preflaman.GetString("sellemo6", string.Empty);
            stockk.Sellemo7 = preflaman.GetString("sellemo7", string.Empty);


            // Row inputs are copied as raw text without parsing, so empty rows store empty strings
            // and typed formatting is kept.
            stockk.Buyshare1 = buyshares1.Text;
            stockk.Buyprice1 = buyprice1.Text;
            stockk.Buymanualfee1 = buymanualfee1.Text;

            stockk.Buyshare2 = buyshares2.Text;
            stockk.Buyprice2 = buyprice2.Text;
            stockk.Buymanualfee2 = buymanualfee2.Text;

            stockk.Buyshare3 = buyshares3.Text;
            stockk.Buyprice3 = buyprice3.Text;
            stockk.Buymanualfee3 = buymanualfee3.Text;

            stockk.Buyshare4 = buyshares4.Text;
            stockk.Buyprice4 = buyprice4.Text;
            stockk.Buymanualfee4 = buymanualfee4.Text;

            stockk.Buyshare5 = buyshares5.Text;
            stockk.Buyprice5 = buyprice5.Text;
            stockk.Buymanualfee5 = buymanualfee5.Text;

            stockk.Buyshare6 = buyshares6.Text;
            stockk.Buyprice6 = buyprice6.Text;
            stockk.Buymanualfee6 = buymanualfee6.Text;

            stockk.Buyshare7 = buyshares7.Text;
            stockk.Buyprice7 = buyprice7.Text;
            stockk.Buymanualfee7 = buymanualfee7.Text;

            stockk.Buyshare8 = buyshares8.Text;
            stockk.Buyprice8 = buyprice8.Text;
            stockk.Buymanualfee8 = buymanualfee8.Text;

            stockk.Buyshare9 = buyshares9.Text;
            stockk.Buyprice9 = buyprice9.Text;
            stockk.Buymanualfee9 = buymanualfee9.Text;

            stockk.Buyshare10 = buyshares10.Text;
            stockk.Buyprice10 = buyprice10.Text;
            stockk.Buymanualfee10 = buymanualfee10.Text;




            // Sell rows 1 to 7 store shares, price and manual fee as raw text, like the buy rows.
            stockk.Sellshare1 = sellshares1.Text;
            stockk.Sellprice1 = sellprice1.Text;
            stockk.Sellmanualfee1 = sellmanualfee1.Text;

            stockk.Sellshare2 = sellshares2.Text;
            stockk.Sellprice2 = sellprice2.Text;
            stockk.Sellmanualfee2 = sellmanualfee2.Text;

            stockk.Sellshare3 = sellshares3.Text;
            stockk.Sellprice3 = sellprice3.Text;
            stockk.Sellmanualfee3 = sellmanualfee3.Text;

            stockk.Sellshare4 = sellshares4.Text;
            stockk.Sellprice4 = sellprice4.Text;
            stockk.Sellmanualfee4 = sellmanualfee4.Text;

            stockk.Sellshare5 = sellshares5.Text;
            stockk.Sellprice5 = sellprice5.Text;
            stockk.Sellmanualfee5 = sellmanualfee5.Text;

            stockk.Sellshare6 = sellshares6.Text;
            stockk.Sellprice6 = sellprice6.Text;
            stockk.Sellmanualfee6 = sellmanualfee6.Text;

            stockk.Sellshare7 = sellshares7.Text;
            stockk.Sellprice7 = sellprice7.Text;
            stockk.Sellmanualfee7 = sellmanualfee7.Text;


            // The per-sell average values come from the sellbuyave labels, stored as displayed.
            stockk.Sellave1 = sellbuyave1.Text;
            stockk.Sellave2 = sellbuyave2.Text;
            stockk.Sellave3 = sellbuyave3.Text;
            stockk.Sellave4 = sellbuyave4.Text;
            stockk.Sellave5 = sellbuyave5.Text;
            stockk.Sellave6 = sellbuyave6.Text;
            stockk.Sellave7 = sellbuyave7.Text;

            stockk.Page = page.Text;








            // The record is persisted only after every field is assigned. The full list and the
            // open list are then reloaded into the stocks and stocksopen fields, so they include
            // this save.
            Manager.SaveStock(stockk);

            stocks = Manager.GetStocks();
            int currentStocksCount = stocks.Count;


            stocksopen = Manager.GetStocksOpen();
            int currentStocksCountOpen = stocksopen.Count;

            // Closed count is total minus open. For example, 10 stocks with 8 open gives 2.
            int stockscounting = currentStocksCount - currentStocksCountOpen;



            // The flag is reset before the test, so it reflects only this save's counts. It is
            // true when fewer than 3 records are closed, so the example of 2 closed sets it true.
            walapangclosed = false;
            if (stockscounting < 3)
            {
                walapangclosed = true;
            }



            // A dialog appears only when no shares remain and tamanaview is true. Clearing the
            // flag first means it shows once until other code sets it true again. A zero gain with
            // no shares matches neither dialog, even though its status is "loss", so it falls
            // through to the toast.
            if (currentSharesOnHand == 0 && currenttotalgain < 0 && tamanaview == true)
            {


                tamanaview = false;
                // The dialog uses the MyTheme_Dialog style with the youlose view as its content
                // instead of a text message.
                var alert = new Android.App.AlertDialog.Builder(this, Resource.Style.MyTheme_Dialog);



                alert.SetView(youlose);



                // The positive button opens NotepadListActivity. OverridePendingTransition has to
                // follow StartActivity directly to apply the slide animation to that transition.
                alert.SetPositiveButton("  Go to Notepad", (senderAlert, EventArgs) =>
                {


                    var intent = new Intent(this, typeof(NotepadListActivity));
                    StartActivity(intent);
                    OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);



                });
                // The negative button's handler is empty, so the button only dismisses the dialog.
                alert.SetNegativeButton("        No, Thanks", (senderAlert, EventArgs) =>
                {

                });




                // A cancelable dialog can also be dismissed with back or a touch outside it.
                alert.SetCancelable(true);




                // RunOnUiThread runs the show immediately when already on the UI thread, otherwise
                // it posts it there.
                RunOnUiThread(() =>
                {

                    alert.Show();
                });

            }
            else if (currentSharesOnHand == 0 && currenttotalgain > 0 && tamanaview == true)
            {




                // The win dialog follows the same once-only pattern, using the youwin view.
                tamanaview = false;
                var alert = new Android.App.AlertDialog.Builder(this, Resource.Style.MyTheme_Dialog);



                alert.SetView(youwin);



                // The positive button gives the same navigation to NotepadListActivity as in the
                // lose dialog.
                alert.SetPositiveButton("  Go to Notepad", (senderAlert, EventArgs) =>
                {


                    var intent = new Intent(this, typeof(NotepadListActivity));
                    StartActivity(intent);
                    OverridePendingTransition(Resource.Animation.anim_slide_in_left, Resource.Animation.anim_slide_out_left);

                });
                alert.SetNegativeButton("        No, Thanks", (senderAlert, EventArgs) =>
                {

                });




                alert.SetCancelable(true);




                RunOnUiThread(() =>
                {

                    alert.Show();
                });
            }
            else
            {
                // The toast appears only when no dialog was shown, which covers open positions,
                // repeat saves after tamanaview was cleared, and zero-gain closes.
                Toast.MakeText(this, "Saved", ToastLength.Short).Show();

            }
        }

    }
}
