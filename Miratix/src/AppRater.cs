/*
 * Counts launches and stores the first-launch date in the private "apprater" preferences. Once
 * both thresholds are met, it shows a rating dialog that cannot be dismissed without choosing a
 * button. app_launched should be called on each launch and hands its editor to showRateDialog, so
 * the button handlers write through that same editor. "Rate it Now" and "No, Thanks" set the flag
 * that makes later calls return early, while "Remind Me Later" restarts the day wait.
 */
using Android.App;
using Android.Content;
using Android.Net;
using System;

namespace Miratix
{
    public class AppRater
    {
        /// <summary>
        /// Kept as a double because DateTime.AddDays takes one.
        /// </summary>
        private static double DAYS_UNTIL_PROMPT = 10;
        private static int LAUNCHES_UNTIL_PROMPT = 7;

        public static void app_launched(Context mContext)
        {
            ISharedPreferences prefs = mContext.GetSharedPreferences("apprater", FileCreationMode.Private);
            if (prefs.GetBoolean("dontshowagainx", false))
            {
                return;
            }

            // Increment launch counter
            ISharedPreferencesEditor editor = prefs.Edit();
            // The first call stores 1, and the count keeps rising on every launch until the
            // dontshowagainx flag is set.
            long launch_count = prefs.GetLong("launch_countx", 0) + 1;
            editor.PutLong("launch_countx", launch_count);

            // Get date of first launch
            string date_firstlaunch_string = prefs.GetString("date_firstlaunchx", String.Empty);
            if (date_firstlaunch_string == "")
            {
                date_firstlaunch_string = DateTime.Now.ToString("yyyyMMdd");
                editor.PutString("date_firstlaunchx", date_firstlaunch_string);
            }

            double date_firstlaunch = Convert.ToDouble(date_firstlaunch_string);

            // Wait at least n days before opening
            if (launch_count >= LAUNCHES_UNTIL_PROMPT)
            {
                // Wait n days
                var d = DateTime.Now.ToString("yyyyMMdd");
                double DateNow = Convert.ToDouble(d);
                // Both dates are formatted as yyyyMMdd numbers, which sort in calendar order.
                // AddDays runs before formatting, so month ends roll over correctly. For example,
                // launch 7 on day 3 gives no prompt, and the first launch on or after day 10 does.
                if (DateNow >= Convert.ToDouble(DateTime.ParseExact(date_firstlaunch_string, "yyyyMMdd", null).AddDays(DAYS_UNTIL_PROMPT).ToString("yyyyMMdd")))
                {
                    showRateDialog(mContext, editor);
                }
            }

            // This persists the counter and the first-launch date whether or not the dialog was
            // shown.
            editor.Apply();
        }

        public static void showRateDialog(Context mContext, ISharedPreferencesEditor editor)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(mContext, Resource.Style.MyAlertDialogTheme);
            builder.SetTitle("Rate Miratix");
            builder.SetMessage("If you find Miratix useful on your stocks trading, please take a moment to rate it on Google Play.\n\nThanks for your support!");
            builder.SetPositiveButton("Rate it Now", (senderAlert, EventArgs) =>
            {
                editor.PutBoolean("dontshowagainx", true);
                editor.Apply();
                var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=com.example.miratix");
                Intent i = new Intent(Intent.ActionView, uri);
                mContext.StartActivity(i);
            });

            builder.SetNegativeButton("Remind Me Later", (senderAlert, EventArgs) =>
            {
                // Only the date is reset, so the count stays at 7 or more and the dialog returns
                // on the first launch ten days later.
                var d = DateTime.Now.ToString("yyyyMMdd");
                editor.PutString("date_firstlaunchx", d);
                editor.Apply();
            });

            builder.SetNeutralButton("No, Thanks", (senderAlert, EventArgs) =>
            {
                editor.PutBoolean("dontshowagainx", true);
                editor.Apply();
            });

            builder.SetCancelable(false);
            builder.Show();
        }
    }
}
