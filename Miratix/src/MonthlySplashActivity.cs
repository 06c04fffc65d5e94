/*
 * Runs under the splash theme only long enough to start MonthlyListActivity, then closes itself.
 */
using Android.App;
using Android.Content;
using AndroidX.AppCompat.App;
 
 
 
namespace Miratix
{
    [Activity(Label = "MonthlySplashActivity", Theme = "@style/SplashTheme")]
    public class MonthlySplashActivity : AppCompatActivity
    {
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
 
            var nextActivityIntent = new Intent(this, typeof(MonthlyListActivity));
            StartActivity(nextActivityIntent);
            // Finishing takes the splash off the back stack, so Back from the list does not return
            // here.
            this.Finish();
        }
    }
}
