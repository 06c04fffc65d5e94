using System;
using Android.App;
using Android.OS;
using Android.Widget;

namespace Miratix
{
    /// <summary>
    /// Date picker dialog that hands the picked date to the action given to NewInstance.
    /// </summary>
    public class DatePickerFragment : DialogFragment, DatePickerDialog.IOnDateSetListener
    {
        public static readonly string TAG = "DatePickerFragment";

        Action<DateTime> dateSelectedHandler = delegate { };

        public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected)
        {
            DatePickerFragment frag = new DatePickerFragment();
            frag.dateSelectedHandler = onDateSelected;
            return frag;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            // The picker opens on today; its month is zero-based.
            DateTime now = DateTime.Now;
            return new DatePickerDialog(Activity, this, now.Year, now.Month - 1, now.Day);
        }

        public void OnDateSet(DatePicker view, int year, int month, int dayOfMonth)
        {
            dateSelectedHandler(new DateTime(year, month + 1, dayOfMonth));
        }
    }
}
