using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Miratix.Core;

namespace Miratix
{
    /// <summary>
    /// Edits the "settings" preferences the journal reads (brokers, trade set-ups, fee rates,
    /// default target and cut-loss percents) and the set-up details kept in the Strategy record.
    /// </summary>
    [Activity(Label = "SettingsActivity")]
    public class SettingsActivity : Activity
    {
        static readonly string[] keys = { "broker1", "broker2", "broker3", "broker4", "broker5",
            "setup1", "setup2", "setup3", "setup4", "setup5", "setup6", "setup7", "setup8",
            "comm", "commvat", "pse", "sccp", "salestax", "targetperc", "cutlossperc" };
        static readonly int[] ids = { Resource.Id.setbroker1, Resource.Id.setbroker2, Resource.Id.setbroker3, Resource.Id.setbroker4, Resource.Id.setbroker5,
            Resource.Id.setsetup1, Resource.Id.setsetup2, Resource.Id.setsetup3, Resource.Id.setsetup4, Resource.Id.setsetup5, Resource.Id.setsetup6, Resource.Id.setsetup7, Resource.Id.setsetup8,
            Resource.Id.setcomm, Resource.Id.setcommvat, Resource.Id.setpse, Resource.Id.setsccp, Resource.Id.setsalestax, Resource.Id.settargetperc, Resource.Id.setcutlossperc };
        static readonly int[] detailids = { Resource.Id.setdetail1, Resource.Id.setdetail2, Resource.Id.setdetail3, Resource.Id.setdetail4,
            Resource.Id.setdetail5, Resource.Id.setdetail6, Resource.Id.setdetail7, Resource.Id.setdetail8 };
        // Positions of the first set-up and the first fee rate in keys; the journal parses the fees as numbers.
        const int firstsetup = 5;
        const int firstfee = 13;

        ISharedPreferences prefsettings;
        EditText[] fields = new EditText[keys.Length];
        EditText[] details = new EditText[detailids.Length];
        Strategy strategy;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.settings);

            var btnback = FindViewById<ImageButton>(Resource.Id.btnback);
            var btnsave = FindViewById<Button>(Resource.Id.btnsavesettings);

            prefsettings = Application.Context.GetSharedPreferences("settings", FileCreationMode.Private);
            for (int i = 0; i < keys.Length; i++)
            {
                fields[i] = FindViewById<EditText>(ids[i]);
                fields[i].Text = prefsettings.GetString(keys[i], string.Empty);
            }

            // Set-up N's details are StrategyK onward, the slots the journal shows for set-up N.
            strategy = Manager.GetLatestStrategy();
            string[] saved = { strategy.StrategyK, strategy.StrategyL, strategy.StrategyM, strategy.StrategyN,
                strategy.StrategyO, strategy.StrategyP, strategy.StrategyQ, strategy.StrategyR };
            for (int i = 0; i < detailids.Length; i++)
            {
                details[i] = FindViewById<EditText>(detailids[i]);
                details[i].Text = saved[i] ?? string.Empty;
            }

            btnsave.Click += Btnsave_Click;
            btnback.Click += (s, e) => OnBackPressed();
        }

        private void Btnsave_Click(object sender, EventArgs e)
        {
            for (int i = firstfee; i < keys.Length; i++)
            {
                // The default target and cut-loss percents may stay empty; the fee rates may not.
                string text = fields[i].Text.Trim();
                bool optional = keys[i] == "targetperc" || keys[i] == "cutlossperc";
                double rate;
                if (!(optional && text == "") && !double.TryParse(text, out rate))
                {
                    Toast.MakeText(this, "Fee rates and percents must be numbers.", ToastLength.Long).Show();
                    return;
                }
            }

            // The journal's pickers skip empty slots and read a picked position back as the slot:
            // fill the empty slots from below, each set-up's details moving with it.
            FillGaps(0, firstsetup, null);
            FillGaps(firstsetup, firstfee, details);

            ISharedPreferencesEditor editor = prefsettings.Edit();
            for (int i = 0; i < keys.Length; i++)
            {
                editor.PutString(keys[i], fields[i].Text.Trim());
            }
            editor.Apply();

            strategy.StrategyK = details[0].Text.Trim();
            strategy.StrategyL = details[1].Text.Trim();
            strategy.StrategyM = details[2].Text.Trim();
            strategy.StrategyN = details[3].Text.Trim();
            strategy.StrategyO = details[4].Text.Trim();
            strategy.StrategyP = details[5].Text.Trim();
            strategy.StrategyQ = details[6].Text.Trim();
            strategy.StrategyR = details[7].Text.Trim();
            Manager.SaveStrategy(strategy);
            // A new record gets its ID on insert; read it back so a second save updates it.
            strategy = Manager.GetLatestStrategy();

            Toast.MakeText(this, "Saved", ToastLength.Short).Show();
        }

        void FillGaps(int first, int end, EditText[] moved)
        {
            for (int i = first, slot = first; i < end; i++)
            {
                if (fields[i].Text.Trim() == "")
                    continue;
                Swap(fields, i, slot);
                if (moved != null)
                    Swap(moved, i - first, slot - first);
                slot++;
            }
        }

        static void Swap(EditText[] views, int a, int b)
        {
            string text = views[a].Text;
            views[a].Text = views[b].Text;
            views[b].Text = text;
        }

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
        }
    }
}
