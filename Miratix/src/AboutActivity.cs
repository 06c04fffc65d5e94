/*
 * Builds the about screen by loading the About layout, underlining the donate and share labels,
 * and showing the installed version name. It also wires taps to four actions: going back, opening
 * the developer's store page, opening the donation screen, and sharing a store link as plain text.
 * The back button and the system back key use the same exit path, which closes the activity with a
 * fade animation.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Net;
using System;

namespace Miratix
{
    [Activity(Label = "AboutActivity")]
    public class AboutActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.About);

            ImageButton btnback = FindViewById<ImageButton>(Resource.Id.btnbck);
            TextView beldetor = FindViewById<TextView>(Resource.Id.jumTHEdev);
            TextView version = FindViewById<TextView>(Resource.Id.textViewVersion);
            TextView donate = FindViewById<TextView>(Resource.Id.txdonate);
            TextView share = FindViewById<TextView>(Resource.Id.txshare);


            // To make text underlined, add android:paintFlags="strikeThruText|underline" in TextView
            donate.PaintFlags = PaintFlags.UnderlineText;
            share.PaintFlags = PaintFlags.UnderlineText;


            btnback.Click += Btnback_Click;

            // Clickable
            beldetor.Clickable = true;
            beldetor.Click += Beldetor_Click;

            // PackageManager to get the app version
            string AppVersion = "";
            // If the package lookup throws, only the error is written to the console, so
            // AppVersion stays empty and the label reads just "Version ".
            try
            {
                AppVersion = PackageManager.GetPackageInfo(Application.Context.ApplicationContext.PackageName, 0).VersionName;
            }
            catch (System.Exception e) { System.Console.Write("{0}", e.GetType(), e.Message); }

            version.Text = "Version " + AppVersion;

            // Donate
            donate.Click += Donate_Click;


            // Share
            share.Click += (e, h) =>
            {
                // ActionSend with a text/plain type lets any app that accepts shared text receive
                // the store link in ExtraText.
                var share_intent = new Intent(Intent.ActionSend);
                share_intent.SetType("text/plain");
                share_intent.PutExtra(Intent.ExtraText, "https://play.google.com/store/apps/details?id=com.example.miratix");
                StartActivity(share_intent);
            };
        }

        /// <summary>
        /// Donate
        /// </summary>
        private void Donate_Click(object sender, EventArgs e)
        {
            // Finish removes this screen from the back stack, so leaving the donation screen does
            // not return here.
            Intent balato = new Intent(this, typeof(BalatoActivity));
            StartActivity(balato);
            Finish();
            // This must run after StartActivity and Finish so that it replaces the default
            // animation for this switch.
            OverridePendingTransition(Resource.Animation.fade_in_2sec, Resource.Animation.fade_out);
        }

        private void Beldetor_Click(object sender, EventArgs e)
        {
            // An ActionView intent on this URI opens whatever app handles the link, such as the
            // store app or a browser.
            var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/developer?id=Example+Developer");
            Intent i = new Intent(Intent.ActionView, uri);
            StartActivity(i);
        }

        /// <summary>
        /// BackButton
        /// </summary>
        private void Btnback_Click(object sender, EventArgs e)
        {
            // Calling the override keeps the on-screen button and the system back key on the same
            // exit path and animation.
            OnBackPressed();
        }

        /// <summary>
        /// BackButton
        /// </summary>
        public override void OnBackPressed()
        {
            // base.OnBackPressed is not called; Finish ends the activity, so the custom transition
            // below plays.
            Finish();
            OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.fade_out_2sec);
        }
    }
}
