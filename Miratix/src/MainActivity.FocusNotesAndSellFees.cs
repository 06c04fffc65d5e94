/*
 * Reformats the numeric entry boxes of MainActivity as focus moves, edits stored notes in a
 * dialog, and recalculates sell rows when a manual fee is typed. Price and share boxes show
 * thousands separators while unfocused and plain digits while focused, so the text being edited
 * carries no grouping commas. The two notes methods open a modal dialog that loads and saves a
 * string in the shared preferences object preflaman under a key supplied by the caller. Each
 * manual-fee handler recomputes its sell row through SellManualFeetextchanged when the fee text is
 * usable, and in both branches then refreshes the totals in a fixed order. All members are partial
 * parts of MainActivity and work directly on its view fields.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using Android.Content.Res;
using Android.Widget;
using System;
using Plugin.InAppBilling;
using Android.Graphics;
using AndroidX.RecyclerView.Widget;
using Android.Util;
using Mono.Data.Sqlite;
using AndroidX.DrawerLayout.Widget;
using Google.Android.Material.Navigation;
using AndroidX.Core.View;
using Android.Views;
using Android.Text;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Android.Gms.Ads;
using AndroidX.CardView.Widget;
using Plugin.CurrentActivity;
using Android.Gms.Ads.Rewarded;

namespace Miratix
{
    #region Regions

    public partial class MainActivity : AppCompatActivity, View.IOnTouchListener
    {
        #region HIDDEN ANYLOGS NEEDS

        /// <summary>
        /// Focus handler for buyprice1. Losing focus rewrites the text for display; gaining focus
        /// parses it and writes it back without grouping, so editing starts from plain digits.
        /// Example under a culture whose group separator is a comma: "1500" leaves as "1,500", and
        /// on return "1,500" parses to 1500 and shows "1500".
        /// </summary>
        private void Buyprice1_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = buyprice1.Text;

            // Focus lost: the text changes only if one of the two rules below applies.
            if (!hasfocus)
            {
                // A bare leading dot gets a zero in front, so ".75" becomes "0.75". iText keeps
                // the old value, so the check below still parses ".75", which gives 0.75.
                if (iText.StartsWith("."))
                {
                    buyprice1.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    // Grouping starts at 1000. For example 1234.56789 becomes "1,234.5679",
                    // because "####" keeps at most four decimals and rounds the rest, while 999.5
                    // is left as typed.
                    if (num > 999)
                    {
                        buyprice1.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                // Focus gained: the value is reparsed and written back with the default ToString,
                // which has no group separators, so "1,234.5" becomes "1234.5". Empty, "0" and
                // "00" are left untouched.
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    buyprice1.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Same display cycle as buyprice1, applied to buyprice2; each handler reads and writes
        /// only its own field.
        /// </summary>
        private void Buyprice2_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = buyprice2.Text;

            if (!hasfocus)
            {
                // Example: ".5" becomes "0.5". The parse below then yields 0.5, which is under the
                // threshold, so no grouping follows.
                if (iText.StartsWith("."))
                {
                    buyprice2.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    // Example: 25000 becomes "25,000". No decimal point appears because "####"
                    // shows only non-zero fractional digits.
                    if (num > 999)
                    {
                        buyprice2.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                // On focus, "25,000" parses back to 25000 and is shown as "25000" for editing.
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    buyprice2.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for buyprice3, using the same two-way formatting.
        /// </summary>
        private void Buyprice3_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = buyprice3.Text;

            // Leaving the field applies the leading-dot fix and, above 999, the grouped format.
            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    buyprice3.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    // Exactly 1000 is the first value that gets grouped and shows as "1,000";
                    // 999.9999 stays as entered.
                    if (num > 999)
                    {
                        buyprice3.Text = num.ToString("0,0.####");
                    }
                }

            }
            else
            {
                // Entering the field flattens any grouped text back to plain digits.
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    buyprice3.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for buyprice4: grouped display when the box is left, plain digits when it
        /// is entered.
        /// </summary>
        private void Buyprice4_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = buyprice4.Text;

            if (!hasfocus)
            {
                // ".25" is shown as "0.25" once focus leaves.
                if (iText.StartsWith("."))
                {
                    buyprice4.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    // Example: 1000000.1 displays as "1,000,000.1"; a group separator is inserted
                    // every three integer digits.
                    if (num > 999)
                    {
                        buyprice4.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                // Removing the separators here lets the user edit the number as typed digits.
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    buyprice4.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for buyprice5 with the same rules as the other buy prices.
        /// </summary>
        private void Buyprice5_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = buyprice5.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    buyprice5.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    // Parsing uses the current culture, so the decimal and group symbols accepted
                    // here follow the device locale.
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 4500.25 becomes "4,500.25".
                        buyprice5.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                // "4,500.25" is turned back into "4500.25" when the field takes focus.
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    buyprice5.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for buyprice6; it keeps the same display and edit forms as the other price
        /// boxes.
        /// </summary>
        private void Buyprice6_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = buyprice6.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    buyprice6.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    // Values of 999 and below keep the user's own text, so a typed "12.50" is not
                    // reduced to "12.5".
                    if (num > 999)
                    {
                        buyprice6.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                // Only above 999 does the text carry separators, but the rewrite here runs for any
                // parsable value, so "12.50" becomes "12.5" on focus.
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    buyprice6.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for buyprice7, mirroring the handlers above.
        /// </summary>
        private void Buyprice7_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = buyprice7.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    buyprice7.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    // A value such as ".9" was already shown as "0.9" by the rule above and parses
                    // to 0.9.
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 7777.77777 becomes "7,777.7778".
                        buyprice7.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                // On focus, "7,777.7778" returns as "7777.7778"; the rounded digits are not
                // restored.
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    buyprice7.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for buyprice8 with the shared price formatting.
        /// </summary>
        private void Buyprice8_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = buyprice8.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    buyprice8.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 10000 becomes "10,000".
                        buyprice8.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                // "10,000" goes back to "10000" when focus returns.
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    buyprice8.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for buyprice9 with the shared price formatting.
        /// </summary>
        private void Buyprice9_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = buyprice9.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    buyprice9.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 2048.5 shows as "2,048.5".
                        buyprice9.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                // A focused "2,048.5" shows as "2048.5".
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    buyprice9.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for buyprice10, the last of the buy-price boxes handled here.
        /// </summary>
        private void Buyprice10_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = buyprice10.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    buyprice10.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 123456.789 becomes "123,456.789".
                        buyprice10.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                // "123,456.789" is flattened to "123456.789" for editing.
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    buyprice10.Text = (num.ToString());
                }
            }
        }


        /// <summary>
        /// Focus handler for sellprice1, identical in behavior to the buy-price handlers, including
        /// the four-decimal grouped format.
        /// </summary>
        private void Sellprice1_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellprice1.Text;

            if (!hasfocus)
            {
                // ".8" is completed to "0.8" when the sell price is left.
                if (iText.StartsWith("."))
                {
                    sellprice1.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 1500.5 becomes "1,500.5".
                        sellprice1.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                // On focus, "1,500.5" returns as "1500.5".
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    sellprice1.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellprice2 with the same sell-price rules.
        /// </summary>
        private void Sellprice2_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellprice2.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    sellprice2.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 3000 is shown as "3,000".
                        sellprice2.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    // "3,000" reverts to "3000" on focus.
                    sellprice2.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellprice3 with the same sell-price rules.
        /// </summary>
        private void Sellprice3_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellprice3.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    sellprice3.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 99999.99999 rounds to "100,000" because only four decimals are
                        // kept and the trailing zeros of the fraction are not shown.
                        sellprice3.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    // A focused "100,000" becomes "100000"; the rounding done at display time
                    // stays.
                    sellprice3.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellprice4 with the same sell-price rules.
        /// </summary>
        private void Sellprice4_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellprice4.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    sellprice4.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 1001 becomes "1,001".
                        sellprice4.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    sellprice4.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellprice5 with the same sell-price rules.
        /// </summary>
        private void Sellprice5_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellprice5.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    sellprice5.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 8250.125 becomes "8,250.125".
                        sellprice5.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    sellprice5.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellprice6 with the same sell-price rules.
        /// </summary>
        private void Sellprice6_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellprice6.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    sellprice6.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 60000.5 becomes "60,000.5".
                        sellprice6.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    sellprice6.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellprice7, the last sell-price box handled here.
        /// </summary>
        private void Sellprice7_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellprice7.Text;

            if (!hasfocus)
            {
                if (iText.StartsWith("."))
                {
                    sellprice7.Text = ("0" + iText);
                }
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 1234 becomes "1,234".
                        sellprice7.Text = num.ToString("0,0.####");
                    }
                }
            }
            else
            {
                if (iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    sellprice7.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Share-count counterpart of the price handlers: there is no leading-dot fix, and the
        /// grouped format is whole-number only.
        /// </summary>
        private void Sellshares1_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellshares1.Text;

            if (!hasfocus)
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // The format "0,0" has no fractional part, so 1500 shows as "1,500" and
                        // 1234.6 is rounded in the text to "1,235".
                        sellshares1.Text = num.ToString("0,0");
                    }
                }
            }
            else
            {
                // Unlike the price handlers, "." is also excluded here before parsing when focus
                // is gained.
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    // A displayed "1,235" parses back to 1235, so any fraction rounded away on
                    // display is gone from the text.
                    sellshares1.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellshares2 with the whole-number share rules.
        /// </summary>
        private void Sellshares2_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellshares2.Text;

            if (!hasfocus)
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 20000 shares display as "20,000".
                        sellshares2.Text = num.ToString("0,0");
                    }
                }
            }
            else
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    // "20,000" becomes "20000" for editing.
                    sellshares2.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellshares3 with the whole-number share rules.
        /// </summary>
        private void Sellshares3_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellshares3.Text;

            if (!hasfocus)
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 5000.4 displays as "5,000".
                        sellshares3.Text = num.ToString("0,0");
                    }
                }
            }
            else
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    sellshares3.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellshares4 with the whole-number share rules.
        /// </summary>
        private void Sellshares4_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellshares4.Text;

            if (!hasfocus)
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 100000 displays as "100,000".
                        sellshares4.Text = num.ToString("0,0");
                    }
                }
            }
            else
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    sellshares4.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellshares5 with the whole-number share rules.
        /// </summary>
        private void Sellshares5_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellshares5.Text;

            if (!hasfocus)
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 1000 displays as "1,000", the smallest grouped count.
                        sellshares5.Text = num.ToString("0,0");
                    }
                }
            }
            else
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    sellshares5.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellshares6 with the whole-number share rules.
        /// </summary>
        private void Sellshares6_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellshares6.Text;

            if (!hasfocus)
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 2500 displays as "2,500".
                        sellshares6.Text = num.ToString("0,0");
                    }
                }
            }
            else
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    sellshares6.Text = (num.ToString());
                }
            }
        }

        /// <summary>
        /// Focus handler for sellshares7, the last share box handled here.
        /// </summary>
        private void Sellshares7_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            bool hasfocus = e.HasFocus;
            string iText = sellshares7.Text;

            if (!hasfocus)
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    if (num > 999)
                    {
                        // Example: 999 stays as typed; 45000 displays as "45,000".
                        sellshares7.Text = num.ToString("0,0");
                    }
                }
            }
            else
            {
                if (iText != "." && iText != "" && iText != "0" && iText != "00")
                {
                    double num = Convert.ToDouble(iText);
                    sellshares7.Text = (num.ToString());
                }
            }
        }

        #endregion


        /// <summary>
        /// Opens a note editor bound to the preference key istring. The dialog shows the stored
        /// note, Save writes the trimmed text back under the same key, and Cancel closes without
        /// writing. The caller chooses which note is edited only through the key.
        /// </summary>
        private void Btnemo_Click(string istring)
        {
            #region btnnotes style1

            var layoutInflater1 = LayoutInflater.From(this);
            var view1 = layoutInflater1.Inflate(Resource.Layout.addnotes, null);

            AndroidX.AppCompat.App.AlertDialog.Builder alertbuilder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.myalertdialogs);
            alertbuilder.SetView(view1);

            // The note field is looked up in the freshly inflated dialog view, not in the activity
            // layout.
            EditText nowts = view1.FindViewById<EditText>(Resource.Id.addnote_edittext);

            // A key that was never saved yields the empty default, so a first note opens blank.
            nowts.Text = preflaman.GetString(istring, string.Empty);

            // SetCancelable(false) blocks dismissal by the back button or an outside touch, so the
            // dialog closes only through its two buttons, each of which hides the keyboard.
            alertbuilder.SetCancelable(false).SetPositiveButton("Save", (e, h) =>
            {
                #region savebutton
                ISharedPreferencesEditor editor1 = preflaman.Edit();
                // Trimming stores a note of only spaces as an empty string. Apply saves the change
                // in the background without blocking the UI thread.
                editor1.PutString(istring, nowts.Text.Trim());
                editor1.Apply();

                Toast.MakeText(this, "Saved", ToastLength.Short).Show();

                Hidekeyboard(nowts);

                #endregion
            }).SetNegativeButton("                    Cancel", (e, h) =>
            {
                // Nothing is written on cancel, so the previously stored note is kept.
                alertbuilder.Dispose();
                Hidekeyboard(nowts);
            });

            AndroidX.AppCompat.App.AlertDialog alert = alertbuilder.Create();
            alert.Show();

            // Called after Show, when the dialog and its note field already exist on screen.
            Showkeyboard(nowts);

            #endregion
        }

        /// <summary>
        /// Same load, edit and save flow as Btnemo_Click, but built from the addsellnotes layout.
        /// The field is found by the same id, addnote_edittext, so that layout needs a view with
        /// that id or nowts would be null.
        /// </summary>
        private void Btnsellnotes_Click(string istring)
        {
            #region btnnotes style1

            var layoutInflater1 = LayoutInflater.From(this);
            var view1 = layoutInflater1.Inflate(Resource.Layout.addsellnotes, null);

            AndroidX.AppCompat.App.AlertDialog.Builder alertbuilder = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.myalertdialogs);
            alertbuilder.SetView(view1);

            EditText nowts = view1.FindViewById<EditText>(Resource.Id.addnote_edittext);

            // Both note methods go through preflaman, so passing the same key to either one edits
            // the same stored string.
            nowts.Text = preflaman.GetString(istring, string.Empty);

            alertbuilder.SetCancelable(false).SetPositiveButton("Save", (e, h) =>
            {
                #region savebutton
                ISharedPreferencesEditor editor1 = preflaman.Edit();
                // The write replaces whatever was stored under istring; there is no merge with the
                // earlier text.
                editor1.PutString(istring, nowts.Text.Trim());
                editor1.Apply();

                Toast.MakeText(this, "Saved", ToastLength.Short).Show();

                Hidekeyboard(nowts);

                #endregion
            }).SetNegativeButton("                    Cancel", (e, h) =>
            {
                // Cancel leaves the stored note as it was and only hides the keyboard.
                alertbuilder.Dispose();
                Hidekeyboard(nowts);
            });

            AndroidX.AppCompat.App.AlertDialog alert = alertbuilder.Create();
            alert.Show();

            // The keyboard is raised for the note field once the dialog is showing.
            Showkeyboard(nowts);

            #endregion
        }

        /// <summary>
        /// Runs on every edit of sellmanualfee1. Usable fee text triggers a recalculation of sell
        /// row 1 through SellManualFeetextchanged with that row's fields plus totalaverageprice;
        /// empty or lone-dot text instead copies sellprice1 into sellhprice1. In both branches the
        /// four total updates follow.
        /// </summary>
        private void Sellmanualfee1_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                // "" and "." are states the user passes through while typing a fee such as ".5",
                // so they go to the fallback branch rather than to the row calculation.
                if (sellmanualfee1.Text != "" && sellmanualfee1.Text != ".")
                {
                    SellManualFeetextchanged(sellmanualfee1, sellshares1, sellprice1, sellaveprice1, sellnetamount1, tvsellcomm1, tvsellvat1, tvsellpse1, tvsellsccp1, tvsalestax1, tvselltotfees1, sellgain1, sellgainperc1, totalaverageprice, sellbuyave1, gainlosssulat1);

                    // Totals run in this order: share totals, then the sell amount, then the sell
                    // average, which is also passed totalsellamount, then the gain, which is
                    // passed totalamount and totalsellamount.
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    // Without a usable fee, sellhprice1 simply mirrors the entered sell price.
                    sellhprice1.Text = sellprice1.Text;

                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException a)
            {
                // A FormatException raised anywhere in the try block is reported in a toast so the
                // handler does not end the app; other exception types are not caught here.
                Console.Write("Exception Thrown: ");
                // The format string has one placeholder, so only the exception type is written;
                // the message reaches the user through the toast below.
                Console.Write("{0}", a.GetType(), a.Message);
                Android.Widget.Toast.MakeText(this, a.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Fee handler for sell row 2; the same flow as row 1, using the row-2 fields.
        /// </summary>
        private void Sellmanualfee2_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                // Text checks match row 1: only "" and "." skip the row calculation.
                if (sellmanualfee2.Text != "" && sellmanualfee2.Text != ".")
                {
                    SellManualFeetextchanged(sellmanualfee2, sellshares2, sellprice2, sellaveprice2, sellnetamount2, tvsellcomm2, tvsellvat2, tvsellpse2, tvsellsccp2, tvsalestax2, tvselltotfees2, sellgain2, sellgainperc2, totalaverageprice, sellbuyave2, gainlosssulat2);

                    // The totals are refreshed after the row so they include row 2's new values.
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    // The fallback copies sellprice2 into sellhprice2.
                    sellhprice2.Text = sellprice2.Text;

                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException a)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", a.GetType(), a.Message);
                // The toast shows the parse error text to the user.
                Android.Widget.Toast.MakeText(this, a.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Fee handler for sell row 3, routed through the same calculation with the row-3 fields.
        /// </summary>
        private void Sellmanualfee3_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (sellmanualfee3.Text != "" && sellmanualfee3.Text != ".")
                {
                    // totalaverageprice is shared by every row call, while the remaining arguments
                    // belong to row 3.
                    SellManualFeetextchanged(sellmanualfee3, sellshares3, sellprice3, sellaveprice3, sellnetamount3, tvsellcomm3, tvsellvat3, tvsellpse3, tvsellsccp3, tvsalestax3, tvselltotfees3, sellgain3, sellgainperc3, totalaverageprice, sellbuyave3, gainlosssulat3);

                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    // The fallback copies sellprice3 into sellhprice3.
                    sellhprice3.Text = sellprice3.Text;

                    // Totals are recomputed even when the fee is cleared, so they reflect the row
                    // without a manual fee.
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException a)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", a.GetType(), a.Message);
                Android.Widget.Toast.MakeText(this, a.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Fee handler for sell row 4, using the row-4 fields.
        /// </summary>
        private void Sellmanualfee4_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (sellmanualfee4.Text != "" && sellmanualfee4.Text != ".")
                {
                    // The row-4 fee, shares, price and output views are passed together so the
                    // calculation updates only this row's displays.
                    SellManualFeetextchanged(sellmanualfee4, sellshares4, sellprice4, sellaveprice4, sellnetamount4, tvsellcomm4, tvsellvat4, tvsellpse4, tvsellsccp4, tvsalestax4, tvselltotfees4, sellgain4, sellgainperc4, totalaverageprice, sellbuyave4, gainlosssulat4);

                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    // The fallback copies sellprice4 into sellhprice4.
                    sellhprice4.Text = sellprice4.Text;

                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException a)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", a.GetType(), a.Message);
                Android.Widget.Toast.MakeText(this, a.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Fee handler for sell row 5, using the row-5 fields.
        /// </summary>
        private void Sellmanualfee5_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (sellmanualfee5.Text != "" && sellmanualfee5.Text != ".")
                {
                    // The row-5 fee, shares, price and output views are passed together for this
                    // row's recalculation.
                    SellManualFeetextchanged(sellmanualfee5, sellshares5, sellprice5, sellaveprice5, sellnetamount5, tvsellcomm5, tvsellvat5, tvsellpse5, tvsellsccp5, tvsalestax5, tvselltotfees5, sellgain5, sellgainperc5, totalaverageprice, sellbuyave5, gainlosssulat5);

                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    // The fallback copies sellprice5 into sellhprice5.
                    sellhprice5.Text = sellprice5.Text;

                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException a)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", a.GetType(), a.Message);
                Android.Widget.Toast.MakeText(this, a.Message, Android.Widget.ToastLength.Short).Show();
            }
        }

        /// <summary>
        /// Fee handler for sell row 6, the last manual-fee row handled here.
        /// </summary>
        private void Sellmanualfee6_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            try
            {
                if (sellmanualfee6.Text != "" && sellmanualfee6.Text != ".")
                {
                    // Same call as the other rows, with the row-6 fields and the shared
                    // totalaverageprice.
                    SellManualFeetextchanged(sellmanualfee6, sellshares6, sellprice6, sellaveprice6, sellnetamount6, tvsellcomm6, tvsellvat6, tvsellpse6, tvsellsccp6, tvsalestax6, tvselltotfees6, sellgain6, sellgainperc6, totalaverageprice, sellbuyave6, gainlosssulat6);

                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
                else
                {
                    // The fallback copies sellprice6 into sellhprice6.
                    sellhprice6.Text = sellprice6.Text;

                    // The same four total updates run in the same order as in the other fee
                    // handlers.
                    GetTotalSharesBoughtPriceZero(totalsharesbought, totalsharesonhand);
                    GetTotalSellAmount(totalsellamount);
                    GetTotalSellAverage(totalaveragesellprice, totalsharesbought, totalsharesonhand, totalsellamount);
                    GetGain(totalamount, totalsellamount);
                }
            }
            catch (System.FormatException a)
            {
                Console.Write("Exception Thrown: ");
                Console.Write("{0}", a.GetType(), a.Message);
                // As in the other rows, a parse failure is shown as a short toast.
                Android.Widget.Toast.MakeText(this, a.Message, Android.Widget.ToastLength.Short).Show();
            }
        }
    }

    #endregion
}
