/*
 * Handles the "new page" action for a trade: after the user confirms, it closes out the current
 * page and starts the next one with the current totals carried forward. On Proceed it copies the
 * header fields and summary totals out of the views into locals. It sums each fee column across
 * every buy and sell slot, sets Pagenoedit to "noedit", calls Saveall, then appends this page's
 * buy and sell rows to a running order log. After Clearall it restores the header, writes the
 * carried totals into the row-0 fields, recalculates the totals and saves again. Finally it puts
 * the ID of Manager's latest record into stockkid. The order matters: every value has to be
 * captured before Clearall wipes the views, and stockk has to be refilled before the second
 * Saveall.
 */
using System;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Miratix.Core;

namespace Miratix
{
	public partial class MainActivity
	{
		/// <summary>
		/// Opens a confirmation dialog when the trade has a stock ID and a broker. Otherwise it
		/// shows a dismiss-only dialog asking the user to save first. Nothing is changed until the
		/// user taps Proceed.
		/// </summary>
		private void Newpage_Click()
		{
			// Both fields must be non-empty strings. An empty stockkid is treated as a trade that
			// has not been saved yet.
			if (stockkid.Text != "" && tvbroker.Text != "")
			{
				var alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.AlertDialog);
				alert.SetTitle("New page for " + tvstockcode.Text);
				alert.SetMessage(
					"\n1. This process will lock this page for editing." +
					"\n\n2. A new separate page will be created." +
					"\n\n3. Trades summary will be exported to the newer page." +
					"\n\n\n* This process is irreversible. Check that all dates and trade entries are correct before proceeding.\n");
				// All of the page rollover runs inside this callback, so cancelling or dismissing
				// the dialog leaves the form untouched.
				alert.SetPositiveButton("Proceed", (senderAlert, e) =>
				{
					// The guard only checks that stockkid is non-empty. Convert.ToInt32 throws a
					// FormatException if the text is not a whole number.
					stockk.ID = Convert.ToInt32(stockkid.Text);
					stockk.Broker = brokerhidden.Text;
					stockk.Brokername = tvbroker.Text;
					string scode = tvstockcode.Text;

					string pgcode = tvstockcode.Text + DateTime.Now.ToString("yyyyMMdd");
					if (pagecode.Text == "") {
						pagecode.Text = pgcode;
					}

					string pagenoo = page.Text;
					// The current page number must parse as an integer. For example, "2" gives
					// pagenewstr "3". Empty text makes Convert.ToInt32 throw.
					int pageconv = Convert.ToInt32(pagenoo);
					int pagenewchk = pageconv + 1;
					string pagenewstr = pagenewchk.ToString();

					stockk.Pagecode = pagecode.Text;
					string ppgcode = pagecode.Text;

					stockk.Page = page.Text;
					// The lock marker is set on stockk before the first Saveall, so that save
					// carries the "noedit" value for the outgoing page.
					stockk.Pagenoedit = "noedit";

					string nbro = brokerhidden.Text;
					string nbroname = tvbroker.Text;

					string setpref = setuphidden.Text;
					string setpreftxt = tvsetup.Text;

					string savenotes = preflaman.GetString("notes", string.Empty);

					string sharesbb = totalsharesbought.Text;
					string sharesoh = totalsharesonhand.Text;
					string tamounts = totalamount.Text;
					string totalsellam = totalsellamount.Text;
					string tavgsp = totalaverageprice.Text;

					// The target and cut values are kept so that the new page starts with the same
					// exit levels.
					string tptarg = targetpriceedit.Text;
					string tpcut = cutpriceedit.Text;
					string tptarget = targetpercedit.Text;
					string tpcutt = cutpercedit.Text;

					double buyc0 = 0.0000;
					double buyc1 = 0.0000;
					double buyc2 = 0.0000;
					double buyc3 = 0.0000;
					double buyc4 = 0.0000;
					double buyc5 = 0.0000;
					double buyc6 = 0.0000;
					double buyc7 = 0.0000;
					double buyc8 = 0.0000;
					double buyc9 = 0.0000;
					double buyc10 = 0.0000;
					double sellc1 = 0.0000;
					double sellc2 = 0.0000;
					double sellc3 = 0.0000;
					double sellc4 = 0.0000;
					double sellc5 = 0.0000;
					double sellc6 = 0.0000;
					double sellc7 = 0.0000;
					// Each slot is parsed only when its text is non-empty, so blank rows count as
					// zero. The sum covers buy slots 0–10 and sell slots 1–7. Slot 0 holds the
					// total carried in from the previous page, so the result is cumulative. For
					// example, buy slot 0 "20", buy slot 1 "5.5" and sell slot 1 "3", with the
					// rest blank, gives totalb 28.5.
					string wbuyc0 = tvbuycomm0.Text; if (wbuyc0 != "") { buyc0 = Convert.ToDouble(wbuyc0); }
					string wbuyc1 = tvbuycomm1.Text; if (wbuyc1 != "") { buyc1 = Convert.ToDouble(wbuyc1); }
					string wbuyc2 = tvbuycomm2.Text; if (wbuyc2 != "") { buyc2 = Convert.ToDouble(wbuyc2); }
					string wbuyc3 = tvbuycomm3.Text; if (wbuyc3 != "") { buyc3 = Convert.ToDouble(wbuyc3); }
					string wbuyc4 = tvbuycomm4.Text; if (wbuyc4 != "") { buyc4 = Convert.ToDouble(wbuyc4); }
					string wbuyc5 = tvbuycomm5.Text; if (wbuyc5 != "") { buyc5 = Convert.ToDouble(wbuyc5); }
					string wbuyc6 = tvbuycomm6.Text; if (wbuyc6 != "") { buyc6 = Convert.ToDouble(wbuyc6); }
					string wbuyc7 = tvbuycomm7.Text; if (wbuyc7 != "") { buyc7 = Convert.ToDouble(wbuyc7); }
					string wbuyc8 = tvbuycomm8.Text; if (wbuyc8 != "") { buyc8 = Convert.ToDouble(wbuyc8); }
					string wbuyc9 = tvbuycomm9.Text; if (wbuyc9 != "") { buyc9 = Convert.ToDouble(wbuyc9); }
					string wbuyc10 = tvbuycomm10.Text; if (wbuyc10 != "") { buyc10 = Convert.ToDouble(wbuyc10); }
					string wsellc1 = tvsellcomm1.Text; if (wsellc1 != "") { sellc1 = Convert.ToDouble(wsellc1); }
					string wsellc2 = tvsellcomm2.Text; if (wsellc2 != "") { sellc2 = Convert.ToDouble(wsellc2); }
					string wsellc3 = tvsellcomm3.Text; if (wsellc3 != "") { sellc3 = Convert.ToDouble(wsellc3); }
					string wsellc4 = tvsellcomm4.Text; if (wsellc4 != "") { sellc4 = Convert.ToDouble(wsellc4); }
					string wsellc5 = tvsellcomm5.Text; if (wsellc5 != "") { sellc5 = Convert.ToDouble(wsellc5); }
					string wsellc6 = tvsellcomm6.Text; if (wsellc6 != "") { sellc6 = Convert.ToDouble(wsellc6); }
					string wsellc7 = tvsellcomm7.Text; if (wsellc7 != "") { sellc7 = Convert.ToDouble(wsellc7); }
					double totalb = buyc0 + buyc1 + buyc2 + buyc3 + buyc4 + buyc5 + buyc6 + buyc7 + buyc8 + buyc9 + buyc10 + sellc1 + sellc2 + sellc3 + sellc4 + sellc5 + sellc6 + sellc7;
					double buyv0 = 0.0000;
					double buyv1 = 0.0000;
					double buyv2 = 0.0000;
					double buyv3 = 0.0000;
					double buyv4 = 0.0000;
					double buyv5 = 0.0000;
					double buyv6 = 0.0000;
					double buyv7 = 0.0000;
					double buyv8 = 0.0000;
					double buyv9 = 0.0000;
					double buyv10 = 0.0000;
					double sellv1 = 0.0000;
					double sellv2 = 0.0000;
					double sellv3 = 0.0000;
					double sellv4 = 0.0000;
					double sellv5 = 0.0000;
					double sellv6 = 0.0000;
					double sellv7 = 0.0000;
					// The VAT column is summed in the same way, with blanks as zero and slot 0
					// carrying the earlier pages' total.
					string wbuyv0 = tvbuyvat0.Text; if (wbuyv0 != "") { buyv0 = Convert.ToDouble(wbuyv0); }
					string wbuyv1 = tvbuyvat1.Text; if (wbuyv1 != "") { buyv1 = Convert.ToDouble(wbuyv1); }
					string wbuyv2 = tvbuyvat2.Text; if (wbuyv2 != "") { buyv2 = Convert.ToDouble(wbuyv2); }
					string wbuyv3 = tvbuyvat3.Text; if (wbuyv3 != "") { buyv3 = Convert.ToDouble(wbuyv3); }
					string wbuyv4 = tvbuyvat4.Text; if (wbuyv4 != "") { buyv4 = Convert.ToDouble(wbuyv4); }
					string wbuyv5 = tvbuyvat5.Text; if (wbuyv5 != "") { buyv5 = Convert.ToDouble(wbuyv5); }
					string wbuyv6 = tvbuyvat6.Text; if (wbuyv6 != "") { buyv6 = Convert.ToDouble(wbuyv6); }
					string wbuyv7 = tvbuyvat7.Text; if (wbuyv7 != "") { buyv7 = Convert.ToDouble(wbuyv7); }
					string wbuyv8 = tvbuyvat8.Text; if (wbuyv8 != "") { buyv8 = Convert.ToDouble(wbuyv8); }
					string wbuyv9 = tvbuyvat9.Text; if (wbuyv9 != "") { buyv9 = Convert.ToDouble(wbuyv9); }
					string wbuyv10 = tvbuyvat10.Text; if (wbuyv10 != "") { buyv10 = Convert.ToDouble(wbuyv10); }
					string wsellv1 = tvsellvat1.Text; if (wsellv1 != "") { sellv1 = Convert.ToDouble(wsellv1); }
					string wsellv2 = tvsellvat2.Text; if (wsellv2 != "") { sellv2 = Convert.ToDouble(wsellv2); }
					string wsellv3 = tvsellvat3.Text; if (wsellv3 != "") { sellv3 = Convert.ToDouble(wsellv3); }
					string wsellv4 = tvsellvat4.Text; if (wsellv4 != "") { sellv4 = Convert.ToDouble(wsellv4); }
					string wsellv5 = tvsellvat5.Text; if (wsellv5 != "") { sellv5 = Convert.ToDouble(wsellv5); }
					string wsellv6 = tvsellvat6.Text; if (wsellv6 != "") { sellv6 = Convert.ToDouble(wsellv6); }
					string wsellv7 = tvsellvat7.Text; if (wsellv7 != "") { sellv7 = Convert.ToDouble(wsellv7); }
					double totalv = buyv0 + buyv1 + buyv2 + buyv3 + buyv4 + buyv5 + buyv6 + buyv7 + buyv8 + buyv9 + buyv10 + sellv1 + sellv2 + sellv3 + sellv4 + sellv5 + sellv6 + sellv7;
					double buys0 = 0.0000;
					double buys1 = 0.0000;
					double buys2 = 0.0000;
					double buys3 = 0.0000;
					double buys4 = 0.0000;
					double buys5 = 0.0000;
					double buys6 = 0.0000;
					double buys7 = 0.0000;
					double buys8 = 0.0000;
					double buys9 = 0.0000;
					double buys10 = 0.0000;
					double sells1 = 0.0000;
					double sells2 = 0.0000;
					double sells3 = 0.0000;
					double sells4 = 0.0000;
					double sells5 = 0.0000;
					double sells6 = 0.0000;
					double sells7 = 0.0000;
					// The PSE column is summed across the same 18 slots.
					string wbuys0 = tvbuypse0.Text; if (wbuys0 != "") { buys0 = Convert.ToDouble(wbuys0); }
					string wbuys1 = tvbuypse1.Text; if (wbuys1 != "") { buys1 = Convert.ToDouble(wbuys1); }
					string wbuys2 = tvbuypse2.Text; if (wbuys2 != "") { buys2 = Convert.ToDouble(wbuys2); }
					string wbuys3 = tvbuypse3.Text; if (wbuys3 != "") { buys3 = Convert.ToDouble(wbuys3); }
					string wbuys4 = tvbuypse4.Text; if (wbuys4 != "") { buys4 = Convert.ToDouble(wbuys4); }
					string wbuys5 = tvbuypse5.Text; if (wbuys5 != "") { buys5 = Convert.ToDouble(wbuys5); }
					string wbuys6 = tvbuypse6.Text; if (wbuys6 != "") { buys6 = Convert.ToDouble(wbuys6); }
					string wbuys7 = tvbuypse7.Text; if (wbuys7 != "") { buys7 = Convert.ToDouble(wbuys7); }
					string wbuys8 = tvbuypse8.Text; if (wbuys8 != "") { buys8 = Convert.ToDouble(wbuys8); }
					string wbuys9 = tvbuypse9.Text; if (wbuys9 != "") { buys9 = Convert.ToDouble(wbuys9); }
					string wbuys10 = tvbuypse10.Text; if (wbuys10 != "") { buys10 = Convert.ToDouble(wbuys10); }
					string wsells1 = tvsellpse1.Text; if (wsells1 != "") { sells1 = Convert.ToDouble(wsells1); }
					string wsells2 = tvsellpse2.Text; if (wsells2 != "") { sells2 = Convert.ToDouble(wsells2); }
					string wsells3 = tvsellpse3.Text; if (wsells3 != "") { sells3 = Convert.ToDouble(wsells3); }
					string wsells4 = tvsellpse4.Text; if (wsells4 != "") { sells4 = Convert.ToDouble(wsells4); }
					string wsells5 = tvsellpse5.Text; if (wsells5 != "") { sells5 = Convert.ToDouble(wsells5); }
					string wsells6 = tvsellpse6.Text; if (wsells6 != "") { sells6 = Convert.ToDouble(wsells6); }
					string wsells7 = tvsellpse7.Text; if (wsells7 != "") { sells7 = Convert.ToDouble(wsells7); }
					double totals = buys0 + buys1 + buys2 + buys3 + buys4 + buys5 + buys6 + buys7 + buys8 + buys9 + buys10 + sells1 + sells2 + sells3 + sells4 + sells5 + sells6 + sells7;
					double buyz0 = 0.0000;
					double buyz1 = 0.0000;
					double buyz2 = 0.0000;
					double buyz3 = 0.0000;
					double buyz4 = 0.0000;
					double buyz5 = 0.0000;
					double buyz6 = 0.0000;
					double buyz7 = 0.0000;
					double buyz8 = 0.0000;
					double buyz9 = 0.0000;
					double buyz10 = 0.0000;
					double sellz1 = 0.0000;
					double sellz2 = 0.0000;
					double sellz3 = 0.0000;
					double sellz4 = 0.0000;
					double sellz5 = 0.0000;
					double sellz6 = 0.0000;
					double sellz7 = 0.0000;
					// The SCCP column is summed across the same 18 slots.
					string wbuyz0 = tvbuysccp0.Text; if (wbuyz0 != "") { buyz0 = Convert.ToDouble(wbuyz0); }
					string wbuyz1 = tvbuysccp1.Text; if (wbuyz1 != "") { buyz1 = Convert.ToDouble(wbuyz1); }
					string wbuyz2 = tvbuysccp2.Text; if (wbuyz2 != "") { buyz2 = Convert.ToDouble(wbuyz2); }
					string wbuyz3 = tvbuysccp3.Text; if (wbuyz3 != "") { buyz3 = Convert.ToDouble(wbuyz3); }
					string wbuyz4 = tvbuysccp4.Text; if (wbuyz4 != "") { buyz4 = Convert.ToDouble(wbuyz4); }
					string wbuyz5 = tvbuysccp5.Text; if (wbuyz5 != "") { buyz5 = Convert.ToDouble(wbuyz5); }
					string wbuyz6 = tvbuysccp6.Text; if (wbuyz6 != "") { buyz6 = Convert.ToDouble(wbuyz6); }
					string wbuyz7 = tvbuysccp7.Text; if (wbuyz7 != "") { buyz7 = Convert.ToDouble(wbuyz7); }
					string wbuyz8 = tvbuysccp8.Text; if (wbuyz8 != "") { buyz8 = Convert.ToDouble(wbuyz8); }
					string wbuyz9 = tvbuysccp9.Text; if (wbuyz9 != "") { buyz9 = Convert.ToDouble(wbuyz9); }
					string wbuyz10 = tvbuysccp10.Text; if (wbuyz10 != "") { buyz10 = Convert.ToDouble(wbuyz10); }
					string wsellz1 = tvsellsccp1.Text; if (wsellz1 != "") { sellz1 = Convert.ToDouble(wsellz1); }
					string wsellz2 = tvsellsccp2.Text; if (wsellz2 != "") { sellz2 = Convert.ToDouble(wsellz2); }
					string wsellz3 = tvsellsccp3.Text; if (wsellz3 != "") { sellz3 = Convert.ToDouble(wsellz3); }
					string wsellz4 = tvsellsccp4.Text; if (wsellz4 != "") { sellz4 = Convert.ToDouble(wsellz4); }
					string wsellz5 = tvsellsccp5.Text; if (wsellz5 != "") { sellz5 = Convert.ToDouble(wsellz5); }
					string wsellz6 = tvsellsccp6.Text; if (wsellz6 != "") { sellz6 = Convert.ToDouble(wsellz6); }
					string wsellz7 = tvsellsccp7.Text; if (wsellz7 != "") { sellz7 = Convert.ToDouble(wsellz7); }
					double totalz = buyz0 + buyz1 + buyz2 + buyz3 + buyz4 + buyz5 + buyz6 + buyz7 + buyz8 + buyz9 + buyz10 + sellz1 + sellz2 + sellz3 + sellz4 + sellz5 + sellz6 + sellz7;
					double salesb0 = 0.0000;
					double sell1 = 0.0000;
					double sell2 = 0.0000;
					double sell3 = 0.0000;
					double sell4 = 0.0000;
					double sell5 = 0.0000;
					double sell6 = 0.0000;
					double sell7 = 0.0000;
					// The sales-tax column has no buy rows 1–10, so only the carried slot 0 and
					// sell rows 1–7 are added: eight values.
					string wbuy0 = tvbuysales0.Text; if (wbuy0 != "") { salesb0 = Convert.ToDouble(wbuy0); }
					string wsell1 = tvsalestax1.Text; if (wsell1 != "") { sell1 = Convert.ToDouble(wsell1); }
					string wsell2 = tvsalestax2.Text; if (wsell2 != "") { sell2 = Convert.ToDouble(wsell2); }
					string wsell3 = tvsalestax3.Text; if (wsell3 != "") { sell3 = Convert.ToDouble(wsell3); }
					string wsell4 = tvsalestax4.Text; if (wsell4 != "") { sell4 = Convert.ToDouble(wsell4); }
					string wsell5 = tvsalestax5.Text; if (wsell5 != "") { sell5 = Convert.ToDouble(wsell5); }
					string wsell6 = tvsalestax6.Text; if (wsell6 != "") { sell6 = Convert.ToDouble(wsell6); }
					string wsell7 = tvsalestax7.Text; if (wsell7 != "") { sell7 = Convert.ToDouble(wsell7); }
					double totalbu = salesb0 + sell1 + sell2 + sell3 + sell4 + sell5 + sell6 + sell7;

					double buyf0 = 0.0000;
					double buyf1 = 0.0000;
					double buyf2 = 0.0000;
					double buyf3 = 0.0000;
					double buyf4 = 0.0000;
					double buyf5 = 0.0000;
					double buyf6 = 0.0000;
					double buyf7 = 0.0000;
					double buyf8 = 0.0000;
					double buyf9 = 0.0000;
					double buyf10 = 0.0000;
					double sellf1 = 0.0000;
					double sellf2 = 0.0000;
					double sellf3 = 0.0000;
					double sellf4 = 0.0000;
					double sellf5 = 0.0000;
					double sellf6 = 0.0000;
					double sellf7 = 0.0000;
					string wbuyf0 = fees0.Text; if (wbuyf0 != "") { buyf0 = Convert.ToDouble(wbuyf0); }
					string wbuyf1 = tvbuytotfees1.Text; if (wbuyf1 != "") { buyf1 = Convert.ToDouble(wbuyf1); }
					string wbuyf2 = tvbuytotfees2.Text; if (wbuyf2 != "") { buyf2 = Convert.ToDouble(wbuyf2); }
					string wbuyf3 = tvbuytotfees3.Text; if (wbuyf3 != "") { buyf3 = Convert.ToDouble(wbuyf3); }
					string wbuyf4 = tvbuytotfees4.Text; if (wbuyf4 != "") { buyf4 = Convert.ToDouble(wbuyf4); }
					string wbuyf5 = tvbuytotfees5.Text; if (wbuyf5 != "") { buyf5 = Convert.ToDouble(wbuyf5); }
					string wbuyf6 = tvbuytotfees6.Text; if (wbuyf6 != "") { buyf6 = Convert.ToDouble(wbuyf6); }
					string wbuyf7 = tvbuytotfees7.Text; if (wbuyf7 != "") { buyf7 = Convert.ToDouble(wbuyf7); }
					string wbuyf8 = tvbuytotfees8.Text; if (wbuyf8 != "") { buyf8 = Convert.ToDouble(wbuyf8); }
					string wbuyf9 = tvbuytotfees9.Text; if (wbuyf9 != "") { buyf9 = Convert.ToDouble(wbuyf9); }
					string wbuyf10 = tvbuytotfees10.Text; if (wbuyf10 != "") { buyf10 = Convert.ToDouble(wbuyf10); }
					string wsellf1 = tvselltotfees1.Text; if (wsellf1 != "") { sellf1 = Convert.ToDouble(wsellf1); }
					string wsellf2 = tvselltotfees2.Text; if (wsellf2 != "") { sellf2 = Convert.ToDouble(wsellf2); }
					string wsellf3 = tvselltotfees3.Text; if (wsellf3 != "") { sellf3 = Convert.ToDouble(wsellf3); }
					string wsellf4 = tvselltotfees4.Text; if (wsellf4 != "") { sellf4 = Convert.ToDouble(wsellf4); }
					string wsellf5 = tvselltotfees5.Text; if (wsellf5 != "") { sellf5 = Convert.ToDouble(wsellf5); }
					string wsellf6 = tvselltotfees6.Text; if (wsellf6 != "") { sellf6 = Convert.ToDouble(wsellf6); }
					string wsellf7 = tvselltotfees7.Text; if (wsellf7 != "") { sellf7 = Convert.ToDouble(wsellf7); }
					double totalf = buyf0 + buyf1 + buyf2 + buyf3 + buyf4 + buyf5 + buyf6 + buyf7 + buyf8 + buyf9 + buyf10 + sellf1 + sellf2 + sellf3 + sellf4 + sellf5 + sellf6 + sellf7;

					// These total views are overwritten just before the first Saveall. totalamount
					// and totalsellamount were already captured above. totalaveragesellprice is
					// recalculated later by GetTotalSellAverage.
					totalamount.Text = "000.000";
					totalsellamount.Text = "000.000";
					totalaveragesellprice.Text = "000.000";
					pageba = true;

					// The first save stores the outgoing page with its lock marker and the stockk
					// values set above.
					Saveall();

					/*
					BUILD ORDERS START 
					*/

					string pageorders = "~ Page " + page.Text + " ~";

					// A row is logged only when its net amount is non-empty. Each entry is a blank
					// line, a marker with the date, then the shares and the peso price. All buy
					// rows 1–10 are written before sell rows 1–7, so entries follow slot order,
					// not date order.
					if (buynetamount1.Text != "") {
						var oop = "\n\n► Buy: " + tvbuydate1.Text + "\n   " + buyshares1.Text + " shares  @  ₱" + buyprice1.Text;
						pageorders = pageorders + oop;
					}
					if (buynetamount2.Text != "") {
						var oop = "\n\n► Buy: " + tvbuydate2.Text + "\n   " + buyshares2.Text + " shares  @  ₱" + buyprice2.Text;
						pageorders = pageorders + oop;
					}
					if (buynetamount3.Text != "") {
						var oop = "\n\n► Buy: " + tvbuydate3.Text + "\n   " + buyshares3.Text + " shares  @  ₱" + buyprice3.Text;
						pageorders = pageorders + oop;
					}
					if (buynetamount4.Text != "") {
						var oop = "\n\n► Buy: " + tvbuydate4.Text + "\n   " + buyshares4.Text + " shares  @  ₱" + buyprice4.Text;
						pageorders = pageorders + oop;
					}
					if (buynetamount5.Text != "") {
						var oop = "\n\n► Buy: " + tvbuydate5.Text + "\n   " + buyshares5.Text + " shares  @  ₱" + buyprice5.Text;
						pageorders = pageorders + oop;
					}
					if (buynetamount6.Text != "") {
						var oop = "\n\n► Buy: " + tvbuydate6.Text + "\n   " + buyshares6.Text + " shares  @  ₱" + buyprice6.Text;
						pageorders = pageorders + oop;
					}
					if (buynetamount7.Text != "") {
						var oop = "\n\n► Buy: " + tvbuydate7.Text + "\n   " + buyshares7.Text + " shares  @  ₱" + buyprice7.Text;
						pageorders = pageorders + oop;
					}
					if (buynetamount8.Text != "") {
						var oop = "\n\n► Buy: " + tvbuydate8.Text + "\n   " + buyshares8.Text + " shares  @  ₱" + buyprice8.Text;
						pageorders = pageorders + oop;
					}
					if (buynetamount9.Text != "") {
						var oop = "\n\n► Buy: " + tvbuydate9.Text + "\n   " + buyshares9.Text + " shares  @  ₱" + buyprice9.Text;
						pageorders = pageorders + oop;
					}
					if (buynetamount10.Text != "") {
						var oop = "\n\n► Buy: " + tvbuydate10.Text + "\n   " + buyshares10.Text + " shares  @  ₱" + buyprice10.Text;
						pageorders = pageorders + oop;
					}
					// Sell rows are added after every buy row, whatever their dates.
					if (sellnetamount1.Text != "") {
						var oop = "\n\n► Sell: " + tvselldate1.Text + "\n   " + sellshares1.Text + " shares  @  ₱" + sellprice1.Text;
						pageorders = pageorders + oop;
					}
					if (sellnetamount2.Text != "") {
						var oop = "\n\n► Sell: " + tvselldate2.Text + "\n   " + sellshares2.Text + " shares  @  ₱" + sellprice2.Text;
						pageorders = pageorders + oop;
					}
					if (sellnetamount3.Text != "") {
						var oop = "\n\n► Sell: " + tvselldate3.Text + "\n   " + sellshares3.Text + " shares  @  ₱" + sellprice3.Text;
						pageorders = pageorders + oop;
					}
					if (sellnetamount4.Text != "") {
						var oop = "\n\n► Sell: " + tvselldate4.Text + "\n   " + sellshares4.Text + " shares  @  ₱" + sellprice4.Text;
						pageorders = pageorders + oop;
					}
					if (sellnetamount5.Text != "") {
						var oop = "\n\n► Sell: " + tvselldate5.Text + "\n   " + sellshares5.Text + " shares  @  ₱" + sellprice5.Text;
						pageorders = pageorders + oop;
					}
					if (sellnetamount6.Text != "") {
						var oop = "\n\n► Sell: " + tvselldate6.Text + "\n   " + sellshares6.Text + " shares  @  ₱" + sellprice6.Text;
						pageorders = pageorders + oop;
					}
					if (sellnetamount7.Text != "") {
						var oop = "\n\n► Sell: " + tvselldate7.Text + "\n   " + sellshares7.Text + " shares  @  ₱" + sellprice7.Text;
						pageorders = pageorders + oop;
					}

					string allorders = horders + pageorders + "\n\n\n";

					/*
					BUILD ORDERS END
					*/

					Clearall();
					// Clearall has reset the form, so the stock code, broker and setup are put
					// back from the locals captured earlier.
					tvstockcode.Text = scode;
					tvbroker.Text = nbroname;
					brokerhidden.Text = nbro;

					tvsetup.Text = setpreftxt;
					setuphidden.Text = setpref;

					// The notes captured before Clearall are written back through a preferences
					// editor.
					var editorss = preflaman.Edit();
					editorss.PutString("notes", savenotes);
					editorss.Apply();

					// The page number moves to the next value, and the visible page label is
					// updated to match.
					page.Text = pagenewstr;
					tvpage.Visibility = ViewStates.Visible;
					tvpage.Text = "~ Page " + pagenewstr + " ~";

					pagecode.Text = ppgcode;

					// Row 0 is shown because from here on it holds the carried totals from the
					// previous page.
					buy0.Visibility = ViewStates.Visible;

					stockk.Pagecode = pagecode.Text;
					// Each carried total goes both into stockk and into the matching row-0 view,
					// so the record and the form agree before the totals are recalculated.
					stockk.Buyshare0 = sharesbb;
					buyshares0.Text = sharesbb;
					stockk.Sharesonhand0 = sharesoh;
					sharesonhand0.Text = sharesoh;
					stockk.Buyaveprice0 = tavgsp;
					buyaveprice0.Text = tavgsp;
					stockk.Buynetamount0 = tamounts;
					buynetamount0.Text = tamounts;
					stockk.Sellnetamount0 = totalsellam;
					sellnetamount0.Text = totalsellam;

					// The fee totals are formatted with four decimals, so 28.5 becomes "28.5000".
					// Because the next rollover reads them back as slot 0, the fee columns keep
					// accumulating across pages.
					stockk.Comm0 = totalb.ToString("0.0000");
					tvbuycomm0.Text = stockk.Comm0;

					stockk.Vat0 = totalv.ToString("0.0000");
					tvbuyvat0.Text = stockk.Vat0;

					stockk.Pse0 = totals.ToString("0.0000");
					tvbuypse0.Text = stockk.Pse0;

					stockk.Sccp0 = totalz.ToString("0.0000");
					tvbuysccp0.Text = stockk.Sccp0;

					stockk.Sales0 = totalbu.ToString("0.0000");
					tvbuysales0.Text = stockk.Sales0;

					// Unlike the other columns, fees use a group separator and at least two
					// integer digits. For example, 1234.5 becomes "1,234.5000" and 5 becomes
					// "05.0000".
					stockk.Fees0 = totalf.ToString("0,0.0000");
					fees0.Text = stockk.Fees0;

					stockk.Orders0 = allorders;
					horders = allorders;

					// The target and cut values captured before Clearall are restored.
					targetpriceedit.Text = tptarg;
					cutpriceedit.Text = tpcut;
					targetpercedit.Text = tptarget;
					cutpercedit.Text = tpcutt;

					// The totals are rebuilt from the new row-0 values. Each average is calculated
					// after the total views it takes as arguments have been refreshed by the calls
					// before it.
					GetTotalAmount(totalamount);
					GetTotalSellAmount(totalsellamount);
					GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
					GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
					GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
					GetTotalFees(totalfees);

					// The broker fields on stockk are set again just before the second save.
					stockk.Broker = nbro;
					stockk.Brokername = nbroname;

					// The second save stores the new page with its carried row-0 values and the
					// appended order log.
					Saveall();

					/* CALLS LATEST RECORD ID TO STOCKID */
					stocklatest = Manager.GetLatest();
					// stockkid is set to the ID of the record Manager.GetLatest returns. The
					// modified date is shown with the abbreviated weekday, full month name, day
					// and year.
					stockkid.Text = stocklatest.ID.ToString();
					datecreateupdate.Visibility = ViewStates.Visible;
					datemodified.Text = "Updated: " + stocklatest.ModifiedDate.ToString("ddd, MMMM d, yyyy");
				});
				// Cancel changes nothing; the dialog simply closes.
				alert.SetNegativeButton("Cancel", (senderAlert, e) =>
				{
					return;
				});
				// The dialog is shown on the UI thread. Making it cancelable lets Back or a tap
				// outside close it, with the same effect as Cancel.
				RunOnUiThread(() =>
				{
					alert.SetCancelable(true);
					alert.Show();
				});
			} else {
				// This dialog appears when the stock ID or broker is empty. It only offers Dismiss
				// and changes no state.
				var alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.AlertDialog);
				alert.SetTitle("New page for this trade");
				alert.SetMessage(
					"\nSave this trade first before creating a new page.\n");
				alert.SetPositiveButton("Dismiss", (senderAlert, e) =>
				{
					return;
				});
				RunOnUiThread(() =>
				{
					alert.SetCancelable(true);
					alert.Show();
				});
			}
		}
	}
}
