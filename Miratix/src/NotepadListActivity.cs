/*
 * Lists notes from Manager, either all of them or one colour, and uses one dialog both to create
 * and to edit a note. Load picks the Manager query from the filter field, updates the filter label
 * and attaches a new adapter. On that adapter a tap opens Edit and a long press opens Delete. Edit
 * keeps the colour and pin in locals changed by label taps. It writes them into the note only when
 * the save callback accepts the input, then reloads.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Miratix.Adapters;
using Miratix.Core;

namespace Miratix
{
    /// <summary>
    /// Notepad: notes with a colour and a pin, pinned first. Add with the add button, edit with a
    /// tap, delete with a long press; the filter shows one colour or all.
    /// </summary>
    [Activity(Label = "NotepadListActivity")]
    public class NotepadListActivity : Activity
    {
        /// <summary>
        /// colors is the cycle order in the dialog; filters adds "All", and any filter that is not
        /// a colour name falls to the unfiltered query in Load.
        /// </summary>
        static readonly string[] colors = { "Blue", "Green", "Orange", "Purple", "Red" };
        static readonly string[] filters = { "All", "Blue", "Green", "Orange", "Purple", "Red" };

        private IList<Note> notes;
        private RecyclerView rv;
        private TextView btnfilter;
        private string filter = "All";

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.notepadlist);

            var btnback = FindViewById<ImageButton>(Resource.Id.btnback);
            var btnadd = FindViewById<Button>(Resource.Id.btnadd);
            btnfilter = FindViewById<TextView>(Resource.Id.btnfilter);
            rv = FindViewById<RecyclerView>(Resource.Id.recyclerView);
            rv.SetLayoutManager(new LinearLayoutManager(this));

            // A new note starts blue and unpinned; Edit titles the dialog "New Note" while its ID
            // is 0.
            btnadd.Click += (s, e) => Edit(new Note { Color = "Blue", Pin = "0" });
            btnfilter.Click += (s, e) =>
            {
                new AlertDialog.Builder(this, Resource.Style.MyAlertDialogStyle)
                    .SetTitle("Show notes")
                    .SetItems(filters, (d, ee) =>
                    {
                        filter = filters[ee.Which];
                        Load();
                    })
                    .Show();
            };
            btnback.Click += (s, e) => OnBackPressed();
            Load();
        }

        private void Load()
        {
            switch (filter)
            {
                case "Blue": notes = Manager.GetNotesBlue(); break;
                case "Green": notes = Manager.GetNotesGreen(); break;
                case "Orange": notes = Manager.GetNotesOrange(); break;
                case "Purple": notes = Manager.GetNotesPurple(); break;
                case "Red": notes = Manager.GetNotesRed(); break;
                default: notes = Manager.GetNotes(); break;
            }
            btnfilter.Text = "Show: " + filter;

            var adapter = new NoteListAdapter(this, notes);
            // Handlers read notes at click time, so after a reload they index the new list.
            adapter.ItemClick += (s, position) => Edit(notes[position]);
            adapter.ItemLongClick += (s, position) => Delete(notes[position]);
            rv.SetAdapter(adapter);
        }

        private void Edit(Note note)
        {
            View view = LayoutInflater.Inflate(Resource.Layout.dialog_notepad, null);
            var name = view.FindViewById<EditText>(Resource.Id.notename);
            var body = view.FindViewById<EditText>(Resource.Id.notebody);
            var color = view.FindViewById<TextView>(Resource.Id.notecolor);
            var pin = view.FindViewById<TextView>(Resource.Id.notepin);

            name.Text = note.Name;
            body.Text = note.Body;
            // A tap on the colour label moves to the next colour; a tap on the pin label switches it.
            string chosen = Array.IndexOf(colors, note.Color) >= 0 ? note.Color : "Blue";
            string pinned = note.Pin == "1" ? "1" : "0";
            color.Text = "Color: " + chosen;
            pin.Text = pinned == "1" ? "Pinned" : "Not pinned";
            color.Click += (s, e) =>
            {
                // Red is index 4, so the next is (4 + 1) % 5 = 0, Blue.
                chosen = colors[(Array.IndexOf(colors, chosen) + 1) % colors.Length];
                color.Text = "Color: " + chosen;
            };
            pin.Click += (s, e) =>
            {
                pinned = pinned == "1" ? "0" : "1";
                pin.Text = pinned == "1" ? "Pinned" : "Not pinned";
            };

            Common.Common.ShowSaveDialog(this, note.ID == 0 ? "New Note" : "Edit Note", view, () =>
            {
                // With both name and body blank, the message is returned and nothing is written.
                if (name.Text.Trim() == "" && body.Text.Trim() == "")
                    return "Nothing to save.";
                // The note's fields change only here, after the check passes.
                note.Name = name.Text.Trim();
                note.Body = body.Text.Trim();
                note.Color = chosen;
                note.Pin = pinned;
                Manager.SaveNote(note);
                Load();
                return null;
            });
        }

        private void Delete(Note note)
        {
            // Deletes by ID after confirmation and reloads with the current filter.
            Common.Common.ConfirmDelete(this, "Delete the note " + note.Name + "?", () => { Manager.DeleteNote(note.ID); Load(); });
        }

        public override void OnBackPressed()
        {
            Finish();
            OverridePendingTransition(Resource.Animation.slide_in, Resource.Animation.slide_out);
        }
    }
}
