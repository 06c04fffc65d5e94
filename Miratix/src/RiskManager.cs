using Android.App;
using Android.Content;

namespace Miratix
{
    /// <summary>
    /// Allocation by risk: shows what the cut-loss would cost as a share of the position, and how
    /// much of one's capital the position may take so that a cut loses only 1% or 2% of it.
    /// </summary>
    public static class RiskManager
    {
        /// <summary>
        /// risk is the peso loss at the cut-loss (positive), volume the position size in pesos;
        /// which is 1 for the cut-loss price and 2 for the cut-loss percent.
        /// </summary>
        public static void Compute(Context context, double risk, double volume, int which)
        {
            string basis = which == 1 ? "Cut-loss price" : "Cut-loss %";
            string message;
            if (risk > 0 && volume > 0)
            {
                // Example: risking 500 on a 10,000 position is 5%, so a 1% loss of capital allows
                // 1 / 5 = 20% of capital in this position, and a 2% loss allows 40%.
                double riskperc = risk / volume * 100;
                message = "\nPosition size: ₱" + Amount(volume) +
                    "\nRisk: ₱" + Amount(risk) + " (" + riskperc.ToString("0.00") + "% of the position)" +
                    "\n\nTo risk 1% of your capital, put " + (100 / riskperc).ToString("0.00") + "% of it in this position." +
                    "\nTo risk 2% of your capital, put " + (200 / riskperc).ToString("0.00") + "% of it in this position.\n";
            }
            else
            {
                message = "\nSet a cut-loss below the average price first.\n";
            }

            new AlertDialog.Builder(context, Resource.Style.Theme_Dialog_Alert)
                .SetTitle("Allocation (" + basis + ")")
                .SetMessage(message)
                .SetPositiveButton("Dismiss", (s, e) => { })
                .Show();
        }

        static string Amount(double value)
        {
            return value > 999 ? value.ToString("0,0.0000") : value.ToString("0.0000");
        }
    }
}
