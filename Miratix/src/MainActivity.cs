/*
 * Sets up the trade-entry screen. OnCreate inflates the layout, binds the widgets to fields shared
 * across the partial class, seeds default fee settings on first run, and then attaches the
 * handlers. Input flows from buy slots 1–10 and sell slots 1–7 through their TextChanged and
 * FocusChange handlers. The totals row's own handlers then refresh the average, target, cut,
 * break-even, gain and position-size views. Hidden TextViews such as stockkid, brokerhidden,
 * setuphidden, pagecode, page and closedba carry trade state as text, which the save, menu and
 * dialog handlers read back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using AndroidX.CardView.Widget;
using AndroidX.DrawerLayout.Widget;
using Miratix.Core;
using Google.Android.Material.Navigation;
using Java.Lang;
using System.Data.Common;
using Android.Widget;
using Object = Java.Lang.Object;
using String = System.String;
using System.Runtime.CompilerServices;
using Android.Text;
using Android.Graphics;
using Android.Views.Animations;
using Android.Runtime;
using System.Security.Cryptography;
using Android.Gms.Ads;
using System.IO;
using Java.Interop;
using Xamarin.Essentials;
using Android.Net;

namespace Miratix
{
    #region MainActivity
    public partial class MainActivity : AndroidX.AppCompat.App.AppCompatActivity, View.IOnTouchListener
    {
        /// <summary>
        /// Runs when the activity is created, and the order of its steps matters. SetContentView
        /// must come before every FindViewById call, because those lookups search the inflated
        /// activity_main tree; before that, FindViewById returns null. The handlers are attached
        /// only after all the lookups, because many lambdas below read fields filled by lookups
        /// that appear later in the method. If a subscription moves above the lookup of a field it
        /// uses, that lambda will see null when it fires.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Xamarin.Essentials must have the current activity and saved state registered before
            // its APIs are used. Calling it right after base.OnCreate and before any view work
            // keeps it ready for later handlers.
            Xamarin.Essentials.Platform.Init(this, savedInstanceState);

            // Inflates activity_main as the content view. Every widget lookup from here to the end
            // of the method depends on the ids in this one layout.
            SetContentView(Resource.Layout.activity_main);

            // The flag and the mask are the same value, so only the hardware-acceleration bit on
            // the window changes and the other window flags keep their current state.
            Window.SetFlags(WindowManagerFlags.HardwareAccelerated, WindowManagerFlags.HardwareAccelerated);

            // The drawer and the navigation view come from the same layout. The null check below
            // lets a layout without nav_view skip drawer menu wiring instead of passing null to
            // setupDrawerContent.
            drawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            navigationView = FindViewById<NavigationView>(Resource.Id.nav_view);

            if (navigationView != null)
            {
                setupDrawerContent(navigationView);
            }

            // The generic FindViewById casts each view to the requested widget type. If a field's
            // type here disagrees with the element in the layout, the cast fails, so keep these
            // types in step with the layout.
            cardbar = FindViewById<CardView>(Resource.Id.cardbar);
            editstring = FindViewById<EditText>(Resource.Id.editstring);
            edityearmonth = FindViewById<EditText>(Resource.Id.yearmonthedit);
            edityear = FindViewById<EditText>(Resource.Id.yearedit);
            miratix = FindViewById<TextView>(Resource.Id.miratix);
            stockkid = FindViewById<TextView>(Resource.Id.stockkid);
            tvbroker = FindViewById<TextView>(Resource.Id.tvbroker);
            tvstockcode = FindViewById<EditText>(Resource.Id.tvstockcode);
            // btnoption opens the popup menu whose items (New, Clear all, Save, Save (PRO)) are
            // dispatched by title text in the Click handler further down.
            btnoption = FindViewById<ImageButton>(Resource.Id.btnoption);

            // These summary TextViews hold the trade-wide totals. totalsharesbought and
            // totalsharesonhand have TextChanged handlers below that cascade into the average,
            // target, cut, break-even, gain and position-size views, so writing either one
            // recomputes the whole summary.
            totalsharesbought = FindViewById<TextView>(Resource.Id.totalsharesbought);
            totalsharesonhand = FindViewById<TextView>(Resource.Id.totalsharesonhand);
            totalamount = FindViewById<TextView>(Resource.Id.totalamount);
            totalsellamount = FindViewById<TextView>(Resource.Id.totalsellamount);
            totalaverageprice = FindViewById<TextView>(Resource.Id.totalaverageprice);
            totalaveragepriceview = FindViewById<TextView>(Resource.Id.totalaveragepriceview);
            totalaveragesellprice = FindViewById<TextView>(Resource.Id.totalaveragesellprice);
            totalaveragesellpriceview = FindViewById<TextView>(Resource.Id.totalaveragesellpriceview);
            totalfees = FindViewById<TextView>(Resource.Id.totalfees);
            totalgainperc = FindViewById<TextView>(Resource.Id.totalgainperc);
            totalgain = FindViewById<TextView>(Resource.Id.totalgain);
            breakeven = FindViewById<TextView>(Resource.Id.breakeven);
            // Target and cut figures each come as a pair: an edit for a percentage and an edit for
            // a price, plus a view and an amount for the derived counterpart. The totals handlers
            // pass these pairs into the Targetprice/Targetperc/Cutprice/Cutperc recalculations.
            targetpercedit = FindViewById<EditText>(Resource.Id.targetpercedit);
            targetpercview = FindViewById<TextView>(Resource.Id.targetpercview);
            targetpriceedit = FindViewById<EditText>(Resource.Id.targetpriceedit);
            targetpriceview = FindViewById<TextView>(Resource.Id.targetpriceview);
            targetpriceamount = FindViewById<TextView>(Resource.Id.targetpriceamount);
            targetpercamount = FindViewById<TextView>(Resource.Id.targetpercamount);
            // datecreateupdate stays hidden until a trade has been saved. The broker picker's Save
            // callback makes it visible and writes the Updated date into datemodified.
            datemodified = FindViewById<TextView>(Resource.Id.datemodified);
            datecreateupdate = FindViewById<LinearLayout>(Resource.Id.datecreateupdate);
            // closedba is compared to the string closed in both Save paths. A closed trade that
            // still shows shares on hand is refused rather than saved.
            closedba = FindViewById<TextView>(Resource.Id.closedba);
            tvtest = FindViewById<TextView>(Resource.Id.tvtest);
            tvsetup = FindViewById<TextView>(Resource.Id.tvsetup);
            // tvsetup is a TextView acting as a button. Its Click handler below shows the saved
            // details for the set-up whose index is held in setuphidden.
            tvsetup.Clickable = true;
            tvsetup.Focusable = true;
            btnsetup = FindViewById<ImageButton>(Resource.Id.btnsetup);
            // positionsizehidden is written through GetPositionSize at the end of the
            // totalsharesonhand handler, so it follows every change to the shares on hand.
            positionsizehidden = FindViewById<TextView>(Resource.Id.positionsizehidden);

            // page holds the current page number as text. The buy-minus-2 and sell-minus-2
            // handlers collapse the summary only when page reads 1, so later pages keep their
            // summary visible.
            page = FindViewById<TextView>(Resource.Id.page);
            tvpage = FindViewById<TextView>(Resource.Id.tvpage);
            // pagecode together with stockkid enables the second Save branch, which saves a page
            // even when the first buy order fields are empty.
            pagecode = FindViewById<TextView>(Resource.Id.pagecode);
            pagenoedit = FindViewById<TextView>(Resource.Id.pagenoedit);

            // btndown0 toggles the slot-0 fee panel through Btnfee0show_Click. btnorders0 shows
            // the horders text in a dialog.
            btndown0 = FindViewById<ImageButton>(Resource.Id.btndown0);
            btnorders0 = FindViewById<ImageButton>(Resource.Id.btnorders0);

            // The cut-loss percentage edit is normalised to a negative number when it loses focus
            // (see its FocusChange handler below). The cut price edit gets the same thousands
            // formatting as the target price edit.
            cutpercedit = FindViewById<EditText>(Resource.Id.cutpercedit);
            cutpercview = FindViewById<TextView>(Resource.Id.cutpercview);
            cutpriceamount = FindViewById<TextView>(Resource.Id.cutpriceamount);
            cutpercamount = FindViewById<TextView>(Resource.Id.cutpercamount);
            cutpriceedit = FindViewById<EditText>(Resource.Id.cutpriceedit);
            cutpriceview = FindViewById<TextView>(Resource.Id.cutpriceview);
            // rrrperc and rrrprice are plain result views; nothing in OnCreate writes to them.
            rrrperc = FindViewById<TextView>(Resource.Id.rrrperc);
            rrrprice = FindViewById<TextView>(Resource.Id.rrrprice);

            alloclinear1 = FindViewById<RelativeLayout>(Resource.Id.alloclinear1);
            alloclinear2 = FindViewById<RelativeLayout>(Resource.Id.alloclinear2);
            // btnalloc1 and btnalloc2 are TextViews used as buttons. Their Click handlers call
            // RiskManager.Compute with slot number 1 or 2 and the matching riskd field.
            btnalloc1 = FindViewById<TextView>(Resource.Id.btnalloc1);
            btnalloc1.Clickable = true;
            btnalloc1.Focusable = true;
            btnalloc2 = FindViewById<TextView>(Resource.Id.btnalloc2);
            btnalloc2.Clickable = true;
            btnalloc2.Focusable = true;
            // stocky1 becomes a touch source for this activity at the very end of OnCreate,
            // through the View.IOnTouchListener the class implements.
            stocky1 = FindViewById<LinearLayout>(Resource.Id.stocky1);
            btnnotes = FindViewById<ImageButton>(Resource.Id.btnnotes);
            btnfees = FindViewById<ImageButton>(Resource.Id.btnfees);

            // btndown swaps cardbar and linearstock, so only one of the two panels is shown at a
            // time.
            btndown = FindViewById<ImageButton>(Resource.Id.btndown);
            linearstock = FindViewById<LinearLayout>(Resource.Id.linearstock);
            // brokerhidden and setuphidden hold list indices as text ("0", "1", …) chosen in the
            // picker dialogs. The tvsetup handler switches on setuphidden.Text, and Save copies
            // brokerhidden.Text into stockk.Broker.
            brokerhidden = FindViewById<TextView>(Resource.Id.brokerhidden);
            setuphidden = FindViewById<TextView>(Resource.Id.setuphidden);

            linearsummary = FindViewById<LinearLayout>(Resource.Id.linearsummary);
            // scrollview's scroll position drives the auto-hide of cardbar in the ScrollChanged
            // handler at the end of OnCreate.
            scrollview = FindViewById<ScrollView>(Resource.Id.scrollview);

            // Each buy slot 0–10 has a collapsible fee layout. Slots 1–10 also have a date
            // TextView that the date buttons fill through Btnbuydate_Click.
            buyfeeslayout0 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout0);

            buyfeeslayout1 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout1);
            tvbuydate1 = FindViewById<TextView>(Resource.Id.tvbuydate1);
            buyfeeslayout2 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout2);
            tvbuydate2 = FindViewById<TextView>(Resource.Id.tvbuydate2);
            buyfeeslayout3 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout3);
            tvbuydate3 = FindViewById<TextView>(Resource.Id.tvbuydate3);
            buyfeeslayout4 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout4);
            tvbuydate4 = FindViewById<TextView>(Resource.Id.tvbuydate4);
            buyfeeslayout5 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout5);
            tvbuydate5 = FindViewById<TextView>(Resource.Id.tvbuydate5);
            buyfeeslayout6 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout6);
            tvbuydate6 = FindViewById<TextView>(Resource.Id.tvbuydate6);
            buyfeeslayout7 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout7);
            tvbuydate7 = FindViewById<TextView>(Resource.Id.tvbuydate7);
            buyfeeslayout8 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout8);
            tvbuydate8 = FindViewById<TextView>(Resource.Id.tvbuydate8);
            buyfeeslayout9 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout9);
            tvbuydate9 = FindViewById<TextView>(Resource.Id.tvbuydate9);
            buyfeeslayout10 = FindViewById<LinearLayout>(Resource.Id.buyfeeslayout10);
            tvbuydate10 = FindViewById<TextView>(Resource.Id.tvbuydate10);

            // Slot buttons follow a ladder: plus on slot n reveals card n+1, and minus on slot n
            // hides card n. Slot 1 has no minus button and slot 10's plus is the new-page button,
            // which is why the list starts with btnbuyplus1 and ends with btnbuyminus10.
            btnbuyplus1 = FindViewById<ImageButton>(Resource.Id.btnbuyplus1);
            btnbuyminus2 = FindViewById<ImageButton>(Resource.Id.btnbuyminus2);
            btnbuyplus2 = FindViewById<ImageButton>(Resource.Id.btnbuyplus2);
            btnbuyminus3 = FindViewById<ImageButton>(Resource.Id.btnbuyminus3);
            btnbuyplus3 = FindViewById<ImageButton>(Resource.Id.btnbuyplus3);
            btnbuyminus4 = FindViewById<ImageButton>(Resource.Id.btnbuyminus4);
            btnbuyplus4 = FindViewById<ImageButton>(Resource.Id.btnbuyplus4);
            btnbuyminus5 = FindViewById<ImageButton>(Resource.Id.btnbuyminus5);
            btnbuyplus5 = FindViewById<ImageButton>(Resource.Id.btnbuyplus5);
            btnbuyminus6 = FindViewById<ImageButton>(Resource.Id.btnbuyminus6);
            btnbuyplus6 = FindViewById<ImageButton>(Resource.Id.btnbuyplus6);
            btnbuyminus7 = FindViewById<ImageButton>(Resource.Id.btnbuyminus7);
            btnbuyplus7 = FindViewById<ImageButton>(Resource.Id.btnbuyplus7);
            btnbuyminus8 = FindViewById<ImageButton>(Resource.Id.btnbuyminus8);
            btnbuyplus8 = FindViewById<ImageButton>(Resource.Id.btnbuyplus8);
            btnbuyminus9 = FindViewById<ImageButton>(Resource.Id.btnbuyminus9);
            btnbuyplus9 = FindViewById<ImageButton>(Resource.Id.btnbuyplus9);
            btnbuyminus10 = FindViewById<ImageButton>(Resource.Id.btnbuyminus10);
            // Unlike the other plus buttons, btnbuyplus10 is a TextView. Its Click handler opens a
            // new page (for bayadba only, once all ten buy slots have net amounts) instead of
            // revealing another slot.
            btnbuyplus10 = FindViewById<TextView>(Resource.Id.btnbuyplus10);
            btnbuyplus10.Focusable = true;
            btnbuyplus10.Clickable = true;

            // Per-slot fee breakdown views (comm, vat, pse, sccp, gross, total fees) are passed as
            // a set to Getbuyfeesformanual when that slot's buyhprice text changes.
            tvbuycomm0 = FindViewById<TextView>(Resource.Id.tvbuycomm0);
            tvbuyvat0 = FindViewById<TextView>(Resource.Id.tvbuyvat0);

            tvbuycomm1 = FindViewById<TextView>(Resource.Id.tvbuycomm1);
            tvbuyvat1 = FindViewById<TextView>(Resource.Id.tvbuyvat1);
            tvbuycomm2 = FindViewById<TextView>(Resource.Id.tvbuycomm2);
            tvbuyvat2 = FindViewById<TextView>(Resource.Id.tvbuyvat2);
            tvbuycomm3 = FindViewById<TextView>(Resource.Id.tvbuycomm3);
            tvbuyvat3 = FindViewById<TextView>(Resource.Id.tvbuyvat3);
            tvbuycomm4 = FindViewById<TextView>(Resource.Id.tvbuycomm4);
            tvbuyvat4 = FindViewById<TextView>(Resource.Id.tvbuyvat4);
            tvbuycomm5 = FindViewById<TextView>(Resource.Id.tvbuycomm5);
            tvbuyvat5 = FindViewById<TextView>(Resource.Id.tvbuyvat5);
            tvbuycomm6 = FindViewById<TextView>(Resource.Id.tvbuycomm6);
            tvbuyvat6 = FindViewById<TextView>(Resource.Id.tvbuyvat6);
            tvbuycomm7 = FindViewById<TextView>(Resource.Id.tvbuycomm7);
            tvbuyvat7 = FindViewById<TextView>(Resource.Id.tvbuyvat7);
            tvbuycomm8 = FindViewById<TextView>(Resource.Id.tvbuycomm8);
            tvbuyvat8 = FindViewById<TextView>(Resource.Id.tvbuyvat8);
            tvbuycomm9 = FindViewById<TextView>(Resource.Id.tvbuycomm9);
            tvbuyvat9 = FindViewById<TextView>(Resource.Id.tvbuyvat9);
            tvbuycomm10 = FindViewById<TextView>(Resource.Id.tvbuycomm10);
            tvbuyvat10 = FindViewById<TextView>(Resource.Id.tvbuyvat10);

            tvbuypse0 = FindViewById<TextView>(Resource.Id.tvbuypse0);
            tvbuysccp0 = FindViewById<TextView>(Resource.Id.tvbuysccp0);

            tvbuypse1 = FindViewById<TextView>(Resource.Id.tvbuypse1);
            tvbuysccp1 = FindViewById<TextView>(Resource.Id.tvbuysccp1);
            tvbuypse2 = FindViewById<TextView>(Resource.Id.tvbuypse2);
            tvbuysccp2 = FindViewById<TextView>(Resource.Id.tvbuysccp2);
            tvbuypse3 = FindViewById<TextView>(Resource.Id.tvbuypse3);
            tvbuysccp3 = FindViewById<TextView>(Resource.Id.tvbuysccp3);
            tvbuypse4 = FindViewById<TextView>(Resource.Id.tvbuypse4);
            tvbuysccp4 = FindViewById<TextView>(Resource.Id.tvbuysccp4);
            tvbuypse5 = FindViewById<TextView>(Resource.Id.tvbuypse5);
            tvbuysccp5 = FindViewById<TextView>(Resource.Id.tvbuysccp5);
            tvbuypse6 = FindViewById<TextView>(Resource.Id.tvbuypse6);
            tvbuysccp6 = FindViewById<TextView>(Resource.Id.tvbuysccp6);
            tvbuypse7 = FindViewById<TextView>(Resource.Id.tvbuypse7);
            tvbuysccp7 = FindViewById<TextView>(Resource.Id.tvbuysccp7);
            tvbuypse8 = FindViewById<TextView>(Resource.Id.tvbuypse8);
            tvbuysccp8 = FindViewById<TextView>(Resource.Id.tvbuysccp8);
            tvbuypse9 = FindViewById<TextView>(Resource.Id.tvbuypse9);
            tvbuysccp9 = FindViewById<TextView>(Resource.Id.tvbuysccp9);
            tvbuypse10 = FindViewById<TextView>(Resource.Id.tvbuypse10);
            tvbuysccp10 = FindViewById<TextView>(Resource.Id.tvbuysccp10);

            // Slot 0 has only a sales view and no gross or total-fee pair, unlike slots 1–10.
            tvbuysales0 = FindViewById<TextView>(Resource.Id.tvbuysales0);

            tvbuygross1 = FindViewById<TextView>(Resource.Id.tvbuygross1);
            tvbuytotfees1 = FindViewById<TextView>(Resource.Id.tvbuytotfees1);
            tvbuygross2 = FindViewById<TextView>(Resource.Id.tvbuygross2);
            tvbuytotfees2 = FindViewById<TextView>(Resource.Id.tvbuytotfees2);
            tvbuygross3 = FindViewById<TextView>(Resource.Id.tvbuygross3);
            tvbuytotfees3 = FindViewById<TextView>(Resource.Id.tvbuytotfees3);
            tvbuygross4 = FindViewById<TextView>(Resource.Id.tvbuygross4);
            tvbuytotfees4 = FindViewById<TextView>(Resource.Id.tvbuytotfees4);
            tvbuygross5 = FindViewById<TextView>(Resource.Id.tvbuygross5);
            tvbuytotfees5 = FindViewById<TextView>(Resource.Id.tvbuytotfees5);
            tvbuygross6 = FindViewById<TextView>(Resource.Id.tvbuygross6);
            tvbuytotfees6 = FindViewById<TextView>(Resource.Id.tvbuytotfees6);
            tvbuygross7 = FindViewById<TextView>(Resource.Id.tvbuygross7);
            tvbuytotfees7 = FindViewById<TextView>(Resource.Id.tvbuytotfees7);
            tvbuygross8 = FindViewById<TextView>(Resource.Id.tvbuygross8);
            tvbuytotfees8 = FindViewById<TextView>(Resource.Id.tvbuytotfees8);
            tvbuygross9 = FindViewById<TextView>(Resource.Id.tvbuygross9);
            tvbuytotfees9 = FindViewById<TextView>(Resource.Id.tvbuytotfees9);
            tvbuygross10 = FindViewById<TextView>(Resource.Id.tvbuygross10);
            tvbuytotfees10 = FindViewById<TextView>(Resource.Id.tvbuytotfees10);

            // The cards map to layout ids page_0…page_10, with buy1 looked up out of sequence
            // after buy7. Each CardView field must still point at the card whose number it
            // carries, because the plus and minus handlers show and hide them by that number.
            buy0 = FindViewById<CardView>(Resource.Id.page_0);

            txbuy0 = FindViewById<TextView>(Resource.Id.txbuy0);

            buy2 = FindViewById<CardView>(Resource.Id.page_2);
            txbuy1 = FindViewById<TextView>(Resource.Id.txbuy1);
            buy3 = FindViewById<CardView>(Resource.Id.page_3);
            txbuy2 = FindViewById<TextView>(Resource.Id.txbuy2);
            buy4 = FindViewById<CardView>(Resource.Id.page_4);
            txbuy3 = FindViewById<TextView>(Resource.Id.txbuy3);
            buy5 = FindViewById<CardView>(Resource.Id.page_5);
            txbuy4 = FindViewById<TextView>(Resource.Id.txbuy4);
            buy6 = FindViewById<CardView>(Resource.Id.page_6);
            txbuy5 = FindViewById<TextView>(Resource.Id.txbuy5);
            buy7 = FindViewById<CardView>(Resource.Id.page_7);
            txbuy6 = FindViewById<TextView>(Resource.Id.txbuy6);
            buy1 = FindViewById<CardView>(Resource.Id.page_1);
            txbuy7 = FindViewById<TextView>(Resource.Id.txbuy7);
            buy8 = FindViewById<CardView>(Resource.Id.page_8);
            txbuy8 = FindViewById<TextView>(Resource.Id.txbuy8);
            buy9 = FindViewById<CardView>(Resource.Id.page_9);
            txbuy9 = FindViewById<TextView>(Resource.Id.txbuy9);
            buy10 = FindViewById<CardView>(Resource.Id.page_10);
            txbuy10 = FindViewById<TextView>(Resource.Id.txbuy10);

            // Slot 0 shows shares and shares on hand as read-only TextViews. Slots 1–10 take
            // shares and price as EditTexts, and each of those has its own FocusChange and
            // TextChanged handler.
            buyshares0 = FindViewById<TextView>(Resource.Id.buyshares0);
            sharesonhand0 = FindViewById<TextView>(Resource.Id.sharesonhand0);
            buyshares1 = FindViewById<EditText>(Resource.Id.buyshares1);
            buyprice1 = FindViewById<EditText>(Resource.Id.buyprice1);
            buyshares2 = FindViewById<EditText>(Resource.Id.buyshares2);
            buyprice2 = FindViewById<EditText>(Resource.Id.buyprice2);
            buyshares3 = FindViewById<EditText>(Resource.Id.buyshares3);
            buyprice3 = FindViewById<EditText>(Resource.Id.buyprice3);
            buyshares4 = FindViewById<EditText>(Resource.Id.buyshares4);
            buyprice4 = FindViewById<EditText>(Resource.Id.buyprice4);
            buyshares5 = FindViewById<EditText>(Resource.Id.buyshares5);
            buyprice5 = FindViewById<EditText>(Resource.Id.buyprice5);
            buyshares6 = FindViewById<EditText>(Resource.Id.buyshares6);
            buyprice6 = FindViewById<EditText>(Resource.Id.buyprice6);
            buyshares7 = FindViewById<EditText>(Resource.Id.buyshares7);
            buyprice7 = FindViewById<EditText>(Resource.Id.buyprice7);
            buyshares8 = FindViewById<EditText>(Resource.Id.buyshares8);
            buyprice8 = FindViewById<EditText>(Resource.Id.buyprice8);
            buyshares9 = FindViewById<EditText>(Resource.Id.buyshares9);
            buyprice9 = FindViewById<EditText>(Resource.Id.buyprice9);
            buyshares10 = FindViewById<EditText>(Resource.Id.buyshares10);
            buyprice10 = FindViewById<EditText>(Resource.Id.buyprice10);

            // Net amount and average price per buy slot are derived views. The ten buynetamount
            // views share the Buynetamount_TextChanged handler attached below.
            buynetamount0 = FindViewById<TextView>(Resource.Id.buynetamount0);
            buyaveprice0 = FindViewById<TextView>(Resource.Id.buyaveprice0);

            fees0 = FindViewById<TextView>(Resource.Id.fees0);

            buynetamount1 = FindViewById<TextView>(Resource.Id.buynetamount1);
            buyaveprice1 = FindViewById<TextView>(Resource.Id.buyaveprice1);
            buynetamount2 = FindViewById<TextView>(Resource.Id.buynetamount2);
            buyaveprice2 = FindViewById<TextView>(Resource.Id.buyaveprice2);
            buynetamount3 = FindViewById<TextView>(Resource.Id.buynetamount3);
            buyaveprice3 = FindViewById<TextView>(Resource.Id.buyaveprice3);
            buynetamount4 = FindViewById<TextView>(Resource.Id.buynetamount4);
            buyaveprice4 = FindViewById<TextView>(Resource.Id.buyaveprice4);
            buynetamount5 = FindViewById<TextView>(Resource.Id.buynetamount5);
            buyaveprice5 = FindViewById<TextView>(Resource.Id.buyaveprice5);
            buynetamount6 = FindViewById<TextView>(Resource.Id.buynetamount6);
            buyaveprice6 = FindViewById<TextView>(Resource.Id.buyaveprice6);
            buynetamount7 = FindViewById<TextView>(Resource.Id.buynetamount7);
            buyaveprice7 = FindViewById<TextView>(Resource.Id.buyaveprice7);
            buynetamount8 = FindViewById<TextView>(Resource.Id.buynetamount8);
            buyaveprice8 = FindViewById<TextView>(Resource.Id.buyaveprice8);
            buynetamount9 = FindViewById<TextView>(Resource.Id.buynetamount9);
            buyaveprice9 = FindViewById<TextView>(Resource.Id.buyaveprice9);
            buynetamount10 = FindViewById<TextView>(Resource.Id.buynetamount10);
            buyaveprice10 = FindViewById<TextView>(Resource.Id.buyaveprice10);

            // Each slot pairs a manual fee edit with a buyhprice view. A text change in buyhprice
            // is what triggers the fee recalculation for that slot.
            buymanualfee1 = FindViewById<EditText>(Resource.Id.buymanualfee1);
            buyhprice1 = FindViewById<TextView>(Resource.Id.buyhprice1);
            buymanualfee2 = FindViewById<EditText>(Resource.Id.buymanualfee2);
            buyhprice2 = FindViewById<TextView>(Resource.Id.buyhprice2);
            buymanualfee3 = FindViewById<EditText>(Resource.Id.buymanualfee3);
            buyhprice3 = FindViewById<TextView>(Resource.Id.buyhprice3);
            buymanualfee4 = FindViewById<EditText>(Resource.Id.buymanualfee4);
            buyhprice4 = FindViewById<TextView>(Resource.Id.buyhprice4);
            buymanualfee5 = FindViewById<EditText>(Resource.Id.buymanualfee5);
            buyhprice5 = FindViewById<TextView>(Resource.Id.buyhprice5);
            buymanualfee6 = FindViewById<EditText>(Resource.Id.buymanualfee6);
            buyhprice6 = FindViewById<TextView>(Resource.Id.buyhprice6);
            buymanualfee7 = FindViewById<EditText>(Resource.Id.buymanualfee7);
            buyhprice7 = FindViewById<TextView>(Resource.Id.buyhprice7);
            buymanualfee8 = FindViewById<EditText>(Resource.Id.buymanualfee8);
            buyhprice8 = FindViewById<TextView>(Resource.Id.buyhprice8);
            buymanualfee9 = FindViewById<EditText>(Resource.Id.buymanualfee9);
            buyhprice9 = FindViewById<TextView>(Resource.Id.buyhprice9);
            buymanualfee10 = FindViewById<EditText>(Resource.Id.buymanualfee10);
            buyhprice10 = FindViewById<TextView>(Resource.Id.buyhprice10);

            // The fees-show buttons toggle their slot's fee layout. The emo buttons pass a buyemoN
            // key to Btnemo_Click.
            btnbuyfeesshow1 = FindViewById<ImageButton>(Resource.Id.btnbuyfeesshow1);
            btnbuyemo1 = FindViewById<ImageButton>(Resource.Id.btnbuyemo1);
            btnbuyfeesshow2 = FindViewById<ImageButton>(Resource.Id.btnbuyfeesshow2);
            btnbuyemo2 = FindViewById<ImageButton>(Resource.Id.btnbuyemo2);
            btnbuyfeesshow3 = FindViewById<ImageButton>(Resource.Id.btnbuyfeesshow3);
            btnbuyemo3 = FindViewById<ImageButton>(Resource.Id.btnbuyemo3);
            btnbuyfeesshow4 = FindViewById<ImageButton>(Resource.Id.btnbuyfeesshow4);
            btnbuyemo4 = FindViewById<ImageButton>(Resource.Id.btnbuyemo4);
            btnbuyfeesshow5 = FindViewById<ImageButton>(Resource.Id.btnbuyfeesshow5);
            btnbuyemo5 = FindViewById<ImageButton>(Resource.Id.btnbuyemo5);
            btnbuyfeesshow6 = FindViewById<ImageButton>(Resource.Id.btnbuyfeesshow6);
            btnbuyemo6 = FindViewById<ImageButton>(Resource.Id.btnbuyemo6);
            btnbuyfeesshow7 = FindViewById<ImageButton>(Resource.Id.btnbuyfeesshow7);
            btnbuyemo7 = FindViewById<ImageButton>(Resource.Id.btnbuyemo7);
            btnbuyfeesshow8 = FindViewById<ImageButton>(Resource.Id.btnbuyfeesshow8);
            btnbuyemo8 = FindViewById<ImageButton>(Resource.Id.btnbuyemo8);
            btnbuyfeesshow9 = FindViewById<ImageButton>(Resource.Id.btnbuyfeesshow9);
            btnbuyemo9 = FindViewById<ImageButton>(Resource.Id.btnbuyemo9);
            btnbuyfeesshow10 = FindViewById<ImageButton>(Resource.Id.btnbuyfeesshow10);
            btnbuyemo10 = FindViewById<ImageButton>(Resource.Id.btnbuyemo10);

            // Notes buttons pass a buynotesN key to Btnbuynotes_Click. Date buttons pass their
            // slot's tvbuydate view to Btnbuydate_Click.
            btnbuynotes1 = FindViewById<ImageButton>(Resource.Id.btnbuynotes1);
            btnbuydate1 = FindViewById<ImageButton>(Resource.Id.btnbuydate1);
            btnbuynotes2 = FindViewById<ImageButton>(Resource.Id.btnbuynotes2);
            btnbuydate2 = FindViewById<ImageButton>(Resource.Id.btnbuydate2);
            btnbuynotes3 = FindViewById<ImageButton>(Resource.Id.btnbuynotes3);
            btnbuydate3 = FindViewById<ImageButton>(Resource.Id.btnbuydate3);
            btnbuynotes4 = FindViewById<ImageButton>(Resource.Id.btnbuynotes4);
            btnbuydate4 = FindViewById<ImageButton>(Resource.Id.btnbuydate4);
            btnbuynotes5 = FindViewById<ImageButton>(Resource.Id.btnbuynotes5);
            btnbuydate5 = FindViewById<ImageButton>(Resource.Id.btnbuydate5);
            btnbuynotes6 = FindViewById<ImageButton>(Resource.Id.btnbuynotes6);
            btnbuydate6 = FindViewById<ImageButton>(Resource.Id.btnbuydate6);
            btnbuynotes7 = FindViewById<ImageButton>(Resource.Id.btnbuynotes7);
            btnbuydate7 = FindViewById<ImageButton>(Resource.Id.btnbuydate7);
            btnbuynotes8 = FindViewById<ImageButton>(Resource.Id.btnbuynotes8);
            btnbuydate8 = FindViewById<ImageButton>(Resource.Id.btnbuydate8);
            btnbuynotes9 = FindViewById<ImageButton>(Resource.Id.btnbuynotes9);
            btnbuydate9 = FindViewById<ImageButton>(Resource.Id.btnbuydate9);
            btnbuynotes10 = FindViewById<ImageButton>(Resource.Id.btnbuynotes10);
            btnbuydate10 = FindViewById<ImageButton>(Resource.Id.btnbuydate10);

            // Sell slots run 1–7. Each one gets a gainlosssulat and a sellbuyave view, which
            // Getsellfeesformanual receives along with the trade-wide totalaverageprice.
            gainlosssulat1 = FindViewById<TextView>(Resource.Id.gainlosssulat1);
            sellbuyave1 = FindViewById<TextView>(Resource.Id.sellbuyave1);
            gainlosssulat2 = FindViewById<TextView>(Resource.Id.gainlosssulat2);
            sellbuyave2 = FindViewById<TextView>(Resource.Id.sellbuyave2);
            gainlosssulat3 = FindViewById<TextView>(Resource.Id.gainlosssulat3);
            sellbuyave3 = FindViewById<TextView>(Resource.Id.sellbuyave3);
            gainlosssulat4 = FindViewById<TextView>(Resource.Id.gainlosssulat4);
            sellbuyave4 = FindViewById<TextView>(Resource.Id.sellbuyave4);
            gainlosssulat5 = FindViewById<TextView>(Resource.Id.gainlosssulat5);
            sellbuyave5 = FindViewById<TextView>(Resource.Id.sellbuyave5);
            gainlosssulat6 = FindViewById<TextView>(Resource.Id.gainlosssulat6);
            sellbuyave6 = FindViewById<TextView>(Resource.Id.sellbuyave6);
            gainlosssulat7 = FindViewById<TextView>(Resource.Id.gainlosssulat7);
            sellbuyave7 = FindViewById<TextView>(Resource.Id.sellbuyave7);

            // tvsalestax exists only on sell slots and is passed to Getsellfeesformanual. The buy
            // fee calculation has no sales-tax view.
            tvsalestax1 = FindViewById<TextView>(Resource.Id.tvsalestax1);
            btnrefreshsell1 = FindViewById<ImageButton>(Resource.Id.btnrefreshsell1);
            tvsalestax2 = FindViewById<TextView>(Resource.Id.tvsalestax2);
            btnrefreshsell2 = FindViewById<ImageButton>(Resource.Id.btnrefreshsell2);
            tvsalestax3 = FindViewById<TextView>(Resource.Id.tvsalestax3);
            btnrefreshsell3 = FindViewById<ImageButton>(Resource.Id.btnrefreshsell3);
            tvsalestax4 = FindViewById<TextView>(Resource.Id.tvsalestax4);
            btnrefreshsell4 = FindViewById<ImageButton>(Resource.Id.btnrefreshsell4);
            tvsalestax5 = FindViewById<TextView>(Resource.Id.tvsalestax5);
            btnrefreshsell5 = FindViewById<ImageButton>(Resource.Id.btnrefreshsell5);
            tvsalestax6 = FindViewById<TextView>(Resource.Id.tvsalestax6);
            btnrefreshsell6 = FindViewById<ImageButton>(Resource.Id.btnrefreshsell6);
            tvsalestax7 = FindViewById<TextView>(Resource.Id.tvsalestax7);
            btnrefreshsell7 = FindViewById<ImageButton>(Resource.Id.btnrefreshsell7);

            sellfeeslayout1 = FindViewById<LinearLayout>(Resource.Id.sellfeeslayout1);
            tvselldate1 = FindViewById<TextView>(Resource.Id.tvselldate1);
            sellfeeslayout2 = FindViewById<LinearLayout>(Resource.Id.sellfeeslayout2);
            tvselldate2 = FindViewById<TextView>(Resource.Id.tvselldate2);
            sellfeeslayout3 = FindViewById<LinearLayout>(Resource.Id.sellfeeslayout3);
            tvselldate3 = FindViewById<TextView>(Resource.Id.tvselldate3);
            sellfeeslayout4 = FindViewById<LinearLayout>(Resource.Id.sellfeeslayout4);
            tvselldate4 = FindViewById<TextView>(Resource.Id.tvselldate4);
            sellfeeslayout5 = FindViewById<LinearLayout>(Resource.Id.sellfeeslayout5);
            tvselldate5 = FindViewById<TextView>(Resource.Id.tvselldate5);
            sellfeeslayout6 = FindViewById<LinearLayout>(Resource.Id.sellfeeslayout6);
            tvselldate6 = FindViewById<TextView>(Resource.Id.tvselldate6);
            sellfeeslayout7 = FindViewById<LinearLayout>(Resource.Id.sellfeeslayout7);
            tvselldate7 = FindViewById<TextView>(Resource.Id.tvselldate7);

            // The sell ladder mirrors the buy ladder with seven slots. There is no btnsellminus1,
            // and btnsellplus7 opens a new page.
            btnsellplus1 = FindViewById<ImageButton>(Resource.Id.btnsellplus1);
            btnsellminus2 = FindViewById<ImageButton>(Resource.Id.btnsellminus2);
            btnsellplus2 = FindViewById<ImageButton>(Resource.Id.btnsellplus2);
            btnsellminus3 = FindViewById<ImageButton>(Resource.Id.btnsellminus3);
            btnsellplus3 = FindViewById<ImageButton>(Resource.Id.btnsellplus3);
            btnsellminus4 = FindViewById<ImageButton>(Resource.Id.btnsellminus4);
            btnsellplus4 = FindViewById<ImageButton>(Resource.Id.btnsellplus4);
            btnsellminus5 = FindViewById<ImageButton>(Resource.Id.btnsellminus5);
            btnsellplus5 = FindViewById<ImageButton>(Resource.Id.btnsellplus5);
            btnsellminus6 = FindViewById<ImageButton>(Resource.Id.btnsellminus6);
            btnsellplus6 = FindViewById<ImageButton>(Resource.Id.btnsellplus6);
            btnsellminus7 = FindViewById<ImageButton>(Resource.Id.btnsellminus7);
            // btnsellplus7 is a TextView and is made focusable and clickable like btnbuyplus10.
            // The totalsharesonhand handler hides both of them when no shares remain on hand.
            btnsellplus7 = FindViewById<TextView>(Resource.Id.btnsellplus7);
            btnsellplus7.Focusable = true;
            btnsellplus7.Clickable = true;

            tvsellcomm1 = FindViewById<TextView>(Resource.Id.tvsellcomm1);
            tvsellvat1 = FindViewById<TextView>(Resource.Id.tvsellvat1);
            tvsellcomm2 = FindViewById<TextView>(Resource.Id.tvsellcomm2);
            tvsellvat2 = FindViewById<TextView>(Resource.Id.tvsellvat2);
            tvsellcomm3 = FindViewById<TextView>(Resource.Id.tvsellcomm3);
            tvsellvat3 = FindViewById<TextView>(Resource.Id.tvsellvat3);
            tvsellcomm4 = FindViewById<TextView>(Resource.Id.tvsellcomm4);
            tvsellvat4 = FindViewById<TextView>(Resource.Id.tvsellvat4);
            tvsellcomm5 = FindViewById<TextView>(Resource.Id.tvsellcomm5);
            tvsellvat5 = FindViewById<TextView>(Resource.Id.tvsellvat5);
            tvsellcomm6 = FindViewById<TextView>(Resource.Id.tvsellcomm6);
            tvsellvat6 = FindViewById<TextView>(Resource.Id.tvsellvat6);
            tvsellcomm7 = FindViewById<TextView>(Resource.Id.tvsellcomm7);
            tvsellvat7 = FindViewById<TextView>(Resource.Id.tvsellvat7);

            tvsellpse1 = FindViewById<TextView>(Resource.Id.tvsellpse1);
            tvsellsccp1 = FindViewById<TextView>(Resource.Id.tvsellsccp1);
            tvsellpse2 = FindViewById<TextView>(Resource.Id.tvsellpse2);
            tvsellsccp2 = FindViewById<TextView>(Resource.Id.tvsellsccp2);
            tvsellpse3 = FindViewById<TextView>(Resource.Id.tvsellpse3);
            tvsellsccp3 = FindViewById<TextView>(Resource.Id.tvsellsccp3);
            tvsellpse4 = FindViewById<TextView>(Resource.Id.tvsellpse4);
            tvsellsccp4 = FindViewById<TextView>(Resource.Id.tvsellsccp4);
            tvsellpse5 = FindViewById<TextView>(Resource.Id.tvsellpse5);
            tvsellsccp5 = FindViewById<TextView>(Resource.Id.tvsellsccp5);
            tvsellpse6 = FindViewById<TextView>(Resource.Id.tvsellpse6);
            tvsellsccp6 = FindViewById<TextView>(Resource.Id.tvsellsccp6);
            tvsellpse7 = FindViewById<TextView>(Resource.Id.tvsellpse7);
            tvsellsccp7 = FindViewById<TextView>(Resource.Id.tvsellsccp7);

            tvsellgross1 = FindViewById<TextView>(Resource.Id.tvsellgross1);
            tvselltotfees1 = FindViewById<TextView>(Resource.Id.tvselltotfees1);
            tvsellgross2 = FindViewById<TextView>(Resource.Id.tvsellgross2);
            tvselltotfees2 = FindViewById<TextView>(Resource.Id.tvselltotfees2);
            tvsellgross3 = FindViewById<TextView>(Resource.Id.tvsellgross3);
            tvselltotfees3 = FindViewById<TextView>(Resource.Id.tvselltotfees3);
            tvsellgross4 = FindViewById<TextView>(Resource.Id.tvsellgross4);
            tvselltotfees4 = FindViewById<TextView>(Resource.Id.tvselltotfees4);
            tvsellgross5 = FindViewById<TextView>(Resource.Id.tvsellgross5);
            tvselltotfees5 = FindViewById<TextView>(Resource.Id.tvselltotfees5);
            tvsellgross6 = FindViewById<TextView>(Resource.Id.tvsellgross6);
            tvselltotfees6 = FindViewById<TextView>(Resource.Id.tvselltotfees6);
            tvsellgross7 = FindViewById<TextView>(Resource.Id.tvsellgross7);
            tvselltotfees7 = FindViewById<TextView>(Resource.Id.tvselltotfees7);

            // The sell cards use the layout ids page_1s…page_7s, which keeps them distinct from
            // the buy cards page_1…page_10.
            sell1 = FindViewById<CardView>(Resource.Id.page_1s);
            sell2 = FindViewById<CardView>(Resource.Id.page_2s);
            sell3 = FindViewById<CardView>(Resource.Id.page_3s);
            sell4 = FindViewById<CardView>(Resource.Id.page_4s);
            sell5 = FindViewById<CardView>(Resource.Id.page_5s);
            sell6 = FindViewById<CardView>(Resource.Id.page_6s);
            sell7 = FindViewById<CardView>(Resource.Id.page_7s);

            sellshares1 = FindViewById<EditText>(Resource.Id.sellshares1);
            sellprice1 = FindViewById<EditText>(Resource.Id.sellprice1);
            sellshares2 = FindViewById<EditText>(Resource.Id.sellshares2);
            sellprice2 = FindViewById<EditText>(Resource.Id.sellprice2);
            sellshares3 = FindViewById<EditText>(Resource.Id.sellshares3);
            sellprice3 = FindViewById<EditText>(Resource.Id.sellprice3);
            sellshares4 = FindViewById<EditText>(Resource.Id.sellshares4);
            sellprice4 = FindViewById<EditText>(Resource.Id.sellprice4);
            sellshares5 = FindViewById<EditText>(Resource.Id.sellshares5);
            sellprice5 = FindViewById<EditText>(Resource.Id.sellprice5);
            sellshares6 = FindViewById<EditText>(Resource.Id.sellshares6);
            sellprice6 = FindViewById<EditText>(Resource.Id.sellprice6);
            sellshares7 = FindViewById<EditText>(Resource.Id.sellshares7);
            sellprice7 = FindViewById<EditText>(Resource.Id.sellprice7);

            // sellnetamount0 has no matching average view; slots 1–7 pair a net amount with an
            // average sell price.
            sellnetamount0 = FindViewById<TextView>(Resource.Id.sellnetamount0);
            sellnetamount1 = FindViewById<TextView>(Resource.Id.sellnetamount1);
            sellaveprice1 = FindViewById<TextView>(Resource.Id.sellaveprice1);
            sellnetamount2 = FindViewById<TextView>(Resource.Id.sellnetamount2);
            sellaveprice2 = FindViewById<TextView>(Resource.Id.sellaveprice2);
            sellnetamount3 = FindViewById<TextView>(Resource.Id.sellnetamount3);
            sellaveprice3 = FindViewById<TextView>(Resource.Id.sellaveprice3);
            sellnetamount4 = FindViewById<TextView>(Resource.Id.sellnetamount4);
            sellaveprice4 = FindViewById<TextView>(Resource.Id.sellaveprice4);
            sellnetamount5 = FindViewById<TextView>(Resource.Id.sellnetamount5);
            sellaveprice5 = FindViewById<TextView>(Resource.Id.sellaveprice5);
            sellnetamount6 = FindViewById<TextView>(Resource.Id.sellnetamount6);
            sellaveprice6 = FindViewById<TextView>(Resource.Id.sellaveprice6);
            sellnetamount7 = FindViewById<TextView>(Resource.Id.sellnetamount7);
            sellaveprice7 = FindViewById<TextView>(Resource.Id.sellaveprice7);

            // Like the buy slots, each sell slot recalculates fees when its sellhprice view
            // changes.
            sellmanualfee1 = FindViewById<EditText>(Resource.Id.sellmanualfee1);
            sellhprice1 = FindViewById<TextView>(Resource.Id.sellhprice1);
            sellmanualfee2 = FindViewById<EditText>(Resource.Id.sellmanualfee2);
            sellhprice2 = FindViewById<TextView>(Resource.Id.sellhprice2);
            sellmanualfee3 = FindViewById<EditText>(Resource.Id.sellmanualfee3);
            sellhprice3 = FindViewById<TextView>(Resource.Id.sellhprice3);
            sellmanualfee4 = FindViewById<EditText>(Resource.Id.sellmanualfee4);
            sellhprice4 = FindViewById<TextView>(Resource.Id.sellhprice4);
            sellmanualfee5 = FindViewById<EditText>(Resource.Id.sellmanualfee5);
            sellhprice5 = FindViewById<TextView>(Resource.Id.sellhprice5);
            sellmanualfee6 = FindViewById<EditText>(Resource.Id.sellmanualfee6);
            sellhprice6 = FindViewById<TextView>(Resource.Id.sellhprice6);
            sellmanualfee7 = FindViewById<EditText>(Resource.Id.sellmanualfee7);
            sellhprice7 = FindViewById<TextView>(Resource.Id.sellhprice7);

            btnsellfeesshow1 = FindViewById<ImageButton>(Resource.Id.btnsellfeesshow1);
            btnsellemo1 = FindViewById<ImageButton>(Resource.Id.btnsellemo1);
            btnsellfeesshow2 = FindViewById<ImageButton>(Resource.Id.btnsellfeesshow2);
            btnsellemo2 = FindViewById<ImageButton>(Resource.Id.btnsellemo2);
            btnsellfeesshow3 = FindViewById<ImageButton>(Resource.Id.btnsellfeesshow3);
            btnsellemo3 = FindViewById<ImageButton>(Resource.Id.btnsellemo3);
            btnsellfeesshow4 = FindViewById<ImageButton>(Resource.Id.btnsellfeesshow4);
            btnsellemo4 = FindViewById<ImageButton>(Resource.Id.btnsellemo4);
            btnsellfeesshow5 = FindViewById<ImageButton>(Resource.Id.btnsellfeesshow5);
            btnsellemo5 = FindViewById<ImageButton>(Resource.Id.btnsellemo5);
            btnsellfeesshow6 = FindViewById<ImageButton>(Resource.Id.btnsellfeesshow6);
            btnsellemo6 = FindViewById<ImageButton>(Resource.Id.btnsellemo6);
            btnsellfeesshow7 = FindViewById<ImageButton>(Resource.Id.btnsellfeesshow7);
            btnsellemo7 = FindViewById<ImageButton>(Resource.Id.btnsellemo7);

            btnsellnotes1 = FindViewById<ImageButton>(Resource.Id.btnsellnotes1);
            btnselldate1 = FindViewById<ImageButton>(Resource.Id.btnselldate1);
            btnsellnotes2 = FindViewById<ImageButton>(Resource.Id.btnsellnotes2);
            btnselldate2 = FindViewById<ImageButton>(Resource.Id.btnselldate2);
            btnsellnotes3 = FindViewById<ImageButton>(Resource.Id.btnsellnotes3);
            btnselldate3 = FindViewById<ImageButton>(Resource.Id.btnselldate3);
            btnsellnotes4 = FindViewById<ImageButton>(Resource.Id.btnsellnotes4);
            btnselldate4 = FindViewById<ImageButton>(Resource.Id.btnselldate4);
            btnsellnotes5 = FindViewById<ImageButton>(Resource.Id.btnsellnotes5);
            btnselldate5 = FindViewById<ImageButton>(Resource.Id.btnselldate5);
            btnsellnotes6 = FindViewById<ImageButton>(Resource.Id.btnsellnotes6);
            btnselldate6 = FindViewById<ImageButton>(Resource.Id.btnselldate6);
            btnsellnotes7 = FindViewById<ImageButton>(Resource.Id.btnsellnotes7);
            btnselldate7 = FindViewById<ImageButton>(Resource.Id.btnselldate7);
            // The paste buttons copy into their slot's sellshares edit through Btnsellpaste_Click.
            // btnsellpastevisible and btnsellpastegone toggle them from the totalsharesonhand
            // handler.
            btnsellpaste1 = FindViewById<ImageButton>(Resource.Id.btnsellpaste1);
            btnsellpaste2 = FindViewById<ImageButton>(Resource.Id.btnsellpaste2);
            btnsellpaste3 = FindViewById<ImageButton>(Resource.Id.btnsellpaste3);
            btnsellpaste4 = FindViewById<ImageButton>(Resource.Id.btnsellpaste4);
            btnsellpaste5 = FindViewById<ImageButton>(Resource.Id.btnsellpaste5);
            btnsellpaste6 = FindViewById<ImageButton>(Resource.Id.btnsellpaste6);
            btnsellpaste7 = FindViewById<ImageButton>(Resource.Id.btnsellpaste7);

            // sellgain and sellgainperc per slot receive the gain figures computed in
            // Getsellfeesformanual.
            sellgain1 = FindViewById<TextView>(Resource.Id.sellgain1);
            sellgainperc1 = FindViewById<TextView>(Resource.Id.sellgainperc1);
            sellgain2 = FindViewById<TextView>(Resource.Id.sellgain2);
            sellgainperc2 = FindViewById<TextView>(Resource.Id.sellgainperc2);
            sellgain3 = FindViewById<TextView>(Resource.Id.sellgain3);
            sellgainperc3 = FindViewById<TextView>(Resource.Id.sellgainperc3);
            sellgain4 = FindViewById<TextView>(Resource.Id.sellgain4);
            sellgainperc4 = FindViewById<TextView>(Resource.Id.sellgainperc4);
            sellgain5 = FindViewById<TextView>(Resource.Id.sellgain5);
            sellgainperc5 = FindViewById<TextView>(Resource.Id.sellgainperc5);
            sellgain6 = FindViewById<TextView>(Resource.Id.sellgain6);
            sellgainperc6 = FindViewById<TextView>(Resource.Id.sellgainperc6);
            sellgain7 = FindViewById<TextView>(Resource.Id.sellgain7);
            sellgainperc7 = FindViewById<TextView>(Resource.Id.sellgainperc7);

            layout = FindViewById<LinearLayout>(Resource.Id.layout);
            // climage is kept as a local because only its Click subscription further down needs
            // it.
            ImageButton climage = FindViewById<ImageButton>(Resource.Id.climage);

            // These layouts are inflated with a null parent, so they stay detached from the
            // activity's view tree until some dialog uses them.
            youwin = this.LayoutInflater.Inflate(Resource.Layout.dialog_youwin, null);
            youlose = this.LayoutInflater.Inflate(Resource.Layout.dialog_youlose, null);

            // btndonate and btnfacebook are found inside the detached content layout, not the
            // activity layout, so FindViewById on the activity itself would not locate them.
            content = this.LayoutInflater.Inflate(Resource.Layout.content_layout, null);
            btndonate = (Android.Widget.Button)content.FindViewById(Resource.Id.btndonate);
            btnfacebook = (Android.Widget.TextView)content.FindViewById(Resource.Id.btnfacebook);
            adView = FindViewById<AdView>(Resource.Id.adView);

            linone = FindViewById<LinearLayout>(Resource.Id.linone);

            // Both layout animations are loaded from the same layout_fade resource but with
            // different contexts. They are stored for later use, since nothing here applies them.
            layoutanim = AnimationUtils.LoadLayoutAnimation(linone.Context, Resource.Animation.layout_fade);
            layoutanims = AnimationUtils.LoadLayoutAnimation(scrollview.Context, Resource.Animation.layout_fade);

            // The StockID extra defaults to 0 when the launching intent does not supply it.
            stockID = this.Intent.GetIntExtra("StockID", 0);

            // Three private preference files are used. laman holds the free-form notes, settings
            // holds fees, brokers and set-ups, and backuprestore is opened into prefs. Using
            // Application.Context makes them the same app-wide stores that other activities open
            // by name.
            preflaman = Application.Context.GetSharedPreferences("laman", FileCreationMode.Private);
            prefsettings = Application.Context.GetSharedPreferences("settings", FileCreationMode.Private);
            prefs = Application.Context.GetSharedPreferences("backuprestore", FileCreationMode.Private);

            // The secondnb flag makes the defaults below a one-time seed. Until the flag reads
            // Yes, the five fee keys are overwritten with the defaults. After that, values the
            // user edits in settings persist across launches.
            string settings = prefsettings.GetString("secondnb", string.Empty);
            if (settings != "Yes")
            {
                ISharedPreferencesEditor editorg = prefsettings.Edit();
                editorg.PutString("comm", "0.25");
                editorg.PutString("commvat", "12");
                editorg.PutString("pse", "0.005");
                editorg.PutString("sccp", "0.01");
                editorg.PutString("salestax", "0.6");
                editorg.PutString("secondnb", "Yes");
                // Apply writes the edits to the in-memory preferences at once and persists them in
                // the background, so later reads in this run already see the defaults.
                editorg.Apply();
            }

            //admob
            string appId = "YOUR_ADMOB_APP_ID";
            // The Google Mobile Ads SDK is initialised with the app context and the app id string
            // before adView is used.
            MobileAds.Initialize(ApplicationContext, appId);

            // When the cut-loss percentage loses focus, it is forced negative. Trace: "5" becomes
            // "-5", "-3" stays "-3", and "2.50" becomes "-2.5" because ToString drops trailing
            // zeros. Rewriting Text fires Cutpercedit_TextChanged again, so the derived cut price
            // follows the normalised value.
            cutpercedit.FocusChange += (object s, View.FocusChangeEventArgs ej) =>
            {
                bool hasFocus = ej.HasFocus;
                var tmpcutper = cutpercedit.Text;
                if (!hasFocus)
                {
                    if (tmpcutper != "" && tmpcutper != "0" && tmpcutper != "." && tmpcutper != "-" && tmpcutper != "-.")
                    {
                        var tmpdouble = cutpercedit.Text;
                        double dbltmpcutper = Convert.ToDouble(tmpdouble);
                        if (dbltmpcutper > 0)
                        {
                            // Multiplying by -1 flips a positive entry. An already negative entry
                            // goes through the else branch and is only reformatted, so a value is
                            // never flipped twice.
                            cutpercedit.Text = (dbltmpcutper * -1).ToString();
                        }
                        else
                        {
                            cutpercedit.Text = dbltmpcutper.ToString();
                        }
                    }
                    else
                    {
                        cutpercedit.Text = "";
                    }
                }
            };

            cutpriceedit.FocusChange += (object s, View.FocusChangeEventArgs ej) =>
                {
                    bool hasFocus = ej.HasFocus;
                    var tmpcuttprice = cutpriceedit.Text;
                    if (!hasFocus)
                    {
                        // A leading dot gets a zero prefix. The checks below still test the
                        // original text, so ".5" passes the guard and parses to 0.5, while a lone
                        // "." is excluded.
                        if (tmpcuttprice.StartsWith(".")) { cutpriceedit.Text = "0" + tmpcuttprice; }

                        if (tmpcuttprice != "." && tmpcuttprice != "" && tmpcuttprice != "0" && tmpcuttprice != "00")
                        {
                            double dbltmpctprice = Convert.ToDouble(tmpcuttprice);
                            // Only values above 999, which have four or more integer digits, are
                            // regrouped. "0,0.####" keeps at most four decimals: 1234.56789 is
                            // shown as "1,234.5679".
                            if (dbltmpctprice > 999)
                            {
                                cutpriceedit.Text = dbltmpctprice.ToString("0,0.####");
                            }
                        }
                    }
                    else
                    {
                        // On focus gain, the grouped text is parsed and written back as a plain
                        // number so the user edits digits without separators. "", "0" and "00" are
                        // left untouched.
                        if (tmpcuttprice != "" && tmpcuttprice != "0" && tmpcuttprice != "00")
                        {
                            double dbltmpctprice = Convert.ToDouble(tmpcuttprice);
                            cutpriceedit.Text = dbltmpctprice.ToString();
                        }
                    }
                };

            // The target price edit follows exactly the same focus rules as the cut price edit:
            // zero prefix and thousands grouping above 999 when focus is lost, and ungrouped
            // digits when focus returns.
            targetpriceedit.FocusChange += (object s, View.FocusChangeEventArgs ej) =>
            {
                bool hasFocus = ej.HasFocus;
                var tmptprice = targetpriceedit.Text;
                if (!hasFocus)
                {
                    if (tmptprice.StartsWith(".")) { targetpriceedit.Text = "0" + tmptprice; }


                    if (tmptprice != "." && tmptprice != "" && tmptprice != "0" && tmptprice != "00")
                    {
                        double dbltmptprice = Convert.ToDouble(tmptprice);
                        if (dbltmptprice > 999)
                        {
                            targetpriceedit.Text = dbltmptprice.ToString("0,0.####");
                        }
                    }
                }
                else
                {
                    if (tmptprice != "" && tmptprice != "0" && tmptprice != "00")
                    {
                        double dbltmptprice = Convert.ToDouble(tmptprice);
                        targetpriceedit.Text = dbltmptprice.ToString();
                    }
                }
            };

            // A change in total shares bought first recomputes the total average from totalamount
            // and totalsharesbought. It then refreshes all four target and cut derivations against
            // the same totals, so the target and cut views never hold figures for an older share
            // count.
            totalsharesbought.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
            {
                GetTotalAverage(totalaverageprice, totalsharesbought, totalamount);
                Targetpricetextchanged(targetpriceedit, targetpercview, totalamount, totalsharesbought);
                Targetperctextchanged(targetpercedit, targetpriceview, totalamount, totalsharesbought);
                Cutpricetextchanged(cutpriceedit, cutpercview, totalamount, totalsharesbought);
                Cutperctextchanged(cutpercedit, cutpriceview, totalamount, totalsharesbought);
                // The color is reset to dark gray on every change. Only the on-hand total gets a
                // warning color, in its own handler.
                totalsharesbought.SetTextColor(Color.DarkGray);
            };


            // A change in shares on hand cascades through several steps. First the sell average is
            // recomputed, then break-even and gain from the buy and sell totals. Next the paste
            // and new-page buttons are shown or hidden from the on-hand figure. Finally the
            // position size is recomputed. Text is compared as "00", and the value is parsed for
            // the sign checks.
            totalsharesonhand.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
            {
                GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                GetBreakEven();
                GetGain(totalamount, totalsellamount);
                var tmptotalonhand = totalsharesonhand.Text;
                if (tmptotalonhand != "")
                {
                    // The literal "00" hides the paste buttons. Other text is then parsed, so a
                    // negative count can still hide them below.
                    if (tmptotalonhand != "00")
                    {
                        btnsellpastevisible();
                    }
                    else
                    {
                        btnsellpastegone();
                    }
                    double dbltmptmptotalonhand = Convert.ToDouble(tmptotalonhand);
                    // Trace: "150" gives gray text, visible paste buttons and visible new-page
                    // buttons. "-20" gives goldenrod text, hidden paste buttons and hidden
                    // new-page buttons, so a negative count is shown in a warning color.
                    if (dbltmptmptotalonhand < 0)
                    {
                        totalsharesonhand.SetTextColor(Color.DarkGoldenrod);
                        btnsellpastegone();
                    }
                    else
                    {
                        totalsharesonhand.SetTextColor(Color.DarkGray);
                    }

                    // With nothing left on hand (zero or less), both new-page buttons are hidden.
                    // A new page can then only be started while shares remain.
                    if (dbltmptmptotalonhand <= 0)
                    {
                        btnbuyplus10.Visibility = ViewStates.Gone;
                        btnsellplus7.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        btnbuyplus10.Visibility = ViewStates.Visible;
                        btnsellplus7.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    btnsellpastegone();
                }

                // The position size is refreshed even when the on-hand text is empty, so
                // positionsizehidden always tracks the latest average and on-hand values.
                GetPositionSize(totalaverageprice, totalsharesonhand, positionsizehidden);
            };

            // Named handlers cover the summary average and the four target and cut edits. Their
            // bodies decide how a typed percentage turns into a price and the reverse.
            totalaverageprice.TextChanged += Totalaverageprice_TextChanged;

            targetpercedit.TextChanged += Targetpercedit_TextChanged;

            targetpriceedit.TextChanged += Targetpriceedit_TextChanged;

            cutpercedit.TextChanged += Cutpercedit_TextChanged;

            cutpriceedit.TextChanged += Cutpriceedit_TextChanged;

            // One pair of handlers serves all ten buy slots, so a change to any slot's net amount
            // or total fees runs the same Buynetamount_TextChanged or Tvbuytotfees_TextChanged
            // code.
            buynetamount1.TextChanged += Buynetamount_TextChanged;

            tvbuytotfees1.TextChanged += Tvbuytotfees_TextChanged;

            buynetamount2.TextChanged += Buynetamount_TextChanged;

            tvbuytotfees2.TextChanged += Tvbuytotfees_TextChanged;

            buynetamount3.TextChanged += Buynetamount_TextChanged;

            tvbuytotfees3.TextChanged += Tvbuytotfees_TextChanged;

            buynetamount4.TextChanged += Buynetamount_TextChanged;

            tvbuytotfees4.TextChanged += Tvbuytotfees_TextChanged;

            buynetamount5.TextChanged += Buynetamount_TextChanged;

            tvbuytotfees5.TextChanged += Tvbuytotfees_TextChanged;

            buynetamount6.TextChanged += Buynetamount_TextChanged;

            tvbuytotfees6.TextChanged += Tvbuytotfees_TextChanged;

            buynetamount7.TextChanged += Buynetamount_TextChanged;

            tvbuytotfees7.TextChanged += Tvbuytotfees_TextChanged;

            buynetamount8.TextChanged += Buynetamount_TextChanged;

            tvbuytotfees8.TextChanged += Tvbuytotfees_TextChanged;

            buynetamount9.TextChanged += Buynetamount_TextChanged;

            tvbuytotfees9.TextChanged += Tvbuytotfees_TextChanged;

            buynetamount10.TextChanged += Buynetamount_TextChanged;

            tvbuytotfees10.TextChanged += Tvbuytotfees_TextChanged;

            // Likewise, all seven sell slots share Sellnetamount_TextChanged and
            // Tvselltotfees_TextChanged.
            sellnetamount1.TextChanged += Sellnetamount_TextChanged;

            tvselltotfees1.TextChanged += Tvselltotfees_TextChanged;

            sellnetamount2.TextChanged += Sellnetamount_TextChanged;

            tvselltotfees2.TextChanged += Tvselltotfees_TextChanged;

            sellnetamount3.TextChanged += Sellnetamount_TextChanged;

            tvselltotfees3.TextChanged += Tvselltotfees_TextChanged;

            sellnetamount4.TextChanged += Sellnetamount_TextChanged;

            tvselltotfees4.TextChanged += Tvselltotfees_TextChanged;

            sellnetamount5.TextChanged += Sellnetamount_TextChanged;

            tvselltotfees5.TextChanged += Tvselltotfees_TextChanged;

            sellnetamount6.TextChanged += Sellnetamount_TextChanged;

            tvselltotfees6.TextChanged += Tvselltotfees_TextChanged;

            sellnetamount7.TextChanged += Sellnetamount_TextChanged;

            tvselltotfees7.TextChanged += Tvselltotfees_TextChanged;

            // Each buyhprice change recomputes that slot's fees with views of the same index only.
            // The ten lambdas differ only in the digit, and a mismatched digit would write one
            // slot's results into another slot's views.
            buyhprice1.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getbuyfeesformanual(buyhprice1, buyshares1, buyaveprice1, buynetamount1, tvbuycomm1, tvbuyvat1, tvbuypse1, tvbuysccp1, tvbuygross1, tvbuytotfees1);
            });

            buyhprice2.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getbuyfeesformanual(buyhprice2, buyshares2, buyaveprice2, buynetamount2, tvbuycomm2, tvbuyvat2, tvbuypse2, tvbuysccp2, tvbuygross2, tvbuytotfees2);
            });

            buyhprice3.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getbuyfeesformanual(buyhprice3, buyshares3, buyaveprice3, buynetamount3, tvbuycomm3, tvbuyvat3, tvbuypse3, tvbuysccp3, tvbuygross3, tvbuytotfees3);
            });

            buyhprice4.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getbuyfeesformanual(buyhprice4, buyshares4, buyaveprice4, buynetamount4, tvbuycomm4, tvbuyvat4, tvbuypse4, tvbuysccp4, tvbuygross4, tvbuytotfees4);
            });

            buyhprice5.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getbuyfeesformanual(buyhprice5, buyshares5, buyaveprice5, buynetamount5, tvbuycomm5, tvbuyvat5, tvbuypse5, tvbuysccp5, tvbuygross5, tvbuytotfees5);
            });

            buyhprice6.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getbuyfeesformanual(buyhprice6, buyshares6, buyaveprice6, buynetamount6, tvbuycomm6, tvbuyvat6, tvbuypse6, tvbuysccp6, tvbuygross6, tvbuytotfees6);
            });

            buyhprice7.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getbuyfeesformanual(buyhprice7, buyshares7, buyaveprice7, buynetamount7, tvbuycomm7, tvbuyvat7, tvbuypse7, tvbuysccp7, tvbuygross7, tvbuytotfees7);
            });

            buyhprice8.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getbuyfeesformanual(buyhprice8, buyshares8, buyaveprice8, buynetamount8, tvbuycomm8, tvbuyvat8, tvbuypse8, tvbuysccp8, tvbuygross8, tvbuytotfees8);
            });

            buyhprice9.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getbuyfeesformanual(buyhprice9, buyshares9, buyaveprice9, buynetamount9, tvbuycomm9, tvbuyvat9, tvbuypse9, tvbuysccp9, tvbuygross9, tvbuytotfees9);
            });

            buyhprice10.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getbuyfeesformanual(buyhprice10, buyshares10, buyaveprice10, buynetamount10, tvbuycomm10, tvbuyvat10, tvbuypse10, tvbuysccp10, tvbuygross10, tvbuytotfees10);
            });

            // Sell slots pass six more views than buy slots: sales tax, gain, gain percentage, the
            // per-slot buy-average and gainlosssulat views, and the shared totalaverageprice.
            // Every sell slot's gain is therefore measured against the single trade-wide buy
            // average.
            sellhprice1.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getsellfeesformanual(sellhprice1, sellshares1, sellaveprice1, sellnetamount1, tvsellcomm1, tvsellvat1, tvsellpse1, tvsellsccp1, tvsalestax1, tvsellgross1, tvselltotfees1, sellgain1, sellgainperc1, totalaverageprice, sellbuyave1, gainlosssulat1);
            });

            sellhprice2.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getsellfeesformanual(sellhprice2, sellshares2, sellaveprice2, sellnetamount2, tvsellcomm2, tvsellvat2, tvsellpse2, tvsellsccp2, tvsalestax2, tvsellgross2, tvselltotfees2, sellgain2, sellgainperc2, totalaverageprice, sellbuyave2, gainlosssulat2);
            });

            sellhprice3.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getsellfeesformanual(sellhprice3, sellshares3, sellaveprice3, sellnetamount3, tvsellcomm3, tvsellvat3, tvsellpse3, tvsellsccp3, tvsalestax3, tvsellgross3, tvselltotfees3, sellgain3, sellgainperc3, totalaverageprice, sellbuyave3, gainlosssulat3);
            });

            sellhprice4.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getsellfeesformanual(sellhprice4, sellshares4, sellaveprice4, sellnetamount4, tvsellcomm4, tvsellvat4, tvsellpse4, tvsellsccp4, tvsalestax4, tvsellgross4, tvselltotfees4, sellgain4, sellgainperc4, totalaverageprice, sellbuyave4, gainlosssulat4);
            });

            sellhprice5.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getsellfeesformanual(sellhprice5, sellshares5, sellaveprice5, sellnetamount5, tvsellcomm5, tvsellvat5, tvsellpse5, tvsellsccp5, tvsalestax5, tvsellgross5, tvselltotfees5, sellgain5, sellgainperc5, totalaverageprice, sellbuyave5, gainlosssulat5);
            });

            sellhprice6.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getsellfeesformanual(sellhprice6, sellshares6, sellaveprice6, sellnetamount6, tvsellcomm6, tvsellvat6, tvsellpse6, tvsellsccp6, tvsalestax6, tvsellgross6, tvselltotfees6, sellgain6, sellgainperc6, totalaverageprice, sellbuyave6, gainlosssulat6);
            });

            sellhprice7.TextChanged += ((object sender, Android.Text.TextChangedEventArgs e) =>
            {
                Getsellfeesformanual(sellhprice7, sellshares7, sellaveprice7, sellnetamount7, tvsellcomm7, tvsellvat7, tvsellpse7, tvsellsccp7, tvsalestax7, tvsellgross7, tvselltotfees7, sellgain7, sellgainperc7, totalaverageprice, sellbuyave7, gainlosssulat7);
            });

            // Each buy slot wires its shares and price edits to a focus handler and a text
            // handler, and its manual fee edit to a text handler. All of them are named per slot,
            // so each slot's handler knows its own views.
            buyshares1.FocusChange += Buyshares1_FocusChange;

            buyshares1.TextChanged += Buyshares1_TextChanged;

            buyprice1.FocusChange += Buyprice1_FocusChange;

            buyprice1.TextChanged += Buyprice1_TextChanged;

            buymanualfee1.TextChanged += Buymanualfee1_TextChanged;

            buyshares2.FocusChange += Buyshares2_FocusChange;

            buyshares2.TextChanged += Buyshares2_TextChanged;

            buyprice2.FocusChange += Buyprice2_FocusChange;

            buyprice2.TextChanged += Buyprice2_TextChanged;

            buymanualfee2.TextChanged += Buymanualfee2_TextChanged;

            buyshares3.FocusChange += Buyshares3_FocusChange;

            buyshares3.TextChanged += Buyshares3_TextChanged;

            buyprice3.FocusChange += Buyprice3_FocusChange;

            buyprice3.TextChanged += Buyprice3_TextChanged;

            buymanualfee3.TextChanged += Buymanualfee3_TextChanged;

            buyshares4.FocusChange += Buyshares4_FocusChange;

            buyshares4.TextChanged += Buyshares4_TextChanged;

            buyprice4.FocusChange += Buyprice4_FocusChange;

            buyprice4.TextChanged += Buyprice4_TextChanged;

            buymanualfee4.TextChanged += Buymanualfee4_TextChanged;

            buyshares5.FocusChange += Buyshares5_FocusChange;

            buyshares5.TextChanged += Buyshares5_TextChanged;

            buyprice5.FocusChange += Buyprice5_FocusChange;

            buyprice5.TextChanged += Buyprice5_TextChanged;

            buymanualfee5.TextChanged += Buymanualfee5_TextChanged;

            buyshares6.FocusChange += Buyshares6_FocusChange;

            buyshares6.TextChanged += Buyshares6_TextChanged;

            buyprice6.FocusChange += Buyprice6_FocusChange;

            buyprice6.TextChanged += Buyprice6_TextChanged;

            buymanualfee6.TextChanged += Buymanualfee6_TextChanged;

            buyshares7.FocusChange += Buyshares7_FocusChange;

            buyshares7.TextChanged += Buyshares7_TextChanged;

            buyprice7.FocusChange += Buyprice7_FocusChange;

            buyprice7.TextChanged += Buyprice7_TextChanged;

            buymanualfee7.TextChanged += Buymanualfee7_TextChanged;

            buyshares8.FocusChange += Buyshares8_FocusChange;

            buyshares8.TextChanged += Buyshares8_TextChanged;

            buyprice8.FocusChange += Buyprice8_FocusChange;

            buyprice8.TextChanged += Buyprice8_TextChanged;

            buymanualfee8.TextChanged += Buymanualfee8_TextChanged;

            buyshares9.FocusChange += Buyshares9_FocusChange;

            buyshares9.TextChanged += Buyshares9_TextChanged;

            buyprice9.FocusChange += Buyprice9_FocusChange;

            buyprice9.TextChanged += Buyprice9_TextChanged;

            buymanualfee9.TextChanged += Buymanualfee9_TextChanged;

            buyshares10.FocusChange += Buyshares10_FocusChange;

            buyshares10.TextChanged += Buyshares10_TextChanged;

            buyprice10.FocusChange += Buyprice10_FocusChange;

            buyprice10.TextChanged += Buyprice10_TextChanged;

            buymanualfee10.TextChanged += Buymanualfee10_TextChanged;

            // Sell slots subscribe text handlers before focus handlers. The order has no effect,
            // because each event fires only its own handler.
            sellshares1.TextChanged += Sellshares1_TextChanged;

            sellprice1.TextChanged += Sellprice1_TextChanged;

            sellmanualfee1.TextChanged += Sellmanualfee1_TextChanged;

            sellshares1.FocusChange += Sellshares1_FocusChange;

            sellprice1.FocusChange += Sellprice1_FocusChange;

            sellshares2.TextChanged += Sellshares2_TextChanged;

            sellprice2.TextChanged += Sellprice2_TextChanged;

            sellmanualfee2.TextChanged += Sellmanualfee2_TextChanged;

            sellshares2.FocusChange += Sellshares2_FocusChange;

            sellprice2.FocusChange += Sellprice2_FocusChange;

            sellshares3.TextChanged += Sellshares3_TextChanged;

            sellprice3.TextChanged += Sellprice3_TextChanged;

            sellmanualfee3.TextChanged += Sellmanualfee3_TextChanged;

            sellshares3.FocusChange += Sellshares3_FocusChange;

            sellprice3.FocusChange += Sellprice3_FocusChange;

            sellshares4.TextChanged += Sellshares4_TextChanged;

            sellprice4.TextChanged += Sellprice4_TextChanged;

            sellmanualfee4.TextChanged += Sellmanualfee4_TextChanged;

            sellshares4.FocusChange += Sellshares4_FocusChange;

            sellprice4.FocusChange += Sellprice4_FocusChange;

            sellshares5.TextChanged += Sellshares5_TextChanged;

            sellprice5.TextChanged += Sellprice5_TextChanged;

            sellmanualfee5.TextChanged += Sellmanualfee5_TextChanged;

            sellshares5.FocusChange += Sellshares5_FocusChange;

            sellprice5.FocusChange += Sellprice5_FocusChange;

            sellshares6.TextChanged += Sellshares6_TextChanged;

            sellprice6.TextChanged += Sellprice6_TextChanged;

            sellmanualfee6.TextChanged += Sellmanualfee6_TextChanged;

            sellshares6.FocusChange += Sellshares6_FocusChange;

            sellprice6.FocusChange += Sellprice6_FocusChange;

            sellshares7.TextChanged += Sellshares7_TextChanged;

            sellprice7.TextChanged += Sellprice7_TextChanged;

            sellmanualfee7.TextChanged += Sellmanualfee7_TextChanged;

            sellshares7.FocusChange += Sellshares7_FocusChange;

            sellprice7.FocusChange += Sellprice7_FocusChange;

            // The image in the header opens the menu through the Btnmenu_Click handler.
            climage.Click += new EventHandler(Btnmenu_Click);

            // The latest strategy record is fetched on every tap, so edits made in settings show
            // without reopening this screen. setuphidden "0" through "7" picks StrategyK through
            // StrategyR, and any other text matches no case, so nothing is shown. Example: with
            // setuphidden at "2", the dialog shows StrategyM under the current set-up name.
            tvsetup.Click += (object e, EventArgs h) =>
            {
                strategylatest = Manager.GetLatestStrategy();
                switch (setuphidden.Text)
                {
                    case "0":
                        {
                            String skf = strategylatest.StrategyK;
                            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                            alert.SetTitle(tvsetup.Text);
                            // An empty saved string shows the placeholder message instead of a
                            // blank dialog. Blank lines before and after give the message padding.
                            if (skf != "")
                            {
                                alert.SetMessage("\n" + skf + "\n");
                            }
                            else
                            {
                                alert.SetMessage("\n**No saved details**\n");
                            }
                            // The leading spaces in the button label are part of the text and
                            // shift its position in the dialog.
                            alert.SetPositiveButton("            Dismiss", (object n, DialogClickEventArgs t) => { });
                            // Click handlers already run on the UI thread, so RunOnUiThread shows
                            // the dialog immediately instead of posting it.
                            RunOnUiThread(() =>
                            {
                                alert.SetCancelable(true);
                                alert.Show();
                            });
                        }
                        break;
                    // Cases "1" to "7" repeat the case "0" logic and differ only in which strategy
                    // string they read, so a change to the dialog must be made in all eight cases.
                    case "1":
                        {
                            String skf = strategylatest.StrategyL;
                            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                            alert.SetTitle(tvsetup.Text);
                            if (skf != "")
                            {
                                alert.SetMessage("\n" + skf + "\n");
                            }
                            else
                            {
                                alert.SetMessage("\n**No saved details**\n");
                            }
                            alert.SetPositiveButton("            Dismiss", (object n, DialogClickEventArgs t) => { });
                            RunOnUiThread(() =>
                            {
                                alert.SetCancelable(true);
                                alert.Show();
                            });
                        }
                        break;
                    case "2":
                        {
                            String skf = strategylatest.StrategyM;
                            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                            alert.SetTitle(tvsetup.Text);
                            if (skf != "")
                            {
                                alert.SetMessage("\n" + skf + "\n");
                            }
                            else
                            {
                                alert.SetMessage("\n**No saved details**\n");
                            }
                            alert.SetPositiveButton("            Dismiss", (object n, DialogClickEventArgs t) => { });
                            RunOnUiThread(() =>
                            {
                                alert.SetCancelable(true);
                                alert.Show();
                            });
                        }
                        break;
                    case "3":
                        {
                            String skf = strategylatest.StrategyN;
                            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                            alert.SetTitle(tvsetup.Text);
                            if (skf != "")
                            {
                                alert.SetMessage("\n" + skf + "\n");
                            }
                            else
                            {
                                alert.SetMessage("\n**No saved details**\n");
                            }
                            alert.SetPositiveButton("            Dismiss", (object n, DialogClickEventArgs t) => { });
                            RunOnUiThread(() =>
                            {
                                alert.SetCancelable(true);
                                alert.Show();
                            });
                        }
                        break;
                    case "4":
                        {
                            String skf = strategylatest.StrategyO;
                            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                            alert.SetTitle(tvsetup.Text);
                            if (skf != "")
                            {
                                alert.SetMessage("\n" + skf + "\n");
                            }
                            else
                            {
                                alert.SetMessage("\n**No saved details**\n");
                            }
                            alert.SetPositiveButton("            Dismiss", (object n, DialogClickEventArgs t) => { });
                            RunOnUiThread(() =>
                            {
                                alert.SetCancelable(true);
                                alert.Show();
                            });
                        }
                        break;
                    case "5":
                        {
                            String skf = strategylatest.StrategyP;
                            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                            alert.SetTitle(tvsetup.Text);
                            if (skf != "")
                            {
                                alert.SetMessage("\n" + skf + "\n");
                            }
                            else
                            {
                                alert.SetMessage("\n**No saved details**\n");
                            }
                            alert.SetPositiveButton("            Dismiss", (object n, DialogClickEventArgs t) => { });
                            RunOnUiThread(() =>
                            {
                                alert.SetCancelable(true);
                                alert.Show();
                            });
                        }
                        break;
                    case "6":
                        {
                            String skf = strategylatest.StrategyQ;
                            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                            alert.SetTitle(tvsetup.Text);
                            if (skf != "")
                            {
                                alert.SetMessage("\n" + skf + "\n");
                            }
                            else
                            {
                                alert.SetMessage("\n**No saved details**\n");
                            }
                            alert.SetPositiveButton("            Dismiss", (object n, DialogClickEventArgs t) => { });
                            RunOnUiThread(() =>
                            {
                                alert.SetCancelable(true);
                                alert.Show();
                            });
                        }
                        break;
                    case "7":
                        {
                            String skf = strategylatest.StrategyR;
                            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                            alert.SetTitle(tvsetup.Text);
                            if (skf != "")
                            {
                                alert.SetMessage("\n" + skf + "\n");
                            }
                            else
                            {
                                alert.SetMessage("\n**No saved details**\n");
                            }
                            alert.SetPositiveButton("            Dismiss", (object n, DialogClickEventArgs t) => { });
                            RunOnUiThread(() =>
                            {
                                alert.SetCancelable(true);
                                alert.Show();
                            });
                        }
                        break;
                }
            };

            // When normalpageba is true, the popup menu resource is chosen by state:
            // main_menuclearproversion when bayadba is true, otherwise main_menu when
            // walapangclosed is true, otherwise main_menuclear. When normalpageba is false, the
            // button clears at once with no menu and no confirmation.
            btnoption.Click += ((object sender, EventArgs e) =>
            {
                if (normalpageba == true)
                {
                    PopupMenu popup = new PopupMenu(this, btnoption);
                    if (bayadba == true)
                    {
                        popup.Inflate(Resource.Menu.main_menuclearproversion);
                    }
                    else if (walapangclosed == true)
                    {
                        popup.Inflate(Resource.Menu.main_menu);
                    }
                    else
                    {
                        popup.Inflate(Resource.Menu.main_menuclear);
                    }
                    popup.Show();
                    // The click subscription is added after Show. This still works, because a menu
                    // item can only be tapped after the popup is on screen.
                    popup.MenuItemClick += (s1, arg1) =>
                    {

                        // Items are dispatched by their displayed title, not by item id. Renaming
                        // a title in a menu resource silently stops its case from matching, so
                        // titles and case labels must change together.
                        var tmpitemname = arg1.Item.TitleFormatted.ToString();
                        switch (tmpitemname)
                        {
                            // New and Clear all share one confirmation: only the title differs.
                            // Continue runs Clearall; Cancel closes the dialog without changes.
                            case "New":
                            case "Clear all":
                                {
                                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                                    if (tmpitemname == "New")
                                    {
                                        alert.SetTitle("New Trade");
                                    }
                                    else
                                    {
                                        alert.SetTitle("Clear all");
                                    }
                                    alert.SetMessage("\nUnsaved changes on the current trade will be lost.\n");
                                    alert.SetPositiveButton("Continue", (senderAlert, EventArgs) =>
                                    {
                                        Clearall();
                                    });
                                    alert.SetNegativeButton("Cancel", (senderAlert, EventArgs) =>
                                    {

                                    });
                                    alert.SetCancelable(true);
                                    RunOnUiThread(() =>
                                    {
                                        alert.Show();
                                    });
                                }
                                break;
                            // The Save (PRO) item only explains the limit and can open
                            // InAppActivity with a fade transition. It does not save anything.
                            case "Save (PRO)":
                                {
                                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                                    alert.SetTitle("Miratix Pro");
                                    alert.SetMessage("\nYou can save only 3 closed trades on the free version of Miratix. " +
                                        "\n\nUpgrade to Pro version to save unlimited number of trades, modify your entries (add more buy/sell orders), remove annoying ads and for you to Gain Pa More! Profit Pa More! Withdraw Pa More!" +
                                        "\n\nYou can try the Pro version for free! \n");
                                    alert.SetPositiveButton("Try it now", (senderAlert, EventArgs) =>
                                    {
                                        Intent intent = new Intent(this, typeof(InAppActivity));
                                        this.StartActivity(intent);
                                        this.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
                                    });
                                    alert.SetNegativeButton("Cancel", (senderAlert, EventArgs) =>
                                    {

                                    });
                                    alert.SetCancelable(true);
                                    RunOnUiThread(() =>
                                    {
                                        alert.Show();
                                    });
                                }
                                break;

                            // Save has two paths. If the stock code and the first buy order's
                            // shares and price are filled, it either updates the known record
                            // (stockkid and tvbroker set) or first asks for a broker. Otherwise it
                            // still saves when pagecode and stockkid are set; failing both, it
                            // shows the required-fields error.
                            case "Save":
                                {
                                    if (tvstockcode.Text != "" && buyshares1.Text != "" && buyprice1.Text != "")
                                    {
                                        if (stockkid.Text != "" && tvbroker.Text != "")
                                        {
                                            var ssharesonhand = totalsharesonhand.Text;
                                            // totalsharesonhand is parsed here, so Save expects it
                                            // to hold numeric text whenever these fields are
                                            // filled.
                                            double dblssharesonhand = Convert.ToDouble(ssharesonhand);
                                            // A closed trade may be saved again only while it
                                            // holds no shares. Trace: closed with 0 on hand saves;
                                            // closed with 100 on hand shows the error and saves
                                            // nothing.
                                            if (closedba.Text == "closed" && dblssharesonhand > 0)
                                            {
                                                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                                                alert.SetTitle("Error!");
                                                alert.SetMessage("\nYou cannot re-open a Closed Trade. Create a New Trade to record new orders for this stock code.\n");
                                                alert.SetPositiveButton("Dismiss", (senderAlert, EventArgs) =>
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
                                                // stockk takes the existing ID and broker from the
                                                // hidden views before Saveall, so the save is tied
                                                // to the record already shown instead of creating
                                                // another one.
                                                stockk.ID = Convert.ToInt32(stockkid.Text);
                                                stockk.Broker = brokerhidden.Text;
                                                stockk.Brokername = tvbroker.Text;
                                                Saveall();
                                            }
                                        }
                                        else
                                        {
                                            // Brokers are read from settings keys broker1 to
                                            // broker5. broker1 is added unconditionally, but the
                                            // picker opens only if it is non-empty; brokers 2 to 5
                                            // are added only when non-empty.
                                            var broker1 = prefsettings.GetString("broker1", string.Empty);
                                            var broker2 = prefsettings.GetString("broker2", string.Empty);
                                            var broker3 = prefsettings.GetString("broker3", string.Empty);
                                            var broker4 = prefsettings.GetString("broker4", string.Empty);
                                            var broker5 = prefsettings.GetString("broker5", string.Empty);

                                            var brokerslist = new List<string>();
                                            brokerslist.Add(broker1);

                                            if (broker2 != "")
                                            {
                                                brokerslist.Add(broker2);
                                            }
                                            if (broker3 != "")
                                            {
                                                brokerslist.Add(broker3);
                                            }
                                            if (broker4 != "")
                                            {
                                                brokerslist.Add(broker4);
                                            }
                                            if (broker5 != "")
                                            {
                                                brokerslist.Add(broker5);
                                            }

                                            if (broker1 != "")
                                            {
                                                // The index stored as Broker is the tapped item's
                                                // position in brokerslist, which counts only the
                                                // non-empty entries.
                                                using (var dlog = new Android.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert))
                                                {
                                                    dlog.SetTitle("Select your Stock Broker for this trade");
                                                    dlog.SetItems(brokerslist.ToArray(), (s, ee) =>
                                                    {
                                                        int bokai = ee.Which;
                                                        var boke = bokai.ToString();
                                                        var bokename = brokerslist[bokai];
                                                        stockk.Broker = boke;
                                                        stockk.Brokername = bokename;
                                                        // The trade is saved first, and the record is then
                                                        // read back through Manager.GetLatest. stockkid
                                                        // receives that record's ID, so the next Save takes
                                                        // the update branch instead of asking for a broker
                                                        // again.
                                                        Saveall();

                                                        stocklatest = Manager.GetLatest();
                                                        stockkid.Text = stocklatest.ID.ToString();
                                                        tvbroker.Text = stockk.Brokername;
                                                        var stotck = tvstockcode.Text;
                                                        brokerhidden.Text = stockk.Broker;
                                                        datecreateupdate.Visibility = ViewStates.Visible;
                                                        // "ddd, MMMM d, yyyy" gives an abbreviated weekday,
                                                        // the full month name, the day without padding and a
                                                        // four-digit year. The same format is used for the
                                                        // first buy date below.
                                                        datemodified.Text = "Updated: " + stocklatest.ModifiedDate.ToString("ddd, MMMM d, yyyy");
                                                        tvbuydate1.Text = stocklatest.Buydate1.ToString("ddd, MMMM d, yyyy");
                                                        tvbuydate1.Visibility = ViewStates.Visible;
                                                        // The toast confirms the saved trade as broker name
                                                        // and stock code.
                                                        Toast.MakeText(this, bokename + " - " + stotck, ToastLength.Long).Show();

                                                    });
                                                    dlog.Show();
                                                }
                                            }
                                            else
                                            {
                                                // With no broker configured, the user is offered
                                                // SettingsActivity with Source set to broker, which
                                                // tells that activity which section was asked for.
                                                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                                                alert.SetTitle("Error!");
                                                alert.SetMessage("\nInput at least 1 Stock Broker.\n");
                                                alert.SetPositiveButton("Go to Settings", (senderAlert, EventArgs) =>
                                                {
                                                    Intent intent = new Intent(this, typeof(SettingsActivity));
                                                    intent.PutExtra("Source", "broker");
                                                    this.StartActivity(intent);
                                                    this.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
                                                });
                                                alert.SetNegativeButton("Cancel", (senderAlert, EventArgs) =>
                                                {

                                                });
                                                alert.SetCancelable(true);
                                                RunOnUiThread(() =>
                                                {
                                                    alert.Show();
                                                });
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // The fallback path covers pages whose first buy order
                                        // fields are empty but which belong to an already saved
                                        // trade (pagecode and stockkid set). It applies the same
                                        // closed-trade rule and the same update as the first path.
                                        if (pagecode.Text != "" && stockkid.Text != "")
                                        {
                                            var ssharesonhand = totalsharesonhand.Text;
                                            double dblssharesonhand = Convert.ToDouble(ssharesonhand);
                                            if (closedba.Text == "closed" && dblssharesonhand > 0)
                                            {
                                                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                                                alert.SetTitle("Error!");
                                                alert.SetMessage("\nYou cannot re-open a Closed Trade. Create a New Trade to record new orders for this stock code.\n");
                                                alert.SetPositiveButton("Dismiss", (senderAlert, EventArgs) =>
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
                                                stockk.ID = Convert.ToInt32(stockkid.Text);
                                                stockk.Broker = brokerhidden.Text;
                                                stockk.Brokername = tvbroker.Text;
                                                Saveall();
                                            }
                                        }
                                        else
                                        {
                                            // With neither the required fields nor a saved page,
                                            // nothing is saved and the dialog lists the stock code
                                            // and the first buy order as required.
                                            Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                                            alert.SetTitle("Error!");
                                            alert.SetMessage("\nThe following fields are required:" +
                                                "\n\n• Stock Code" +
                                                "\n\n• 1st Buy Order (Number of Shares and Price)\n");
                                            alert.SetPositiveButton("Dismiss", (senderAlert, EventArgs) =>
                                            {
                                            });
                                            alert.SetCancelable(true);
                                            RunOnUiThread(() =>
                                            {
                                                alert.Show();
                                            });
                                        }
                                    }
                                }
                                break;
                        }
                    };
                }
                else
                {
                    // When normalpageba is false, the option button clears at once, with no menu
                    // and no confirmation.
                    Clearall();
                }

                // Clearing focus fires the focus-lost handler of whichever field was being edited,
                // so its value gets the same formatting and sign rules as when the user leaves it.
                var vw = CurrentFocus;
                if (vw != null)
                    vw.ClearFocus();
            });

            btnfees.Click += Btnfees_Click;

            // Set-ups come from settings keys setup1 to setup8. setup1 is always added, but the
            // picker opens only if it is non-empty, and keys 2 to 8 are added only when non-empty.
            // The tapped position is stored in setuphidden as "0" to "7", which the tvsetup
            // handler maps to StrategyK through StrategyR.
            btnsetup.Click += ((object e, EventArgs h) =>
            {
                var tmpstr1 = prefsettings.GetString("setup1", string.Empty);
                var tmpstr2 = prefsettings.GetString("setup2", string.Empty);
                var tmpstr3 = prefsettings.GetString("setup3", string.Empty);
                var tmpstr4 = prefsettings.GetString("setup4", string.Empty);
                var tmpstr5 = prefsettings.GetString("setup5", string.Empty);
                var tmpstr6 = prefsettings.GetString("setup6", string.Empty);
                var tmpstr7 = prefsettings.GetString("setup7", string.Empty);
                var tmpstr8 = prefsettings.GetString("setup8", string.Empty);

                var setuplist = new List<string>();
                setuplist.Add(tmpstr1);

                if (tmpstr2 != "")
                {
                    setuplist.Add(tmpstr2);
                }
                if (tmpstr3 != "")
                {
                    setuplist.Add(tmpstr3);
                }
                if (tmpstr4 != "")
                {
                    setuplist.Add(tmpstr4);
                }
                if (tmpstr5 != "")
                {
                    setuplist.Add(tmpstr5);
                }
                if (tmpstr6 != "")
                {
                    setuplist.Add(tmpstr6);
                }
                if (tmpstr7 != "")
                {
                    setuplist.Add(tmpstr7);
                }
                if (tmpstr8 != "")
                {
                    setuplist.Add(tmpstr8);
                }

                if (tmpstr1 != "")
                {
                    using (var alert = new Android.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert))
                    {
                        alert.SetTitle("\nSelect your Trade Set-up");
                        alert.SetItems(setuplist.ToArray(), (s, ee) =>
                        {
                            int ayts = ee.Which;
                            var ays = ayts.ToString();
                            var ayst = setuplist[ayts];
                            // The visible label gets the set-up name and the hidden view gets its
                            // list position. Both must change together, or tvsetup would show one
                            // set-up's name with another set-up's details.
                            tvsetup.Text = ayst;
                            setuphidden.Text = ays;
                            Toast.MakeText(this, ayst, ToastLength.Short).Show();
                        });
                        alert.Show();
                    }
                }
                else
                {
                    // Without any set-up, the user can open SettingsActivity. Unlike the broker
                    // error, no Source extra is passed.
                    Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                    alert.SetTitle("Error!");
                    alert.SetMessage("\nInput at least 1 Trade Set-up.\n");
                    alert.SetPositiveButton("Go to Settings", (senderAlert, EventArgs) =>
                    {
                        Intent intent = new Intent(this, typeof(SettingsActivity));
                        this.StartActivity(intent);
                        this.OverridePendingTransition(Resource.Animation.abc_fade_in, Resource.Animation.abc_fade_out);
                    });
                    alert.SetNegativeButton("Cancel", (senderAlert, EventArgs) =>
                    {

                    });
                    alert.SetCancelable(true);
                    RunOnUiThread(() =>
                    {
                        alert.Show();
                    });
                }
            });

            // btndown switches between cardbar and linearstock, tracks the state in up and swaps
            // the button image. Opening linearstock also sets pers to false, so the scroll handler
            // will not bring cardbar back at the top until the user scrolls again.
            btndown.Click += ((object e, EventArgs h) =>
            {
                if (up == true)
                {
                    pers = false;
                    cardbar.Visibility = ViewStates.Gone;
                    linearstock.Visibility = ViewStates.Visible;
                    up = false;
                    btndown.SetBackgroundResource(Resource.Drawable.drawable_add);
                }
                else
                {
                    cardbar.Visibility = ViewStates.Visible;
                    linearstock.Visibility = ViewStates.Gone;
                    up = true;
                    btndown.SetBackgroundResource(Resource.Drawable.drawable_addopen);
                }
            });

            // The orders dialog shows whatever text horders currently holds; nothing in this
            // handler builds it.
            btnorders0.Click += ((object e, EventArgs h) =>
            {
                AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                alert.SetMessage(horders);
                alert.SetPositiveButton("Dismiss", (object j, DialogClickEventArgs k) =>
                {
                });
                RunOnUiThread(() =>
                {
                    alert.SetCancelable(true);
                    alert.Show();
                });
            });

            // The notes dialog loads the notes key from the laman preferences into its edit box
            // and shows the soft keyboard right after the dialog appears. The dialog is not
            // cancelable, so it closes only through Save or Cancel.
            btnnotes.Click += ((object e, EventArgs h) =>
            {
                var nowtsview = LayoutInflater.From(this).Inflate(Resource.Layout.dialog_notes, null);
                AndroidX.AppCompat.App.AlertDialog.Builder alertbuilder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.Theme_Dialog_Alert);
                alertbuilder.SetView(nowtsview);

                var nowts = nowtsview.FindViewById<EditText>(Resource.Id.edittextdg);
                var notes = preflaman.GetString("notes", string.Empty);
                nowts.Text = notes;

                alertbuilder
                .SetCancelable(false)
                .SetPositiveButton("   Save", (object j, DialogClickEventArgs k) =>
                {
                    // Save trims the text before storing it, so leading and trailing blank lines
                    // are dropped. Apply persists in the background, and the toast confirms.
                    ISharedPreferencesEditor editor = preflaman.Edit();
                    editor.PutString("notes", nowts.Text.Trim());
                    editor.Apply();
                    Toast.MakeText(this, "Saved", ToastLength.Short).Show();
                    Hidekeyboard(nowts);
                })
                .SetNegativeButton("               Cancel", (object j, DialogClickEventArgs k) =>
                {
                    alertbuilder.Dispose();
                    Hidekeyboard(nowts);
                });
                AndroidX.AppCompat.App.AlertDialog alertt = alertbuilder.Create();
                alertt.Show();
                Showkeyboard(nowts);
            });

            btnalloc1.Click += ((object e, EventArgs h) =>
            {
                // Both allocation buttons hand the activity, the shared volumed value and their
                // own riskd field to RiskManager.Compute. The last argument, 1 or 2, tells which
                // of the two it is.
                RiskManager.Compute(this, riskd1, volumed, 1);
            });

            btnalloc2.Click += ((object e, EventArgs h) =>
            {
                RiskManager.Compute(this, riskd2, volumed, 2);
            });

            // Revealing slot 2 also shows the summary block. Invisible, unlike Gone, keeps the
            // hidden plus button's space in the layout, so the card does not shift.
            btnbuyplus1.Click += ((object e, EventArgs h) =>
            {
                buy2.Visibility = ViewStates.Visible;
                btnbuyplus1.Visibility = ViewStates.Invisible;
                linearsummary.Visibility = ViewStates.Visible;
            });

            // From slot 2 on, revealing the next card also hides the current slot's minus button.
            // Only the newest slot can then be removed, which keeps the open slots contiguous.
            btnbuyplus2.Click += ((object e, EventArgs h) =>
            {
                buy3.Visibility = ViewStates.Visible;
                btnbuyplus2.Visibility = ViewStates.Invisible;
                btnbuyminus2.Visibility = ViewStates.Invisible;
            });

            btnbuyplus3.Click += ((object e, EventArgs h) =>
            {
                buy4.Visibility = ViewStates.Visible;
                btnbuyplus3.Visibility = ViewStates.Invisible;
                btnbuyminus3.Visibility = ViewStates.Invisible;
            });

            btnbuyplus4.Click += ((object e, EventArgs h) =>
            {
                buy5.Visibility = ViewStates.Visible;
                btnbuyplus4.Visibility = ViewStates.Invisible;
                btnbuyminus4.Visibility = ViewStates.Invisible;
            });

            btnbuyplus5.Click += ((object e, EventArgs h) =>
            {
                buy6.Visibility = ViewStates.Visible;
                btnbuyplus5.Visibility = ViewStates.Invisible;
                btnbuyminus5.Visibility = ViewStates.Invisible;
            });

            btnbuyplus6.Click += ((object e, EventArgs h) =>
            {
                buy7.Visibility = ViewStates.Visible;
                btnbuyplus6.Visibility = ViewStates.Invisible;
                btnbuyminus6.Visibility = ViewStates.Invisible;
            });

            btnbuyplus7.Click += ((object e, EventArgs h) =>
            {
                buy8.Visibility = ViewStates.Visible;
                btnbuyplus7.Visibility = ViewStates.Invisible;
                btnbuyminus7.Visibility = ViewStates.Invisible;
            });

            btnbuyplus8.Click += ((object e, EventArgs h) =>
            {
                buy9.Visibility = ViewStates.Visible;
                btnbuyplus8.Visibility = ViewStates.Invisible;
                btnbuyminus8.Visibility = ViewStates.Invisible;
            });

            btnbuyplus9.Click += ((object e, EventArgs h) =>
            {
                buy10.Visibility = ViewStates.Visible;
                btnbuyplus9.Visibility = ViewStates.Invisible;
                btnbuyminus9.Visibility = ViewStates.Invisible;
            });

            // Removing slot 2 hides it and clears its shares, price and date; clearing fires those
            // edits' TextChanged handlers, so the totals drop the removed slot. The summary
            // collapses only if sell slot 2 is also hidden and this is page 1.
            btnbuyminus2.Click += ((object e, EventArgs h) =>
            {
                buy2.Visibility = ViewStates.Gone;
                buyshares2.Text = "";
                buyprice2.Text = "";
                tvbuydate2.Text = "";
                btnbuyplus1.Visibility = ViewStates.Visible;
                if (sell2.Visibility == ViewStates.Gone && page.Text == "1")
                {
                    linearsummary.Visibility = ViewStates.Gone;
                }
            });

            // Removing slots 3 to 10 follows one pattern: hide the card, clear its inputs, and
            // restore the previous slot's plus and minus buttons so that slot becomes the
            // removable one again.
            btnbuyminus3.Click += ((object e, EventArgs h) =>
            {
                buy3.Visibility = ViewStates.Gone;
                buyshares3.Text = "";
                buyprice3.Text = "";
                tvbuydate3.Text = "";
                btnbuyplus2.Visibility = ViewStates.Visible;
                btnbuyminus2.Visibility = ViewStates.Visible;
            });

            btnbuyminus4.Click += ((object e, EventArgs h) =>
            {
                buy4.Visibility = ViewStates.Gone;
                buyshares4.Text = "";
                buyprice4.Text = "";
                tvbuydate4.Text = "";
                btnbuyplus3.Visibility = ViewStates.Visible;
                btnbuyminus3.Visibility = ViewStates.Visible;
            });

            btnbuyminus5.Click += ((object e, EventArgs h) =>
            {
                buy5.Visibility = ViewStates.Gone;
                buyshares5.Text = "";
                buyprice5.Text = "";
                tvbuydate5.Text = "";
                btnbuyplus4.Visibility = ViewStates.Visible;
                btnbuyminus4.Visibility = ViewStates.Visible;
            });

            btnbuyminus6.Click += ((object e, EventArgs h) =>
            {
                buy6.Visibility = ViewStates.Gone;
                buyshares6.Text = "";
                buyprice6.Text = "";
                tvbuydate6.Text = "";
                btnbuyplus5.Visibility = ViewStates.Visible;
                btnbuyminus5.Visibility = ViewStates.Visible;
            });

            btnbuyminus7.Click += ((object e, EventArgs h) =>
            {
                buy7.Visibility = ViewStates.Gone;
                buyshares7.Text = "";
                buyprice7.Text = "";
                tvbuydate7.Text = "";
                btnbuyplus6.Visibility = ViewStates.Visible;
                btnbuyminus6.Visibility = ViewStates.Visible;
            });

            btnbuyminus8.Click += ((object e, EventArgs h) =>
            {
                buy8.Visibility = ViewStates.Gone;
                buyshares8.Text = "";
                buyprice8.Text = "";
                tvbuydate8.Text = "";
                btnbuyplus7.Visibility = ViewStates.Visible;
                btnbuyminus7.Visibility = ViewStates.Visible;
            });

            btnbuyminus9.Click += ((object e, EventArgs h) =>
            {
                buy9.Visibility = ViewStates.Gone;
                buyshares9.Text = "";
                buyprice9.Text = "";
                tvbuydate9.Text = "";
                btnbuyplus8.Visibility = ViewStates.Visible;
                btnbuyminus8.Visibility = ViewStates.Visible;
            });

            btnbuyminus10.Click += ((object e, EventArgs h) =>
            {
                buy10.Visibility = ViewStates.Gone;
                buyshares10.Text = "";
                buyprice10.Text = "";
                tvbuydate10.Text = "";
                btnbuyplus9.Visibility = ViewStates.Visible;
                btnbuyminus9.Visibility = ViewStates.Visible;
            });

            // The sell plus and minus handlers mirror the buy ladder over slots 1–7. Opening sell
            // slot 2 also reveals the summary block.
            btnsellplus1.Click += ((object e, EventArgs h) =>
            {
                sell2.Visibility = ViewStates.Visible;
                btnsellplus1.Visibility = ViewStates.Invisible;
                linearsummary.Visibility = ViewStates.Visible;
            });

            btnsellplus2.Click += ((object e, EventArgs h) =>
            {
                sell3.Visibility = ViewStates.Visible;
                btnsellplus2.Visibility = ViewStates.Invisible;
                btnsellminus2.Visibility = ViewStates.Invisible;
            });

            btnsellplus3.Click += ((object e, EventArgs h) =>
            {
                sell4.Visibility = ViewStates.Visible;
                btnsellplus3.Visibility = ViewStates.Invisible;
                btnsellminus3.Visibility = ViewStates.Invisible;
            });

            btnsellplus4.Click += ((object e, EventArgs h) =>
            {
                sell5.Visibility = ViewStates.Visible;
                btnsellplus4.Visibility = ViewStates.Invisible;
                btnsellminus4.Visibility = ViewStates.Invisible;
            });

            btnsellplus5.Click += ((object e, EventArgs h) =>
            {
                sell6.Visibility = ViewStates.Visible;
                btnsellplus5.Visibility = ViewStates.Invisible;
                btnsellminus5.Visibility = ViewStates.Invisible;
            });

            btnsellplus6.Click += ((object e, EventArgs h) =>
            {
                sell7.Visibility = ViewStates.Visible;
                btnsellplus6.Visibility = ViewStates.Invisible;
                btnsellminus6.Visibility = ViewStates.Invisible;
            });

            // Removing sell slot 2 collapses the summary only when buy slot 2 is hidden as well
            // and the page is 1. The two minus-2 handlers check each other's card for this.
            btnsellminus2.Click += ((object e, EventArgs h) =>
            {
                sell2.Visibility = ViewStates.Gone;
                sellshares2.Text = "";
                sellprice2.Text = "";
                tvselldate2.Text = "";
                btnsellplus1.Visibility = ViewStates.Visible;
                if (buy2.Visibility == ViewStates.Gone && page.Text == "1")
                {
                    linearsummary.Visibility = ViewStates.Gone;
                }
            });

            btnsellminus3.Click += ((object e, EventArgs h) =>
            {
                sell3.Visibility = ViewStates.Gone;
                sellshares3.Text = "";
                sellprice3.Text = "";
                tvselldate3.Text = "";
                btnsellplus2.Visibility = ViewStates.Visible;
                btnsellminus2.Visibility = ViewStates.Visible;
            });

            btnsellminus4.Click += ((object e, EventArgs h) =>
            {
                sell4.Visibility = ViewStates.Gone;
                sellshares4.Text = "";
                sellprice4.Text = "";
                tvselldate4.Text = "";
                btnsellplus3.Visibility = ViewStates.Visible;
                btnsellminus3.Visibility = ViewStates.Visible;
            });

            btnsellminus5.Click += ((object e, EventArgs h) =>
            {
                sell5.Visibility = ViewStates.Gone;
                sellshares5.Text = "";
                sellprice5.Text = "";
                tvselldate5.Text = "";
                btnsellplus4.Visibility = ViewStates.Visible;
                btnsellminus4.Visibility = ViewStates.Visible;
            });

            btnsellminus6.Click += ((object e, EventArgs h) =>
            {
                sell6.Visibility = ViewStates.Gone;
                sellshares6.Text = "";
                sellprice6.Text = "";
                tvselldate6.Text = "";
                btnsellplus5.Visibility = ViewStates.Visible;
                btnsellminus5.Visibility = ViewStates.Visible;
            });

            btnsellminus7.Click += ((object e, EventArgs h) =>
            {
                sell7.Visibility = ViewStates.Gone;
                sellshares7.Text = "";
                sellprice7.Text = "";
                tvselldate7.Text = "";
                btnsellplus6.Visibility = ViewStates.Visible;
                btnsellminus6.Visibility = ViewStates.Visible;
            });

            // Slot 0 uses a separate fee-toggle routine, Btnfee0show_Click. The buy slots use
            // Btnfeesshow_Click, and the sell slots use BtnfeesshowS_Click further down.
            btndown0.Click += ((object e, EventArgs h) =>
            {
                Btnfee0show_Click(buyfeeslayout0, btndown0);
            });

            btnbuyfeesshow1.Click += ((object e, EventArgs h) =>
            {
                Btnfeesshow_Click(buyfeeslayout1, btnbuyfeesshow1);
            });

            btnbuyfeesshow2.Click += ((object e, EventArgs h) =>
            {
                Btnfeesshow_Click(buyfeeslayout2, btnbuyfeesshow2);
            });

            btnbuyfeesshow3.Click += ((object e, EventArgs h) =>
            {
                Btnfeesshow_Click(buyfeeslayout3, btnbuyfeesshow3);
            });

            btnbuyfeesshow4.Click += ((object e, EventArgs h) =>
            {
                Btnfeesshow_Click(buyfeeslayout4, btnbuyfeesshow4);
            });

            btnbuyfeesshow5.Click += ((object e, EventArgs h) =>
            {
                Btnfeesshow_Click(buyfeeslayout5, btnbuyfeesshow5);
            });

            btnbuyfeesshow6.Click += ((object e, EventArgs h) =>
            {
                Btnfeesshow_Click(buyfeeslayout6, btnbuyfeesshow6);
            });

            btnbuyfeesshow7.Click += ((object e, EventArgs h) =>
            {
                Btnfeesshow_Click(buyfeeslayout7, btnbuyfeesshow7);
            });

            btnbuyfeesshow8.Click += ((object e, EventArgs h) =>
            {
                Btnfeesshow_Click(buyfeeslayout8, btnbuyfeesshow8);
            });

            btnbuyfeesshow9.Click += ((object e, EventArgs h) =>
            {
                Btnfeesshow_Click(buyfeeslayout9, btnbuyfeesshow9);
            });

            btnbuyfeesshow10.Click += ((object e, EventArgs h) =>
            {
                Btnfeesshow_Click(buyfeeslayout10, btnbuyfeesshow10);
            });

            // Each buy notes button passes its slot's preference key, buynotes1 to buynotes10, to
            // Btnbuynotes_Click.
            btnbuynotes1.Click += ((object e, EventArgs h) =>
            {
                Btnbuynotes_Click("buynotes1");
            });

            btnbuynotes2.Click += ((object e, EventArgs h) =>
            {
                Btnbuynotes_Click("buynotes2");
            });

            btnbuynotes3.Click += ((object e, EventArgs h) =>
            {
                Btnbuynotes_Click("buynotes3");
            });

            btnbuynotes4.Click += ((object e, EventArgs h) =>
            {
                Btnbuynotes_Click("buynotes4");
            });

            btnbuynotes5.Click += ((object e, EventArgs h) =>
            {
                Btnbuynotes_Click("buynotes5");
            });

            btnbuynotes6.Click += ((object e, EventArgs h) =>
            {
                Btnbuynotes_Click("buynotes6");
            });

            btnbuynotes7.Click += ((object e, EventArgs h) =>
            {
                Btnbuynotes_Click("buynotes7");
            });

            btnbuynotes8.Click += ((object e, EventArgs h) =>
            {
                Btnbuynotes_Click("buynotes8");
            });

            btnbuynotes9.Click += ((object e, EventArgs h) =>
            {
                Btnbuynotes_Click("buynotes9");
            });

            btnbuynotes10.Click += ((object e, EventArgs h) =>
            {
                Btnbuynotes_Click("buynotes10");
            });

            // Buy and sell emo buttons share Btnemo_Click; the key prefix (buyemo or sellemo)
            // keeps their stored choices apart.
            btnbuyemo1.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("buyemo1");
            });

            btnbuyemo2.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("buyemo2");
            });

            btnbuyemo3.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("buyemo3");
            });

            btnbuyemo4.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("buyemo4");
            });

            btnbuyemo5.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("buyemo5");
            });

            btnbuyemo6.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("buyemo6");
            });

            btnbuyemo7.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("buyemo7");
            });

            btnbuyemo8.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("buyemo8");
            });

            btnbuyemo9.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("buyemo9");
            });

            btnbuyemo10.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("buyemo10");
            });

            // Each date button hands its slot's date TextView to Btnbuydate_Click, which receives
            // the view to fill.
            btnbuydate1.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvbuydate1);
            });

            btnbuydate2.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvbuydate2);
            });

            btnbuydate3.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvbuydate3);
            });

            btnbuydate4.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvbuydate4);
            });

            btnbuydate5.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvbuydate5);
            });

            btnbuydate6.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvbuydate6);
            });

            btnbuydate7.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvbuydate7);
            });

            btnbuydate8.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvbuydate8);
            });

            btnbuydate9.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvbuydate9);
            });

            btnbuydate10.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvbuydate10);
            });

            // The refresh button of each sell slot passes that slot's price, shares, buy-average
            // view and manual fee edit to Btnrefreshsell_Click.
            btnrefreshsell1.Click += ((object e, EventArgs h) =>
            {
                Btnrefreshsell_Click(sellprice1, sellshares1, sellbuyave1, sellmanualfee1);
            });

            btnrefreshsell2.Click += ((object e, EventArgs h) =>
            {
                Btnrefreshsell_Click(sellprice2, sellshares2, sellbuyave2, sellmanualfee2);
            });

            btnrefreshsell3.Click += ((object e, EventArgs h) =>
            {
                Btnrefreshsell_Click(sellprice3, sellshares3, sellbuyave3, sellmanualfee3);
            });

            btnrefreshsell4.Click += ((object e, EventArgs h) =>
            {
                Btnrefreshsell_Click(sellprice4, sellshares4, sellbuyave4, sellmanualfee4);
            });

            btnrefreshsell5.Click += ((object e, EventArgs h) =>
            {
                Btnrefreshsell_Click(sellprice5, sellshares5, sellbuyave5, sellmanualfee5);
            });

            btnrefreshsell6.Click += ((object e, EventArgs h) =>
            {
                Btnrefreshsell_Click(sellprice6, sellshares6, sellbuyave6, sellmanualfee6);
            });

            btnrefreshsell7.Click += ((object e, EventArgs h) =>
            {
                Btnrefreshsell_Click(sellprice7, sellshares7, sellbuyave7, sellmanualfee7);
            });

            btnsellfeesshow1.Click += ((object e, EventArgs h) =>
            {
                BtnfeesshowS_Click(sellfeeslayout1, btnsellfeesshow1);
            });

            btnsellfeesshow2.Click += ((object e, EventArgs h) =>
            {
                BtnfeesshowS_Click(sellfeeslayout2, btnsellfeesshow2);
            });

            btnsellfeesshow3.Click += ((object e, EventArgs h) =>
            {
                BtnfeesshowS_Click(sellfeeslayout3, btnsellfeesshow3);
            });

            btnsellfeesshow4.Click += ((object e, EventArgs h) =>
            {
                BtnfeesshowS_Click(sellfeeslayout4, btnsellfeesshow4);
            });

            btnsellfeesshow5.Click += ((object e, EventArgs h) =>
            {
                BtnfeesshowS_Click(sellfeeslayout5, btnsellfeesshow5);
            });

            btnsellfeesshow6.Click += ((object e, EventArgs h) =>
            {
                BtnfeesshowS_Click(sellfeeslayout6, btnsellfeesshow6);
            });

            btnsellfeesshow7.Click += ((object e, EventArgs h) =>
            {
                BtnfeesshowS_Click(sellfeeslayout7, btnsellfeesshow7);
            });

            // Sell notes use the sellnotes1 to sellnotes7 keys through their own routine,
            // Btnsellnotes_Click.
            btnsellnotes1.Click += ((object e, EventArgs h) =>
            {
                Btnsellnotes_Click("sellnotes1");
            });

            btnsellnotes2.Click += ((object e, EventArgs h) =>
            {
                Btnsellnotes_Click("sellnotes2");
            });

            btnsellnotes3.Click += ((object e, EventArgs h) =>
            {
                Btnsellnotes_Click("sellnotes3");
            });

            btnsellnotes4.Click += ((object e, EventArgs h) =>
            {
                Btnsellnotes_Click("sellnotes4");
            });

            btnsellnotes5.Click += ((object e, EventArgs h) =>
            {
                Btnsellnotes_Click("sellnotes5");
            });

            btnsellnotes6.Click += ((object e, EventArgs h) =>
            {
                Btnsellnotes_Click("sellnotes6");
            });

            btnsellnotes7.Click += ((object e, EventArgs h) =>
            {
                Btnsellnotes_Click("sellnotes7");
            });

            btnsellemo1.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("sellemo1");
            });

            btnsellemo2.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("sellemo2");
            });

            btnsellemo3.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("sellemo3");
            });

            btnsellemo4.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("sellemo4");
            });

            btnsellemo5.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("sellemo5");
            });

            btnsellemo6.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("sellemo6");
            });

            btnsellemo7.Click += ((object e, EventArgs h) =>
            {
                Btnemo_Click("sellemo7");
            });

            // Sell dates reuse Btnbuydate_Click. It works on whatever date view it is given, so
            // the same picker serves both sides.
            btnselldate1.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvselldate1);
            });

            btnselldate2.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvselldate2);
            });

            btnselldate3.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvselldate3);
            });

            btnselldate4.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvselldate4);
            });

            btnselldate5.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvselldate5);
            });

            btnselldate6.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvselldate6);
            });

            btnselldate7.Click += ((object e, EventArgs h) =>
            {
                Btnbuydate_Click(tvselldate7);
            });

            // Each paste button targets only its own slot's sellshares edit. These buttons are
            // visible only while the on-hand total allows it.
            btnsellpaste1.Click += ((object e, EventArgs h) =>
            {
                Btnsellpaste_Click(sellshares1);
            });

            btnsellpaste2.Click += ((object e, EventArgs h) =>
            {
                Btnsellpaste_Click(sellshares2);
            });

            btnsellpaste3.Click += ((object e, EventArgs h) =>
            {
                Btnsellpaste_Click(sellshares3);
            });

            btnsellpaste4.Click += ((object e, EventArgs h) =>
            {
                Btnsellpaste_Click(sellshares4);
            });

            btnsellpaste5.Click += ((object e, EventArgs h) =>
            {
                Btnsellpaste_Click(sellshares5);
            });

            btnsellpaste6.Click += ((object e, EventArgs h) =>
            {
                Btnsellpaste_Click(sellshares6);
            });

            btnsellpaste7.Click += ((object e, EventArgs h) =>
            {
                Btnsellpaste_Click(sellshares7);
            });

            // A new page is opened from the sell side only when bayadba is true and all seven sell
            // net amounts hold text. Otherwise a toast explains which condition is missing.
            btnsellplus7.Click += ((object e, EventArgs h) =>
            {
                if (bayadba == true)
                {
                    if (sellnetamount1.Text != "" && sellnetamount2.Text != "" && sellnetamount3.Text != "" && sellnetamount4.Text != "" && sellnetamount5.Text != "" && sellnetamount6.Text != "" && sellnetamount7.Text != "")
                    {
                        Newpage_Click();
                    }
                    else
                    {
                        Toast.MakeText(this, "Use all available SELL SLOTS first.", ToastLength.Long).Show();
                    }
                }
                else
                {
                    Toast.MakeText(this, "This feature is available for Miratix Pro users only.", ToastLength.Long).Show();
                }
            });

            // The buy-side new page requires all ten buy net amounts to be filled, with the same
            // bayadba gate as the sell side.
            btnbuyplus10.Click += ((object e, EventArgs h) =>
            {
                if (bayadba == true)
                {
                    if (buynetamount1.Text != "" && buynetamount2.Text != "" && buynetamount3.Text != "" && buynetamount4.Text != "" && buynetamount5.Text != "" && buynetamount6.Text != "" && buynetamount7.Text != "" && buynetamount8.Text != "" && buynetamount9.Text != "" && buynetamount10.Text != "")
                    {
                        Newpage_Click();
                    }
                    else
                    {
                        Toast.MakeText(this, "Use all available BUY SLOTS first.", ToastLength.Long).Show();
                    }
                }
                else
                {
                    Toast.MakeText(this, "This feature is available for Miratix Pro users only.", ToastLength.Long).Show();
                }
            });

            // The version label is made clickable, but no click handler is attached to it here.
            var tvversion = FindViewById<TextView>(Resource.Id.tvversion);
            tvversion.Clickable = true;

            //scroll sensing
            scrollview.ViewTreeObserver.ScrollChanged += (object sender, EventArgs args) =>
            {
                // The cardbar hides itself by scroll position. Any scroll of at least 1 pixel sets
                // pers, and scrolling past the cardbar's height hides it. Returning to the very
                // top brings it back only if pers is set. Trace, with a 120 px bar: at ScrollY 50
                // the bar stays, at 130 it hides, and back at 0 it reappears.
                var totalScrollView = scrollview.ScrollY;
                if (totalScrollView >= 1)
                {
                    pers = true;
                }
                if (totalScrollView >= cardbar.Height)
                {
                    cardbar.Visibility = ViewStates.Gone;
                }
                else
                {
                    if (totalScrollView == 0 && pers == true)
                    {
                        cardbar.Visibility = ViewStates.Visible;
                    }
                }
            };

            // The activity itself receives stocky1's touch events through its
            // View.IOnTouchListener implementation. This runs last, after all the fields it may
            // read are bound.
            stocky1.SetOnTouchListener(this);
        }

        #endregion MainActivity
    }
}
