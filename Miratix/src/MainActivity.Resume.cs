/*
 * Restores the trade-entry screen each time the activity resumes, then chooses between the
 * ad-supported layout and the paid layout. Fee rates are read from the settings store first. The
 * position's fields come from a database record when stockID names one, and from the "laman"
 * preferences store otherwise. Row visibility, page mode, closed state and the stale-average
 * markers are then worked out from the view texts, so those checks must run after the filling. The
 * last part reads the stored purchase status, re-checks it online when possible, and then either
 * loads an ad and counts stocks or shows the paid title and a backup reminder.
 */
using System;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Graphics;

using Miratix.Core;
using Xamarin.Essentials;

using Android.Gms.Ads;
using Mono.Data.Sqlite;

namespace Miratix
{
    public partial class MainActivity : AppCompatActivity, View.IOnTouchListener
    {
       
        /// <summary>
        /// Declared async void so it can await the online status check near the end. Everything
        /// before that await runs straight through on resume, and the choice between ad and paid
        /// layout is made only after the awaited call finishes. Two inputs steer the flow. The
        /// stockID field selects the database branch when it is positive and is reset to 0
        /// afterwards. The other input is the three preference stores prefsettings, preflaman and
        /// prefs.
        /// </summary>
        protected override async void OnResume()
        {
         
            // Assigning the layout animation again on each resume lets the container animate its
            // children the next time they are laid out.
            linone.LayoutAnimation = layoutanim;
            // The running average starts as "0" on every resume. The stale-average check further
            // down compares against this text and is skipped while it still reads "0".
            totalaverageprice.Text = "0";

            ccom = prefsettings.GetString("comm", string.Empty);
            double commm = Convert.ToDouble(ccom);
            commission = commm / 100;

            // The same percent-to-fraction conversion for the "commvat" setting; the fraction goes
            // into vat.
            vvat = prefsettings.GetString("commvat", string.Empty);
            double vvat1 = Convert.ToDouble(vvat);
            vat = vvat1 / 100;

            // The "pse" setting becomes psefee; for example "0.005" becomes 0.00005.
            ppse = prefsettings.GetString("pse", string.Empty);
            double pse1 = Convert.ToDouble(ppse);
            psefee = pse1 / 100;

            ssccp = prefsettings.GetString("sccp", string.Empty);
            double sccp1 = Convert.ToDouble(ssccp);
            sccp = sccp1 / 100;

            // The "salestax" setting becomes the salestax fraction; for example "0.6" becomes
            // 0.006.
            ttax = prefsettings.GetString("salestax", string.Empty);
            double ttax1 = Convert.ToDouble(ttax);
            salestax = ttax1 / 100;

            // The base call comes after the rates are loaded and before any view is filled.
            // bayadba is then cleared, so the paid state is worked out afresh on every resume
            // instead of carrying over from the previous one.
            base.OnResume();
            bayadba = false;
        
            // A positive stockID selects the database-record path; otherwise the screen is rebuilt
            // from the "laman" preferences store. This branch sets stockID back to 0 at its end,
            // so a later resume with no new ID takes the preferences path.
            if(stockID > 0)
            {
                // Clearall runs before any value is written here, so the record's values below are
                // the last ones set on every view this branch touches.
                Clearall();

                // Every assignment in this branch reads from the record loaded here, so the branch
                // depends on GetStock returning a record for this ID.
                stockk = Manager.GetStock(stockID);

                // The row-0 summary fields copy across as strings with no parsing, so the texts
                // appear exactly as stored in the record.
                tvstockcode.Text = stockk.Filename;
                stockkid.Text = stockk.ID.ToString();
                // closedba takes the record's Openclose text. Near the end of the method, the last
                // add buttons are hidden only when this text is exactly "closed".
                closedba.Text= stockk.Openclose;
                page.Text = stockk.Page;
                pagecode.Text = stockk.Pagecode;
                pagenoedit.Text = stockk.Pagenoedit;
                buyshares0.Text = stockk.Buyshare0;
                sharesonhand0.Text = stockk.Sharesonhand0;
                buynetamount0.Text = stockk.Buynetamount0;
                sellnetamount0.Text = stockk.Sellnetamount0;
                buyaveprice0.Text = stockk.Buyaveprice0;
                fees0.Text = stockk.Fees0;
                tvbuycomm0.Text = stockk.Comm0;
                tvbuyvat0.Text = stockk.Vat0;
                tvbuypse0.Text = stockk.Pse0;
                tvbuysccp0.Text = stockk.Sccp0;
                tvbuysales0.Text = stockk.Sales0;
                // horders keeps the record's order text in a field rather than a view, for use
                // outside this method.
                horders = stockk.Orders0;
                
                // The created/updated area is shown on the record path. On the preferences path it
                // is shown only when a stored ID exists.
                datecreateupdate.Visibility = ViewStates.Visible;

                // The format gives the abbreviated weekday, the full month name, the day without a
                // leading zero and a four-digit year, using the current culture's names.
                datemodified.Text = "Updated: " + stockk.ModifiedDate.ToString("ddd, MMMM d, yyyy");

                // The notes and mood strings go into the "laman" preferences rather than into
                // views, so code that reads these keys from preflaman gets this record's notes.
                // Ten buy pairs and seven sell pairs are written, matching the ten buy rows and
                // seven sell rows handled below.
                ISharedPreferencesEditor editor5 = preflaman.Edit();

                editor5.PutString("notes", stockk.Notes);
                editor5.PutString("buynotes1", stockk.Buynotes1);
                editor5.PutString("buyemo1", stockk.Buyemo1);
                editor5.PutString("buynotes2", stockk.Buynotes2);
                editor5.PutString("buyemo2", stockk.Buyemo2);
                editor5.PutString("buynotes3", stockk.Buynotes3);
                editor5.PutString("buyemo3", stockk.Buyemo3);
                editor5.PutString("buynotes4", stockk.Buynotes4);
                editor5.PutString("buyemo4", stockk.Buyemo4);
                editor5.PutString("buynotes5", stockk.Buynotes5);
                editor5.PutString("buyemo5", stockk.Buyemo5);
                editor5.PutString("buynotes6", stockk.Buynotes6);
                editor5.PutString("buyemo6", stockk.Buyemo6);
                editor5.PutString("buynotes7", stockk.Buynotes7);
                editor5.PutString("buyemo7", stockk.Buyemo7);
                editor5.PutString("buynotes8", stockk.Buynotes8);
                editor5.PutString("buyemo8", stockk.Buyemo8);
                editor5.PutString("buynotes9", stockk.Buynotes9);
                editor5.PutString("buyemo9", stockk.Buyemo9);
                editor5.PutString("buynotes10", stockk.Buynotes10);
                editor5.PutString("buyemo10", stockk.Buyemo10);
                editor5.PutString("sellnotes1", stockk.Sellnotes1);
                editor5.PutString("sellemo1", stockk.Sellemo1);
                editor5.PutString("sellnotes2", stockk.Sellnotes2);
                editor5.PutString("sellemo2", stockk.Sellemo2);
                editor5.PutString("sellnotes3", stockk.Sellnotes3);
                editor5.PutString("sellemo3", stockk.Sellemo3);
                editor5.PutString("sellnotes4", stockk.Sellnotes4);
                editor5.PutString("sellemo4", stockk.Sellemo4);
                editor5.PutString("sellnotes5", stockk.Sellnotes5);
                editor5.PutString("sellemo5", stockk.Sellemo5);
                editor5.PutString("sellnotes6", stockk.Sellnotes6);
                editor5.PutString("sellemo6", stockk.Sellemo6);
                editor5.PutString("sellnotes7", stockk.Sellnotes7);
                editor5.PutString("sellemo7", stockk.Sellemo7);

                // Apply updates the in-memory preferences at once and writes them to disk in the
                // background, so later reads of preflaman in this process already see these
                // values.
                editor5.Apply();


                // The raw broker and strategy codes are kept in hidden views. The visible labels
                // get names looked up from settings below.
                brokerhidden.Text = stockk.Broker;
                setuphidden.Text = stockk.Strategy;

                // Names are read from five broker slots and eight setup slots in settings. An
                // unset slot yields an empty string, which then shows as a blank label.
                string broker1 = prefsettings.GetString("broker1", string.Empty);
                string broker2 = prefsettings.GetString("broker2", string.Empty);
                string broker3 = prefsettings.GetString("broker3", string.Empty);
                string broker4 = prefsettings.GetString("broker4", string.Empty);
                string broker5 = prefsettings.GetString("broker5", string.Empty);

                string setup1a = prefsettings.GetString("setup1", string.Empty);
                string setup2a = prefsettings.GetString("setup2", string.Empty);
                string setup3a = prefsettings.GetString("setup3", string.Empty);
                string setup4a = prefsettings.GetString("setup4", string.Empty);
                string setup5a = prefsettings.GetString("setup5", string.Empty);
                string setup6a = prefsettings.GetString("setup6", string.Empty);
                string setup7a = prefsettings.GetString("setup7", string.Empty);
                string setup8a = prefsettings.GetString("setup8", string.Empty);

                // Each check uses Contains rather than equality, and none of them excludes the
                // others, so the last matching digit wins. A Broker of "3" sets broker4, while a
                // code containing both "1" and "4" ends on broker5. If no digit from 0 to 4
                // appears, tvbroker keeps whatever text it already had.
                if (stockk.Broker.Contains("0"))
                {
                    tvbroker.Text = broker1;
                }
                if (stockk.Broker.Contains("1"))
                {
                    tvbroker.Text = broker2;
                }
                if (stockk.Broker.Contains("2"))
                {
                    tvbroker.Text = broker3;
                }
                if (stockk.Broker.Contains("3"))
                {
                    tvbroker.Text = broker4;
                }
                if (stockk.Broker.Contains("4"))
                {
                    tvbroker.Text = broker5;
                }
                // The same last-match-wins lookup is used for the strategy code over digits 0 to
                // 7. "5" picks setup6a. "25" also ends on setup6a, because the "5" check runs
                // after the "2" check.
                if (stockk.Strategy.Contains("0"))
                {
                    tvsetup.Text = setup1a;
                }
                if (stockk.Strategy.Contains("1"))
                {
                    tvsetup.Text = setup2a;
                }
                if (stockk.Strategy.Contains("2"))
                {
                    tvsetup.Text = setup3a;
                }
                if (stockk.Strategy.Contains("3"))
                {
                    tvsetup.Text = setup4a;
                }
                if (stockk.Strategy.Contains("4"))
                {
                    tvsetup.Text = setup5a;
                }
                if (stockk.Strategy.Contains("5"))
                {
                    tvsetup.Text = setup6a;
                }
                if (stockk.Strategy.Contains("6"))
                {
                    tvsetup.Text = setup7a;
                }
                if (stockk.Strategy.Contains("7"))
                {
                    tvsetup.Text = setup8a;
                }

                // Target and cut-loss prices and percents come from the record. If a percent is
                // empty, the defaults from settings are filled in near the end of the method.
                targetpriceedit.Text = stockk.Targetprice;
                targetpercedit.Text = stockk.Targetperc;
                cutpriceedit.Text = stockk.Cutprice;
                cutpercedit.Text = stockk.Cutperc;

                // Buy rows 1 to 10 each take shares, price and manual fee. The rows are made
                // visible afterwards, based on these same texts.
                buyshares1.Text = stockk.Buyshare1;
                buyprice1.Text = stockk.Buyprice1;
                buymanualfee1.Text = stockk.Buymanualfee1;

                buyshares2.Text = stockk.Buyshare2;
                buyprice2.Text = stockk.Buyprice2;
                buymanualfee2.Text = stockk.Buymanualfee2;

                buyshares3.Text = stockk.Buyshare3;
                buyprice3.Text = stockk.Buyprice3;
                buymanualfee3.Text = stockk.Buymanualfee3;

                buyshares4.Text = stockk.Buyshare4;
                buyprice4.Text = stockk.Buyprice4;
                buymanualfee4.Text = stockk.Buymanualfee4;

                buyshares5.Text = stockk.Buyshare5;
                buyprice5.Text = stockk.Buyprice5;
                buymanualfee5.Text = stockk.Buymanualfee5;

                buyshares6.Text = stockk.Buyshare6;
                buyprice6.Text = stockk.Buyprice6;
                buymanualfee6.Text = stockk.Buymanualfee6;

                buyshares7.Text = stockk.Buyshare7;
                buyprice7.Text = stockk.Buyprice7;
                buymanualfee7.Text = stockk.Buymanualfee7;

                buyshares8.Text = stockk.Buyshare8;
                buyprice8.Text = stockk.Buyprice8;
                buymanualfee8.Text = stockk.Buymanualfee8;

                buyshares9.Text = stockk.Buyshare9;
                buyprice9.Text = stockk.Buyprice9;
                buymanualfee9.Text = stockk.Buymanualfee9;

                buyshares10.Text = stockk.Buyshare10;
                buyprice10.Text = stockk.Buyprice10;
                buymanualfee10.Text = stockk.Buymanualfee10;


                // Sell rows 1 to 7 also carry the buy average recorded with each sale. That value
                // is compared against the current average at the end of the method.
                sellshares1.Text = stockk.Sellshare1;
                sellprice1.Text = stockk.Sellprice1;
                sellbuyave1.Text = stockk.Sellave1;
                sellmanualfee1.Text = stockk.Sellmanualfee1;

                sellshares2.Text = stockk.Sellshare2;
                sellprice2.Text = stockk.Sellprice2;
                sellbuyave2.Text = stockk.Sellave2;
                sellmanualfee2.Text = stockk.Sellmanualfee2;

                sellshares3.Text = stockk.Sellshare3;
                sellprice3.Text = stockk.Sellprice3;
                sellbuyave3.Text = stockk.Sellave3;
                sellmanualfee3.Text = stockk.Sellmanualfee3;

                sellshares4.Text = stockk.Sellshare4;
                sellprice4.Text = stockk.Sellprice4;
                sellbuyave4.Text = stockk.Sellave4;
                sellmanualfee4.Text = stockk.Sellmanualfee4;

                sellshares5.Text = stockk.Sellshare5;
                sellprice5.Text = stockk.Sellprice5;
                sellbuyave5.Text = stockk.Sellave5;
                sellmanualfee5.Text = stockk.Sellmanualfee5;

                sellshares6.Text = stockk.Sellshare6;
                sellprice6.Text = stockk.Sellprice6;
                sellbuyave6.Text = stockk.Sellave6;
                sellmanualfee6.Text = stockk.Sellmanualfee6;

                sellshares7.Text = stockk.Sellshare7;
                sellprice7.Text = stockk.Sellprice7;
                sellbuyave7.Text = stockk.Sellave7;
                sellmanualfee7.Text = stockk.Sellmanualfee7;

                //****DATES****

                string year1 = stockk.Buydate1.ToString("yyyy");
                // Year "0001" is the year of default(DateTime), so this check treats that year as
                // no date. Only other dates are written and shown. For those, the date view keeps
                // its earlier text and visibility.
                if (year1 != "0001")
                {
                    tvbuydate1.Text = stockk.Buydate1.ToString("ddd, MMMM d, yyyy");
                    tvbuydate1.Visibility = ViewStates.Visible;
                }
                string year2 = stockk.Buydate2.ToString("yyyy");
                if (year2 != "0001")
                {
                    tvbuydate2.Text = stockk.Buydate2.ToString("ddd, MMMM d, yyyy");
                    tvbuydate2.Visibility = ViewStates.Visible;
                }

                string year3 = stockk.Buydate3.ToString("yyyy");
                if (year3 != "0001")
                {
                    tvbuydate3.Text = stockk.Buydate3.ToString("ddd, MMMM d, yyyy");
                    tvbuydate3.Visibility = ViewStates.Visible;
                }

                string year4 = stockk.Buydate4.ToString("yyyy");
                if (year4 != "0001")
                {
                    tvbuydate4.Text = stockk.Buydate4.ToString("ddd, MMMM d, yyyy");
                    tvbuydate4.Visibility = ViewStates.Visible;
                }

                string year5 = stockk.Buydate5.ToString("yyyy");
                if (year5 != "0001")
                {
                    tvbuydate5.Text = stockk.Buydate5.ToString("ddd, MMMM d, yyyy");
                    tvbuydate5.Visibility = ViewStates.Visible;
                }

                string year6 = stockk.Buydate6.ToString("yyyy");
                if (year6 != "0001")
                {
                    tvbuydate6.Text = stockk.Buydate6.ToString("ddd, MMMM d, yyyy");
                    tvbuydate6.Visibility = ViewStates.Visible;
                }

                string year7 = stockk.Buydate7.ToString("yyyy");
                if (year7 != "0001")
                {
                    tvbuydate7.Text = stockk.Buydate7.ToString("ddd, MMMM d, yyyy");
                    tvbuydate7.Visibility = ViewStates.Visible;
                }

                string year8 = stockk.Buydate8.ToString("yyyy");
                if (year8 != "0001")
                {
                    tvbuydate8.Text = stockk.Buydate8.ToString("ddd, MMMM d, yyyy");
                    tvbuydate8.Visibility = ViewStates.Visible;
                }

                string year9 = stockk.Buydate9.ToString("yyyy");
                if (year9 != "0001")
                {
                    tvbuydate9.Text = stockk.Buydate9.ToString("ddd, MMMM d, yyyy");
                    tvbuydate9.Visibility = ViewStates.Visible;
                }

                string year10 = stockk.Buydate10.ToString("yyyy");
                if (year10 != "0001")
                {
                    tvbuydate10.Text = stockk.Buydate10.ToString("ddd, MMMM d, yyyy");
                    tvbuydate10.Visibility = ViewStates.Visible;
                }

                //SELL

                string year11 = stockk.Selldate1.ToString("yyyy");
                // The sell dates use the same "0001" test across sell rows 1 to 7.
                if (year11 != "0001")
                {
                    tvselldate1.Text = stockk.Selldate1.ToString("ddd, MMMM d, yyyy");
                    tvselldate1.Visibility = ViewStates.Visible;
                }

                string year12 = stockk.Selldate2.ToString("yyyy");
                if (year12 != "0001")
                {
                    tvselldate2.Text = stockk.Selldate2.ToString("ddd, MMMM d, yyyy");
                    tvselldate2.Visibility = ViewStates.Visible;
                }


                string year13 = stockk.Selldate3.ToString("yyyy");
                if (year13 != "0001")
                {
                    tvselldate3.Text = stockk.Selldate3.ToString("ddd, MMMM d, yyyy");
                    tvselldate3.Visibility = ViewStates.Visible;
                }

                string year14 = stockk.Selldate4.ToString("yyyy");
                if (year14 != "0001")
                {
                    tvselldate4.Text = stockk.Selldate4.ToString("ddd, MMMM d, yyyy");
                    tvselldate4.Visibility = ViewStates.Visible;
                }

                string year15 = stockk.Selldate5.ToString("yyyy");
                if (year15 != "0001")
                {
                    tvselldate5.Text = stockk.Selldate5.ToString("ddd, MMMM d, yyyy");
                    tvselldate5.Visibility = ViewStates.Visible;
                }

                string year16 = stockk.Selldate6.ToString("yyyy");
                {
                    if (year16 != "0001")
                    {
                        tvselldate6.Text = stockk.Selldate6.ToString("ddd, MMMM d, yyyy");
                        tvselldate6.Visibility = ViewStates.Visible;
                    }

                    string year17 = stockk.Selldate7.ToString("yyyy");
                    if (year17 != "0001")
                    {
                        tvselldate7.Text = stockk.Selldate7.ToString("ddd, MMMM d, yyyy");
                        tvselldate7.Visibility = ViewStates.Visible;
                    }

                    //****DATES****
                }

                // A buy row is revealed when either its shares text or its price text is
                // non-empty. Revealing row n hides the plus button of row n-1 and, from row 3 on,
                // also that row's minus button. For example, data in rows 2 and 3 shows both rows
                // and hides plus1, plus2 and minus2, leaving row 3's own buttons as they were.
                if (buyshares2.Text != "" || buyprice2.Text != "")
                {
                    buy2.Visibility = ViewStates.Visible;
                    btnbuyplus1.Visibility = ViewStates.Invisible;
                    // Revealing the second buy row also shows the summary area. Data in row 1
                    // alone does not do so here.
                    linearsummary.Visibility = ViewStates.Visible;
                }
                if (buyshares3.Text != "" || buyprice3.Text != "")
                {
                    buy3.Visibility = ViewStates.Visible;
                    btnbuyplus2.Visibility = ViewStates.Invisible;
                    btnbuyminus2.Visibility = ViewStates.Invisible;
                }
                if (buyshares4.Text != "" || buyprice4.Text != "")
                {
                    buy4.Visibility = ViewStates.Visible;
                    btnbuyplus3.Visibility = ViewStates.Invisible;
                    btnbuyminus3.Visibility = ViewStates.Invisible;
                }
                if (buyshares5.Text != "" || buyprice5.Text != "")
                {
                    buy5.Visibility = ViewStates.Visible;
                    btnbuyplus4.Visibility = ViewStates.Invisible;
                    btnbuyminus4.Visibility = ViewStates.Invisible;
                }
                if (buyshares6.Text != "" || buyprice6.Text != "")
                {
                    buy6.Visibility = ViewStates.Visible;
                    btnbuyplus5.Visibility = ViewStates.Invisible;
                    btnbuyminus5.Visibility = ViewStates.Invisible;
                }
                if (buyshares7.Text != "" || buyprice7.Text != "")
                {
                    buy7.Visibility = ViewStates.Visible;
                    btnbuyplus6.Visibility = ViewStates.Invisible;
                    btnbuyminus6.Visibility = ViewStates.Invisible;
                }
                if (buyshares8.Text != "" || buyprice8.Text != "")
                {
                    buy8.Visibility = ViewStates.Visible;
                    btnbuyplus7.Visibility = ViewStates.Invisible;
                    btnbuyminus7.Visibility = ViewStates.Invisible;
                }
                if (buyshares9.Text != "" || buyprice9.Text != "")
                {
                    buy9.Visibility = ViewStates.Visible;
                    btnbuyplus8.Visibility = ViewStates.Invisible;
                    btnbuyminus8.Visibility = ViewStates.Invisible;
                }
                if (buyshares10.Text != "" || buyprice10.Text != "")
                {
                    buy10.Visibility = ViewStates.Visible;
                    btnbuyplus9.Visibility = ViewStates.Invisible;
                    btnbuyminus9.Visibility = ViewStates.Invisible;
                }

                // Sell rows 2 to 7 follow the same pattern, and revealing sell row 2 also shows
                // the summary area.
                if (sellshares2.Text != "" || sellprice2.Text != "")
                {
                    sell2.Visibility = ViewStates.Visible;
                    btnsellplus1.Visibility = ViewStates.Invisible;
                    linearsummary.Visibility = ViewStates.Visible;
                }
                if (sellshares3.Text != "" || sellprice3.Text != "")
                {
                    sell3.Visibility = ViewStates.Visible;
                    btnsellplus2.Visibility = ViewStates.Invisible;
                    btnsellminus2.Visibility = ViewStates.Invisible;
                }
                if (sellshares4.Text != "" || sellprice4.Text != "")
                {
                    sell4.Visibility = ViewStates.Visible;
                    btnsellplus3.Visibility = ViewStates.Invisible;
                    btnsellminus3.Visibility = ViewStates.Invisible;
                }
                if (sellshares5.Text != "" || sellprice5.Text != "")
                {
                    sell5.Visibility = ViewStates.Visible;
                    btnsellplus4.Visibility = ViewStates.Invisible;
                    btnsellminus4.Visibility = ViewStates.Invisible;
                }
                if (sellshares6.Text != "" || sellprice6.Text != "")
                {
                    sell6.Visibility = ViewStates.Visible;
                    btnsellplus5.Visibility = ViewStates.Invisible;
                    btnsellminus5.Visibility = ViewStates.Invisible;
                }
                if (sellshares7.Text != "" || sellprice7.Text != "")
                {
                    sell7.Visibility = ViewStates.Visible;
                    btnsellplus6.Visibility = ViewStates.Invisible;
                    btnsellminus6.Visibility = ViewStates.Invisible;
                }

                // Both IDs are zeroed. stockID now sends the next resume to the preferences path,
                // and the in-memory stockk no longer carries its database ID. stockkid.Text still
                // shows that ID.
                stockk.ID = 0;
                stockID = 0;
            }
            else
            {

                // This path reopens the "laman" store on the application context and rereads each
                // field by key, such as "stock", "page" and "buyprice1". Missing keys come back as
                // empty strings, which leave the views blank.
                preflaman = Android.App.Application.Context.GetSharedPreferences("laman", FileCreationMode.Private);

                tvstockcode.Text = preflaman.GetString("stock", string.Empty);

                // The stored ID text is held in pidid so it can both fill the view and reload the
                // record below.
                string pidid = preflaman.GetString("stockkid", string.Empty);
                stockkid.Text = pidid;

                page.Text = preflaman.GetString("page", string.Empty);

                page.Text = preflaman.GetString("page", string.Empty);

                pagecode.Text = preflaman.GetString("pagecode", string.Empty);

                pagenoedit.Text = preflaman.GetString("pagenoedit", string.Empty);

                buyshares0.Text = preflaman.GetString("buyshare0", string.Empty);

                sharesonhand0.Text = preflaman.GetString("sharesonhand0", string.Empty);

                buynetamount0.Text = preflaman.GetString("buynetamount0", string.Empty);

                sellnetamount0.Text = preflaman.GetString("sellnetamount0", string.Empty);

                buyaveprice0.Text = preflaman.GetString("buyaveprice0", string.Empty);

                fees0.Text = preflaman.GetString("fees0", string.Empty);

                // The summary fee keys carry a "z" prefix ("zcomm0", "zvat0", "zpse0", "zsccp0",
                // "zsale0") that the view names lack. Keep both lists matched when adding a fee.
                tvbuycomm0.Text = preflaman.GetString("zcomm0", string.Empty);

                tvbuyvat0.Text = preflaman.GetString("zvat0", string.Empty);

                tvbuypse0.Text = preflaman.GetString("zpse0", string.Empty);

                tvbuysccp0.Text = preflaman.GetString("zsccp0", string.Empty);

                tvbuysales0.Text = preflaman.GetString("zsale0", string.Empty);

                // horders is restored from the "zorders0" key, matching the record path's Orders0.
                horders = preflaman.GetString("zorders0", string.Empty);

                // Only a non-empty stored ID reloads stockk, and Convert.ToInt32 then needs that
                // text to be a whole number. With an empty ID, stockk keeps whatever object it
                // already held.
                if (pidid != "")
                {
                    stockk = Manager.GetStock(Convert.ToInt32(pidid));
                }

                

                // Here the broker and setup labels come already resolved from the store ("broker",
                // "setup"), together with the raw codes ("brokerh", "setuph"). No settings lookup
                // is needed, unlike on the record path.
                tvbroker.Text = preflaman.GetString("broker", string.Empty);
                brokerhidden.Text = preflaman.GetString("brokerh", string.Empty);
                tvsetup.Text = preflaman.GetString("setup", string.Empty);
                setuphidden.Text = preflaman.GetString("setuph", string.Empty);
                closedba.Text = preflaman.GetString("closedba", string.Empty);

                

               // The update area is shown only when a stored ID exists. The modified-date text on
               // the next line is restored either way.
               if (stockkid.Text != "")
                {
                    datecreateupdate.Visibility = ViewStates.Visible;
                }
                
                    datemodified.Text = preflaman.GetString("datemodified", string.Empty);

               
                // Buy row 1 is always filled, with no shares-or-price test, since this path does
                // not reveal or hide it. Its fee is cleared first and then set from the stored
                // value.
                buymanualfee1.Text = "";
                buyprice1.Text = preflaman.GetString("buyprice1", string.Empty);
                buyshares1.Text = preflaman.GetString("buyshare1", string.Empty);
               
                    buymanualfee1.Text = preflaman.GetString("buymanualfee1", string.Empty);

                // Dates on this path are stored already formatted and are shown exactly as stored.
                // An empty string means no date and leaves the date view as it was.
                string bd1 = preflaman.GetString("buydate1", string.Empty);
                if (bd1 != "")
                {
                    tvbuydate1.Text = bd1;
                    tvbuydate1.Visibility = ViewStates.Visible;
                }

                // For buy rows 2 to 10, the fee view is cleared first and refilled only if the row
                // has shares or price, so a fee stored for an empty row does not come back. For
                // example, empty "buyshare2" and "buyprice2" leave buymanualfee2 blank and buy2
                // untouched, even if "buymanualfee2" holds "20".
                buymanualfee2.Text = "";
                string bph2 = preflaman.GetString("buyprice2", string.Empty);
                string bsh2 = preflaman.GetString("buyshare2", string.Empty);
                // The reveal test and the plus/minus hiding here are the same visibility changes
                // that the record path makes for the same row.
                if (bsh2 != "" || bph2 !="")
                {
                    string bfees2 = preflaman.GetString("buymanualfee2", string.Empty);
                    string bd2 = preflaman.GetString("buydate2", string.Empty);

                    buy2.Visibility = ViewStates.Visible;
                    btnbuyplus1.Visibility = ViewStates.Invisible;
                    linearsummary.Visibility = ViewStates.Visible;
                    buyprice2.Text = bph2;
                    buyshares2.Text = bsh2;
                 
                        buymanualfee2.Text = bfees2;
                    

                    if (bd2 != "")
                    {
                        tvbuydate2.Text = bd2;
                        tvbuydate2.Visibility = ViewStates.Visible;
                    }
                }

                buymanualfee3.Text = "";
                string bph3 = preflaman.GetString("buyprice3", string.Empty);
                string bsh3 = preflaman.GetString("buyshare3", string.Empty);
                if (bsh3 != "" || bph3 !="")
                {
                    string bfees3 = preflaman.GetString("buymanualfee3", string.Empty);
                    string bd3 = preflaman.GetString("buydate3", string.Empty);

                    buy3.Visibility = ViewStates.Visible;
                    btnbuyplus2.Visibility = ViewStates.Invisible;
                    btnbuyminus2.Visibility = ViewStates.Invisible;
                    buyprice3.Text = bph3;
                    buyshares3.Text = bsh3;
                 
                        buymanualfee3.Text = bfees3;
                    

                    if (bd3 != "")
                    {
                        tvbuydate3.Text = bd3;
                        tvbuydate3.Visibility = ViewStates.Visible;
                    }
                }

                buymanualfee4.Text = "";
                string bph4 = preflaman.GetString("buyprice4", string.Empty);
                string bsh4 = preflaman.GetString("buyshare4", string.Empty);
                if (bsh4 != "" || bph4 != "")
                {
                    string bfees4 = preflaman.GetString("buymanualfee4", string.Empty);
                    string bd4 = preflaman.GetString("buydate4", string.Empty);

                    buy4.Visibility = ViewStates.Visible;
                    btnbuyplus3.Visibility = ViewStates.Invisible;
                    btnbuyminus3.Visibility = ViewStates.Invisible;
                    buyprice4.Text = bph4;
                    buyshares4.Text = bsh4;
                 
                        buymanualfee4.Text = bfees4;
                    

                    if (bd4 != "")
                    {
                        tvbuydate4.Text = bd4;
                        tvbuydate4.Visibility = ViewStates.Visible;
                    }
                }

                buymanualfee5.Text = "";
                string bph5 = preflaman.GetString("buyprice5", string.Empty);
                string bsh5 = preflaman.GetString("buyshare5", string.Empty);
                if (bsh5 != "" || bph5 !="")
                {
                    string bfees5 = preflaman.GetString("buymanualfee5", string.Empty);
                    string bd5 = preflaman.GetString("buydate5", string.Empty);

                    buy5.Visibility = ViewStates.Visible;
                    btnbuyplus4.Visibility = ViewStates.Invisible;
                    btnbuyminus4.Visibility = ViewStates.Invisible;
                    buyprice5.Text = bph5;
                    buyshares5.Text = bsh5;
                 
                        buymanualfee5.Text = bfees5;
                    

                    if (bd5 != "")
                    {
                        tvbuydate5.Text = bd5;
                        tvbuydate5.Visibility = ViewStates.Visible;
                    }
                }

                buymanualfee6.Text = "";
                string bph6 = preflaman.GetString("buyprice6", string.Empty);
                string bsh6 = preflaman.GetString("buyshare6", string.Empty);
                if (bsh6 != "" || bph6 !="")
                {
                    string bfees6 = preflaman.GetString("buymanualfee6", string.Empty);
                    string bd6 = preflaman.GetString("buydate6", string.Empty);

                    buy6.Visibility = ViewStates.Visible;
                    btnbuyplus5.Visibility = ViewStates.Invisible;
                    btnbuyminus5.Visibility = ViewStates.Invisible;
                    buyprice6.Text = bph6;
                    buyshares6.Text = bsh6;
            
                        buymanualfee6.Text = bfees6;
                    

                    if (bd6 != "")
                    {
                        tvbuydate6.Text = bd6;
                        tvbuydate6.Visibility = ViewStates.Visible;
                    }
                }

                buymanualfee7.Text = "";
                string bph7 = preflaman.GetString("buyprice7", string.Empty);
                string bsh7 = preflaman.GetString("buyshare7", string.Empty);
                if (bsh7 != "" || bph7 !="")
                {
                    string bfees7 = preflaman.GetString("buymanualfee7", string.Empty);
                    string bd7 = preflaman.GetString("buydate7", string.Empty);

                    buy7.Visibility = ViewStates.Visible;
                    btnbuyplus6.Visibility = ViewStates.Invisible;
                    btnbuyminus6.Visibility = ViewStates.Invisible;
                    buyprice7.Text = bph7;
                    buyshares7.Text = bsh7;
                  
                        buymanualfee7.Text = bfees7;
                    

                    if (bd7 != "")
                    {
                        tvbuydate7.Text = bd7;
                        tvbuydate7.Visibility = ViewStates.Visible;
                    }
                }

                buymanualfee8.Text = "";
                string bph8 = preflaman.GetString("buyprice8", string.Empty);
                string bsh8 = preflaman.GetString("buyshare8", string.Empty);
                if (bsh8 != "" || bph8 != "")
                {
                    string bfees8 = preflaman.GetString("buymanualfee8", string.Empty);
                    string bd8 = preflaman.GetString("buydate8", string.Empty);

                    buy8.Visibility = ViewStates.Visible;
                    btnbuyplus7.Visibility = ViewStates.Invisible;
                    btnbuyminus7.Visibility = ViewStates.Invisible;
                    buyprice8.Text = bph8;
                    buyshares8.Text = bsh8;
                
                        buymanualfee8.Text = bfees8;
                    

                    if (bd8 != "")
                    {
                        tvbuydate8.Text = bd8;
                        tvbuydate8.Visibility = ViewStates.Visible;
                    }
                }

                buymanualfee9.Text = "";
                string bph9 = preflaman.GetString("buyprice9", string.Empty);
                string bsh9 = preflaman.GetString("buyshare9", string.Empty);
                if (bsh9 != "" || bph9 != "")
                {
                    string bfees9 = preflaman.GetString("buymanualfee9", string.Empty);
                    string bd9 = preflaman.GetString("buydate9", string.Empty);

                    buy9.Visibility = ViewStates.Visible;
                    btnbuyplus8.Visibility = ViewStates.Invisible;
                    btnbuyminus8.Visibility = ViewStates.Invisible;
                    buyprice9.Text = bph9;
                    buyshares9.Text = bsh9;
                 
                        buymanualfee9.Text = bfees9;
                    

                    if (bd9 != "")
                    {
                        tvbuydate9.Text = bd9;
                        tvbuydate9.Visibility = ViewStates.Visible;
                    }
                }

                // Buy row 10 is the last buy row; revealing it hides row 9's plus and minus
                // buttons.
                buymanualfee10.Text = "";
                string bph10 = preflaman.GetString("buyprice10", string.Empty);
                string bsh10 = preflaman.GetString("buyshare10", string.Empty);
                if (bsh10 != "" || bph10 !="")
                {
                    string bfees10 = preflaman.GetString("buymanualfee10", string.Empty);
                    string bd10 = preflaman.GetString("buydate10", string.Empty);

                    buy10.Visibility = ViewStates.Visible;
                    btnbuyplus9.Visibility = ViewStates.Invisible;
                    btnbuyminus9.Visibility = ViewStates.Invisible;
                    buyprice10.Text = bph10;
                    buyshares10.Text = bsh10;
               
                        buymanualfee10.Text = bfees10;
                    

                    if (bd10 != "")
                    {
                        tvbuydate10.Text = bd10;
                        tvbuydate10.Visibility = ViewStates.Visible;
                    }
                }

                // Sell row 1 is also always filled. Besides shares, price and fee, it restores the
                // buy average stored with that sale.
                sellmanualfee1.Text = "";
                sellshares1.Text = preflaman.GetString("sellshare1", string.Empty);
                sellprice1.Text = preflaman.GetString("sellprice1", string.Empty);
                sellbuyave1.Text = preflaman.GetString("sellbuyave1", string.Empty);
               
                    sellmanualfee1.Text = preflaman.GetString("sellmanualfee1", string.Empty);
                

                string sd1 = preflaman.GetString("selldate1", string.Empty);
                if (sd1 != "")
                {
                    tvselldate1.Text = sd1;
                    tvselldate1.Visibility = ViewStates.Visible;
                }

                // Sell rows 2 to 7 follow the buy-row pattern: the fee is cleared, and everything
                // including the sale's buy average is restored only when shares or price is
                // present.
                sellmanualfee2.Text = "";
                string ssh2 = preflaman.GetString("sellshare2", string.Empty);
                string sph2 = preflaman.GetString("sellprice2", string.Empty);
                if (ssh2 != "" || sph2 != "")
                {
                    string sba2 = preflaman.GetString("sellbuyave2", string.Empty);
                    string sfees2 = preflaman.GetString("sellmanualfee2", string.Empty);
                    string sd2 = preflaman.GetString("selldate2", string.Empty);

                    sell2.Visibility = ViewStates.Visible;
                    btnsellplus1.Visibility = ViewStates.Invisible;
                    linearsummary.Visibility = ViewStates.Visible;
                    sellprice2.Text = sph2;
                    sellshares2.Text = ssh2;
                    sellbuyave2.Text = sba2;
                   
                        sellmanualfee2.Text = sfees2;
                    

                    if (sd2 != "")
                    {
                        tvselldate2.Text = sd2;
                        tvselldate2.Visibility = ViewStates.Visible;
                    }
                }

                sellmanualfee3.Text = "";
                string ssh3 = preflaman.GetString("sellshare3", string.Empty);
                string sph3 = preflaman.GetString("sellprice3", string.Empty);
                if (ssh3 != "" || sph3 != "")
                {
                    string sba3 = preflaman.GetString("sellbuyave3", string.Empty);
                    string sfees3 = preflaman.GetString("sellmanualfee3", string.Empty);
                    string sd3 = preflaman.GetString("selldate3", string.Empty);

                    sell3.Visibility = ViewStates.Visible;
                    btnsellplus2.Visibility = ViewStates.Invisible;
                    btnsellminus2.Visibility = ViewStates.Invisible;
                    sellprice3.Text = sph3;
                    sellshares3.Text = ssh3;
                    sellbuyave3.Text = sba3;
                   
                        sellmanualfee3.Text = sfees3;
                    

                    if (sd3 != "")
                    {
                        tvselldate3.Text = sd3;
                        tvselldate3.Visibility = ViewStates.Visible;
                    }
                }

                sellmanualfee4.Text = "";
                string ssh4 = preflaman.GetString("sellshare4", string.Empty);
                string sph4 = preflaman.GetString("sellprice4", string.Empty);
                if (ssh4 != "" || sph4 != "")
                {
                    string sba4 = preflaman.GetString("sellbuyave4", string.Empty);
                    string sfees4 = preflaman.GetString("sellmanualfee4", string.Empty);
                    string sd4 = preflaman.GetString("selldate4", string.Empty);

                    sell4.Visibility = ViewStates.Visible;
                    btnsellplus3.Visibility = ViewStates.Invisible;
                    btnsellminus3.Visibility = ViewStates.Invisible;
                    sellprice4.Text = sph4;
                    sellshares4.Text = ssh4;
                    sellbuyave4.Text = sba4;
                   
                        sellmanualfee4.Text = sfees4;
                   

                    if (sd4 != "")
                    {
                        tvselldate4.Text = sd4;
                        tvselldate4.Visibility = ViewStates.Visible;
                    }
                }

                sellmanualfee5.Text = "";
                string ssh5 = preflaman.GetString("sellshare5", string.Empty);
                string sph5 = preflaman.GetString("sellprice5", string.Empty);
                if (ssh5 != "" || sph5 != "")
                {
                    string sba5 = preflaman.GetString("sellbuyave5", string.Empty);
                    string sfees5 = preflaman.GetString("sellmanualfee5", string.Empty);
                    string sd5 = preflaman.GetString("selldate5", string.Empty);

                    sell5.Visibility = ViewStates.Visible;
                    btnsellplus4.Visibility = ViewStates.Invisible;
                    btnsellminus4.Visibility = ViewStates.Invisible;
                    sellprice5.Text = sph5;
                    sellshares5.Text = ssh5;
                    sellbuyave5.Text = sba5;
                   
                        sellmanualfee5.Text = sfees5;
                    

                    if (sd5 != "")
                    {
                        tvselldate5.Text = sd5;
                        tvselldate5.Visibility = ViewStates.Visible;
                    }
                }

                sellmanualfee6.Text = "";
                string ssh6 = preflaman.GetString("sellshare6", string.Empty);
                string sph6 = preflaman.GetString("sellprice6", string.Empty);
                if (ssh6 != "" || sph6 != "")
                {
                    string sba6 = preflaman.GetString("sellbuyave6", string.Empty);
                    string sfees6 = preflaman.GetString("sellmanualfee6", string.Empty);
                    string sd6 = preflaman.GetString("selldate6", string.Empty);

                    sell6.Visibility = ViewStates.Visible;
                    btnsellplus5.Visibility = ViewStates.Invisible;
                    btnsellminus5.Visibility = ViewStates.Invisible;
                    sellprice6.Text = sph6;
                    sellshares6.Text = ssh6;
                    sellbuyave6.Text = sba6;
                    
                        sellmanualfee6.Text = sfees6;
                    

                    if (sd6 != "")
                    {
                        tvselldate6.Text = sd6;
                        tvselldate6.Visibility = ViewStates.Visible;
                    }
                }

                // Sell row 7 is the last sell row handled on this path.
                sellmanualfee7.Text = "";
                string ssh7 = preflaman.GetString("sellshare7", string.Empty);
                string sph7 = preflaman.GetString("sellprice7", string.Empty);
                if (ssh7 != "" || sph7 != "")
                {
                    string sba7 = preflaman.GetString("sellbuyave7", string.Empty);
                    string sfees7 = preflaman.GetString("sellmanualfee7", string.Empty);
                    string sd7 = preflaman.GetString("selldate7", string.Empty);

                    sell7.Visibility = ViewStates.Visible;
                    btnsellplus6.Visibility = ViewStates.Invisible;
                    btnsellminus6.Visibility = ViewStates.Invisible;
                    sellprice7.Text = sph7;
                    sellshares7.Text = ssh7;
                    sellbuyave7.Text = sba7;
                   
                        sellmanualfee7.Text = sfees7;
                    

                    if (sd7 != "")
                    {
                        tvselldate7.Text = sd7;
                        tvselldate7.Visibility = ViewStates.Visible;
                    }
                }

                // Target and cut values are restored without any condition. Empty percents are
                // replaced by the settings defaults further down.
                targetpriceedit.Text = preflaman.GetString("targetprice", string.Empty);
                targetpercedit.Text = preflaman.GetString("targetperc", string.Empty);

                cutpriceedit.Text = preflaman.GetString("cutprice", string.Empty);
                cutpercedit.Text = preflaman.GetString("cutperc", string.Empty);
            }


            // From here on both paths share the same logic. It reads the view texts rather than
            // the record or the store, so it behaves the same whichever branch filled them. An
            // empty page is treated as page 1.
            if (page.Text == "")
            {
                page.Text = "1";
            }

            // Any page other than "1" shows the page banner, the row-0 line and the summary area.
            // For example, page "3" shows "~ Page 3 ~".
            if (page.Text != "1")
            {
                tvpage.Visibility = ViewStates.Visible;
                tvpage.Text = "~" + " " + "Page" + " " + page.Text + " " + "~";

                buy0.Visibility = ViewStates.Visible;

                linearsummary.Visibility = ViewStates.Visible;
            }

             // A non-empty pagenoedit switches the screen to a fixed view: normalpageba is
             // cleared, the option button gets the off background, and the banner and summary are
             // shown whatever the page number.
             if (pagenoedit.Text != "")
            {
                normalpageba = false;
                btnoption.SetBackgroundResource(Resource.Drawable.infooff);
                linearsummary.Visibility = ViewStates.Visible; 
                tvpage.Visibility = ViewStates.Visible;
                tvpage.Text = "~" + " " + "Page" + " " + page.Text + " " + "~";

                // The plus buttons of buy rows 1 to 9 and sell rows 1 to 6 go to Gone, as do the
                // minus buttons of buy rows 2 to 10 and sell rows 2 to 7. Gone also frees the
                // space they held, unlike the Invisible used when rows are revealed.
                btnbuyplus1.Visibility = ViewStates.Gone;
                btnsellplus1.Visibility = ViewStates.Gone; 
                btnbuyplus2.Visibility = ViewStates.Gone;
                btnsellplus2.Visibility = ViewStates.Gone; 
                btnbuyplus3.Visibility = ViewStates.Gone;
                btnsellplus3.Visibility = ViewStates.Gone;
                btnbuyplus4.Visibility = ViewStates.Gone;
                btnsellplus4.Visibility = ViewStates.Gone;
                btnbuyplus5.Visibility = ViewStates.Gone;
                btnsellplus5.Visibility = ViewStates.Gone;
                btnbuyplus6.Visibility = ViewStates.Gone;
                btnsellplus6.Visibility = ViewStates.Gone;
                btnbuyplus7.Visibility = ViewStates.Gone;
                btnbuyplus8.Visibility = ViewStates.Gone;
                btnbuyplus9.Visibility = ViewStates.Gone;
                
                btnbuyminus2.Visibility = ViewStates.Gone;
                btnsellminus2.Visibility = ViewStates.Gone;
                btnbuyminus3.Visibility = ViewStates.Gone;
                btnsellminus3.Visibility = ViewStates.Gone;
                btnbuyminus4.Visibility = ViewStates.Gone;
                btnsellminus4.Visibility = ViewStates.Gone;
                btnbuyminus5.Visibility = ViewStates.Gone;
                btnsellminus5.Visibility = ViewStates.Gone;
                btnbuyminus6.Visibility = ViewStates.Gone;
                btnsellminus6.Visibility = ViewStates.Gone;
                btnbuyminus7.Visibility = ViewStates.Gone;
                btnsellminus7.Visibility = ViewStates.Gone;
                btnbuyminus8.Visibility = ViewStates.Gone;
                btnbuyminus9.Visibility = ViewStates.Gone;
                btnbuyminus10.Visibility = ViewStates.Gone;

                // In this mode a row is hidden when its net-amount text is empty at this point.
                // Buy rows 2 to 10 and sell rows 1 to 7 are checked, so buy row 1 stays as it was.
                // For example, an empty buynetamount4 hides buy4 even if shares were restored into
                // that row above.
                if (buynetamount2.Text == "")
                {
                    buy2.Visibility = ViewStates.Gone;
                }
                if (sellnetamount1.Text == "")
                {
                    sell1.Visibility = ViewStates.Gone;
                }
                if (buynetamount3.Text == "")
                {
                    buy3.Visibility = ViewStates.Gone;
                }
                if (sellnetamount2.Text == "")
                {
                    sell2.Visibility = ViewStates.Gone;
                }
                if (buynetamount4.Text == "")
                {
                    buy4.Visibility = ViewStates.Gone;
                }
                if (sellnetamount3.Text == "")
                {
                    sell3.Visibility = ViewStates.Gone;
                }
                if (buynetamount5.Text == "")
                {
                    buy5.Visibility = ViewStates.Gone;
                }
                if (sellnetamount4.Text == "")
                {
                    sell4.Visibility = ViewStates.Gone;
                }
                if (buynetamount6.Text == "")
                {
                    buy6.Visibility = ViewStates.Gone;
                }
                if (sellnetamount5.Text == "")
                {
                    sell5.Visibility = ViewStates.Gone;
                }
                if (buynetamount7.Text == "")
                {
                    buy7.Visibility = ViewStates.Gone;
                }
                if (sellnetamount6.Text == "")
                {
                    sell6.Visibility = ViewStates.Gone;
                }
                if (buynetamount8.Text == "")
                {
                    buy8.Visibility = ViewStates.Gone;
                }
                if (sellnetamount7.Text == "")
                {
                    sell7.Visibility = ViewStates.Gone;
                }
                if (buynetamount9.Text == "")
                {
                    buy9.Visibility = ViewStates.Gone;
                }
                if (buynetamount10.Text == "")
                {
                    buy10.Visibility = ViewStates.Gone;
                }
            }

            // When the closed text is exactly "closed", the add buttons on the last buy row and
            // the last sell row are removed. The fixed-view block above does not touch these two
            // buttons.
            if (closedba.Text == "closed")
            {
                btnbuyplus10.Visibility = ViewStates.Gone;
                btnsellplus7.Visibility = ViewStates.Gone;
            }

            // This block runs only when the average text is non-empty and is neither "NaN" nor
            // "0". The text was set to "0" at the top of this method, so the block runs only if
            // that text has changed since then.
            if (totalaverageprice.Text != "" && totalaverageprice.Text != "NaN" && totalaverageprice.Text != "0")
            {
              
                    // The comparison is on text, so a sale's stored buy average must match the
                    // current average character for character. For example, "10.50" against "10.5"
                    // counts as different: the value turns dark goldenrod and the row's refresh
                    // button appears. A match, or an empty stored value, resets the row to dim
                    // gray and hides the button.
                    if (sellbuyave1.Text != "" && sellbuyave1.Text != totalaverageprice.Text)
                    {
                        sellbuyave1.SetTextColor(Color.DarkGoldenrod);
                        btnrefreshsell1.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        sellbuyave1.SetTextColor(Color.DimGray);
                        btnrefreshsell1.Visibility = ViewStates.Gone;
                    }
                

                    if (sellbuyave2.Text != "" && sellbuyave2.Text != totalaverageprice.Text)
                    {
                        sellbuyave2.SetTextColor(Color.DarkGoldenrod);
                        btnrefreshsell2.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        sellbuyave2.SetTextColor(Color.DimGray);
                        btnrefreshsell2.Visibility = ViewStates.Gone;
                    }
               

               
                    if (sellbuyave3.Text != "" && sellbuyave3.Text != totalaverageprice.Text)
                    {
                        sellbuyave3.SetTextColor(Color.DarkGoldenrod);
                        btnrefreshsell3.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        sellbuyave3.SetTextColor(Color.DimGray);
                        btnrefreshsell3.Visibility = ViewStates.Gone;
                 }
               

               
                    if (sellbuyave4.Text != "" && sellbuyave4.Text != totalaverageprice.Text)
                    {
                        sellbuyave4.SetTextColor(Color.DarkGoldenrod);
                        btnrefreshsell4.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        sellbuyave4.SetTextColor(Color.DimGray);
                        btnrefreshsell4.Visibility = ViewStates.Gone;
                    }
                

               
                    if (sellbuyave5.Text != "" && sellbuyave5.Text != totalaverageprice.Text)
                    {
                        sellbuyave5.SetTextColor(Color.DarkGoldenrod);
                        btnrefreshsell5.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        sellbuyave5.SetTextColor(Color.DimGray);
                        btnrefreshsell5.Visibility = ViewStates.Gone;
                    }
                

                
                    if (sellbuyave6.Text != "" && sellbuyave6.Text != totalaverageprice.Text)
                    {
                        sellbuyave6.SetTextColor(Color.DarkGoldenrod);
                        btnrefreshsell6.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        sellbuyave6.SetTextColor(Color.DimGray);
                        btnrefreshsell6.Visibility = ViewStates.Gone;
                    }
                

                
                    if (sellbuyave7.Text != "" && sellbuyave7.Text != totalaverageprice.Text)
                    {
                        sellbuyave7.SetTextColor(Color.DarkGoldenrod);
                        btnrefreshsell7.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        sellbuyave7.SetTextColor(Color.DimGray);
                        btnrefreshsell7.Visibility = ViewStates.Gone;
                    }
                
            }

            // An empty target percent is filled from the settings default "targetperc". A stored
            // value, even "0", is left alone.
            if (targetpercedit.Text == "")
            {
                deftp = prefsettings.GetString("targetperc", string.Empty);
                targetpercedit.Text = deftp;
            }

            // An empty cut-loss percent is likewise filled from the settings default
            // "cutlossperc".
            if (cutpercedit.Text == "")
            {
                defcl = prefsettings.GetString("cutlossperc", string.Empty);
                cutpercedit.Text = defcl;
            }


            // This is a one-time step. The flag defaults to true when absent, so the first resume
            // that reads it renames the latest broker entry to "Stock Broker", saves it, and then
            // stores false so later resumes skip this block. The stored value replaces the initial
            // true at once.
            var vonepointtwo = true;
            vonepointtwo = prefsettings.GetBoolean("vonepointtwo", true);
            if (vonepointtwo)
            {
                brokir = Manager.GetLatestBroker();
                brokir.BrokerL = "Stock Broker";
                Manager.SaveBroker(brokir);

                ISharedPreferencesEditor editor10 = prefsettings.Edit();
                editor10.PutBoolean("vonepointtwo", false);
                editor10.Apply();
            }

            
            // A database error while reading the latest extraa record is written to the console
            // instead of ending the resume. In that case extraa keeps its earlier value, which the
            // next line reads.
            try
            {
                extraa = Manager.GetLatestExtraa();
            }
            catch (Mono.Data.Sqlite.SqliteException ex)
            {
                Console.WriteLine("Issue: " + ex);
            }
            var statusextraa = extraa.Isteyt;
            // Only the exact status "Purchased" counts as paid; any other text, including an empty
            // one, gives the unpaid state.
            if (statusextraa == "Purchased")
            {
              _extraastate = true;
            }
            else
            {
                _extraastate = false;
            }

                //ELICHEH MODULE
                var checkpasok = true;
                // Xamarin.Essentials reports the current network state, and the online steps below
                // run only when it reports Internet access. checkpasok starts as true, so with no
                // connection, or for an unpaid user, the stored status alone decides.
                var checkelicheh = Connectivity.NetworkAccess;          
                       
                    if (checkelicheh == NetworkAccess.Internet)
                    {
                    
                        // When the "monthlyfee" setting is empty, Magkano is started without
                        // awaiting it. The discard drops its task, so the resume goes on without
                        // its result.
                        var monthlyprice1 = prefsettings.GetString("monthlyfee", string.Empty);
                        if (monthlyprice1 == "")
                    {
                        _ = Magkano();
                    }

                    // For a paid user the online check is awaited and its result replaces
                    // checkpasok. nachecknaba is set only after the check returns.
                    if (_extraastate == true)
                    {
                        checkpasok = await Combixy();
                    nachecknaba = "nacheckna";                                          
                    }

                        // The rater hook is called on every resume that has Internet access,
                        // whether paid or not.
                        AppRater.app_launched(this);
                    }

                    // A false result from the online check clears the stored status and saves the
                    // record. The next resume then reads a status other than "Purchased" and
                    // starts unpaid, even offline. This can happen only when the check actually
                    // ran.
                    if (checkpasok == false)
                    {
                        extraa.Isteyt = "";
                        Manager.SaveExtraa(extraa);
                    }
            

            // Paid mode needs both the stored status and a passing or skipped online check. The
            // single & evaluates both operands and gives the same result as && here.
            if (_extraastate == true & checkpasok == true)
            {
                 bayadba = true;
            }

            // On the unpaid path, an ad request is built and loaded into adView, and then all
            // stocks and open stocks are counted.
            if (bayadba == false)
            {
                 adRequest = new AdRequest.Builder().Build();
                 adView.LoadAd(adRequest);

                 // ToList copies each sequence into a list so that its Count can be read; both
                 // lists are kept in fields.
                 stocks = Manager.GetStocks();
                 stockstemp = stocks.ToList();
                int stocksx = stockstemp.Count;              

                 stocksopen = Manager.GetStocksOpen();
                 stockstempopen = stocksopen.ToList();
                int stocksxopen = stockstempopen.Count;



                // The difference counts stocks that GetStocksOpen does not return, and
                // walapangclosed is true when there are fewer than three. For example, 10 stocks
                // with 8 open gives 2, so the flag is true; 10 with 7 open gives 3, so it is
                // false.
                var iremainstckn = stocksx - stocksxopen;

                walapangclosed = false;
                if (iremainstckn < 3)
                {
                    walapangclosed = true;
                }
            }
            else
            {
                // On the paid path, layout is hidden and the title text changes; no ad is
                // requested.
                layout.Visibility = ViewStates.Gone;
                miratix.Text = "MIRATIX PRO";

                //BACKUP THIS PHONE
                string lastbackup = prefs.GetString("lastbackuplocal", string.Empty);
                // An empty "lastbackuplocal" value in prefs means no local backup time has been
                // stored, which picks the no-backup reminder. Any stored value picks the other
                // reminder.
                if (lastbackup == "")
                {
                    //SET REMINDER FOR AUTO LOCAL BACKUP RESTORE AND REINSTALL
                    Showremindernobackup();
                }
                else
                {
                    Showreminderbackupna();
                }
            }
        }
    }
}
