/*
 * Checks how the app behaves for users without and with a Pro record: the ad and upsell for a free
 * user, the billing paths, the contact link and the rating prompt. Tests that change shared state
 * put it back in a finally block, because every test shares one data folder. That state covers
 * saved trades, the Extraa record, the billing implementation's owned purchases and the rater
 * preferences.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Miratix.Core;
using Plugin.InAppBilling;
using Xunit;

namespace Miratix.Tests
{
    public class ProTests
    {
        [Fact]
        public void UnpaidUserGetsTheAdTheUpsellAndNoNewPage()
        {
            var ids = new List<int>();
            try
            {
                foreach (var code in new[] { "PROUPA", "PROUPB", "PROUPC" })
                {
                    // Three closed wins reach the free limit. Each new ID is read back through
                    // GetLatest so the finally block can delete them.
                    Manager.SaveStock(new Stock { Filename = code, Gainlossstatus = "win", Openclose = "closed" });
                    ids.Add(Manager.GetLatest().ID);
                }
                Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
                Assert.Contains("adView AdView", Host.Screen());
                Assert.NotEqual("MIRATIX PRO", Host.Text("miratix"));

                Host.Tap("btnoption");
                Host.Menu("Save (PRO)");
                Assert.Equal("Miratix Pro", Host.TopDialog.Title);
                Host.Button("positive");
                Assert.IsType<InAppActivity>(Host.Top);
                Host.Back();

                Host.Type("buyshares1", "1000");
                Host.Type("buyprice1", "10");
                // Only the tap on the tenth buy row is asserted to raise the Pro-only toast.
                for (int i = 1; i <= 9; i++) Host.Tap("btnbuyplus" + i);
                Host.Screen();
                Host.Tap("btnbuyplus10");
                Assert.Contains("toast: This feature is available for Miratix Pro users only.", Host.Screen());
            }
            finally
            {
                foreach (int id in ids) Manager.DeleteStock(id);
            }
        }

        [Fact]
        public void PurchaseAttemptShowsBillingUnavailableAndStoresNothing()
        {
            Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
            var before = Manager.GetLatestExtraa();
            Host.Tap("climage");
            Host.Menu("✭ Miratix Pro ✭");
            Host.Tap("monthlysub");
            Host.Screen();
            Host.Tap("btnupgrade");
            Assert.Contains("toast: Billing seems to be unavailable, please try again later.", Host.Screen());
            var after = Manager.GetLatestExtraa();
            // The same latest ID before and after means the failed purchase added no Extraa
            // record, and Isteyt was not set to Purchased.
            Assert.Equal(before.ID, after.ID);
            Assert.NotEqual("Purchased", after.Isteyt);
        }

        [Fact]
        public void PaidStandInPassesTheResumeCheckButPurchaseAndRestoreFailVerification()
        {
            var owned = new InAppBillingPurchase
            {
                Id = "GPA.0000-0000-0000-00000", ProductId = "yearly_759", PurchaseToken = new string('t', 60),
                State = PurchaseState.Purchased, IsAcknowledged = true, OriginalJson = "{}", Signature = "",
                TransactionDateUtc = DateTime.UtcNow
            };
            // With this owned purchase and an Extraa record marked Purchased, startup is expected
            // to show the Pro title and no ad, yet buying and restoring still report no purchase.
            InAppBillingImplementation.OwnedPurchases.Add(owned);
            try
            {
                var record = Manager.GetLatestExtraa();
                record.Isteyt = "Purchased";
                Manager.SaveExtraa(record);

                Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
                while (Host.TopDialog != null) Host.Button("neutral");
                Assert.Equal("MIRATIX PRO", Host.Text("miratix"));
                Assert.DoesNotContain("adView AdView", Host.Screen());

                Host.Tap("climage");
                Host.Menu("✭ Miratix Pro ✭");
                Host.Tap("btnupgrade");
                Assert.Contains("message: Not purchased", Host.Screen());
                Host.Button("positive");
                Host.Tap("btnrestore");
                Host.Button("positive");
                Assert.Contains("message: You have no active subscriptions", Host.Screen());
            }
            finally
            {
                // Clearing the owned purchases and blanking Isteyt return later tests to the
                // unpaid state.
                InAppBillingImplementation.OwnedPurchases.Clear();
                var record = Manager.GetLatestExtraa();
                record.Isteyt = "";
                Manager.SaveExtraa(record);
            }
        }

        [Fact]
        public void ContactDeveloperFacebookLinkOpensThePage()
        {
            Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
            Host.Tap("climage");
            Host.Menu("Contact Developer");
            Host.Tap("btnfacebook");
            // The button is expected to send a VIEW intent carrying the page's address.
            Assert.Contains("intent: android.intent.action.VIEW http://www.facebook.com/examplepage", Host.Screen());
        }

        [Fact]
        public void RatingPromptShowsOnTheSeventhLaunch()
        {
            Host.Start(typeof(MainActivity).Assembly, TestHome.Folder);
            var rater = Host.App.GetSharedPreferences("apprater", FileCreationMode.Private);
            // A launch count of 5 and a first launch ten days back set up the rater so the first
            // return from About shows nothing and the second shows the prompt.
            rater.Edit().PutBoolean("dontshowagainx", false).PutLong("launch_countx", 5)
                .PutString("date_firstlaunchx", DateTime.Now.AddDays(-10).ToString("yyyyMMdd")).Apply();
            try
            {
                Host.Tap("climage");
                Host.Menu("About");
                Host.Back();
                Assert.Null(Host.TopDialog);
                Host.Tap("climage");
                Host.Menu("About");
                Host.Back();
                Assert.Equal("Rate Miratix", Host.TopDialog.Title);
                Host.Button("neutral");
                // The neutral button is expected to store dontshowagainx as true.
                Assert.True(rater.GetBoolean("dontshowagainx", false));
            }
            finally
            {
                // Setting dontshowagainx keeps the prompt out of later tests that share these
                // preferences.
                rater.Edit().PutBoolean("dontshowagainx", true).Apply();
            }
        }
    }
}
