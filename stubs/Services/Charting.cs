// Stand-in for MikePhil.Charting (MPAndroidChart): a bar chart that keeps its data and settings instead of drawing them.
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using MikePhil.Charting.Components;
using MikePhil.Charting.Data;
using MikePhil.Charting.Interfaces.Datasets;
using MikePhil.Charting.Listener;

namespace MikePhil.Charting.Charts
{
    /// <summary>
    /// Draws nothing and keeps no highlight; the Set switches and NotifyDataSetChanged do nothing,
    /// where the library redraws.
    /// </summary>
    public class BarChart : ViewGroup
    {
        IOnChartValueSelectedListenerSupport listener;

        public BarChart(Context context) : base(context) { }

        public float ExtraTopOffset { get; set; }
        public float ExtraBottomOffset { get; set; }
        public float ExtraLeftOffset { get; set; }
        public float ExtraRightOffset { get; set; }
        public Description Description { get; } = new Description();
        public XAxis XAxis { get; } = new XAxis();
        public YAxis AxisLeft { get; } = new YAxis();
        public YAxis AxisRight { get; } = new YAxis();
        public Legend Legend { get; } = new Legend();
        public BarData Data { get; set; }
        public IOnChartValueSelectedListenerSupport OnChartValueSelectedListener => listener;

        public void SetDrawBarShadow(bool enabled) { }

        public void SetDrawValueAboveBar(bool enabled) { }

        public void SetPinchZoom(bool enabled) { }

        public void SetDrawGridBackground(bool enabled) { }

        public void NotifyDataSetChanged() { }

        public void SetOnChartValueSelectedListener(IOnChartValueSelectedListenerSupport l) { listener = l; }

        // A tap on the chart: one x unit per bar, so the touch's x names the bar.
        public override bool OnTouchEvent(MotionEvent e)
        {
            // The touch's x is used as a data x unchanged; the library first converts the pixel to
            // chart values.
            HighlightValue(e.GetX(), 0, true);
            return true;
        }

        // What the chart would draw: each data set's bars as x, value and colour.
        public override string ToString()
        {
            if (Data == null) return "(no data)";
            return string.Join("; ", Data.DataSets.OfType<BarDataSet>().Select(s => s.Label + ": " + string.Join(" | ",
                s.Values.Select((e, i) => "x=" + e.GetX() + " " + e.GetY().ToString("0.00") + (i < s.Colors.Count ? " #" + (s.Colors[i].Value & 0xFFFFFF).ToString("X6") : "")))));
        }

        /// <summary>
        /// A tap on the bar at x in the given data set: the listener gets the entry and its
        /// highlight, or OnNothingSelected when there is no such bar.
        /// </summary>
        public void HighlightValue(float x, int dataSetIndex, bool callListener)
        {
            var set = Data != null && dataSetIndex >= 0 && dataSetIndex < Data.DataSetCount ? Data.GetDataSetByIndex(dataSetIndex) as BarDataSet : null;
            var entry = set?.Values.FirstOrDefault(e => e.GetX() == x);
            if (!callListener || listener == null)
                return;
            if (entry == null)
                listener.OnNothingSelected();
            else
                listener.OnValueSelected(entry, new MikePhil.Charting.Highlight.Highlight(entry.GetX(), entry.GetY(), dataSetIndex));
        }
    }
}

namespace MikePhil.Charting.Components
{
    public abstract class ComponentBase : Java.Lang.Object
    {
        public bool Enabled { get; set; } = true;
        /// <summary>
        /// Colour and size start at 0 here; the library starts them at black and 10 dp.
        /// </summary>
        public int TextColor { get; set; }
        public float TextSize { get; set; }
    }

    public class Description : ComponentBase { }

    public class Legend : ComponentBase { }

    public abstract class AxisBase : ComponentBase
    {
        /// <summary>
        /// Defaults to 0 here, not the library's 1.
        /// </summary>
        public float Granularity { get; set; }

        public void SetDrawGridLines(bool enabled) { }

        public void SetDrawAxisLine(bool enabled) { }

        public void SetDrawLabels(bool enabled) { }

        public void SetCenterAxisLabels(bool enabled) { }
    }

    public class XAxis : AxisBase
    {
        /// <summary>
        /// Only Bottom exists here, and it is the default; the library has more positions and
        /// defaults to Top.
        /// </summary>
        public enum XAxisPosition
        {
            Bottom
        }

        public XAxisPosition Position { get; set; }
    }

    public class YAxis : AxisBase
    {
        public float SpaceTop { get; set; }
        public float SpaceBottom { get; set; }
        public int ZeroLineColor { get; set; }
        public float ZeroLineWidth { get; set; }

        public void SetDrawZeroLine(bool enabled) { }
    }
}

namespace MikePhil.Charting.Data
{
    public class Entry : Java.Lang.Object
    {
        readonly float x;
        readonly float y;

        public Entry(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float GetX() => x;

        public float GetY() => y;
    }

    public class BarEntry : Entry
    {
        public BarEntry(float x, float y) : base(x, y) { }
    }

    public class BarDataSet : Java.Lang.Object, IBarDataSet
    {
        public BarDataSet(IList<BarEntry> values, string label)
        {
            Values = values;
            Label = label;
        }

        public IList<BarEntry> Values { get; set; }
        public string Label { get; }
        /// <summary>
        /// Starts empty here; the library's data set starts with one default colour.
        /// </summary>
        public IList<Java.Lang.Integer> Colors { get; set; } = new List<Java.Lang.Integer>();
    }

    public class BarData : Java.Lang.Object
    {
        public BarData(params IBarDataSet[] dataSets)
        {
            DataSets = dataSets.ToList();
        }

        public IList<IBarDataSet> DataSets { get; }
        public int DataSetCount => DataSets.Count;
        /// <summary>
        /// Defaults to 0 here, not the library's 0.85.
        /// </summary>
        public float BarWidth { get; set; }
        public bool HighlightEnabled { get; set; } = true;

        public IBarDataSet GetDataSetByIndex(int index) => DataSets[index];

        public void SetValueTextSize(float size) { }

        public void NotifyDataChanged() { }
    }
}

namespace MikePhil.Charting.Interfaces.Datasets
{
    public interface IBarDataSet { }
}

namespace MikePhil.Charting.Highlight
{
    public class Highlight : Java.Lang.Object
    {
        readonly float x;
        readonly float y;

        public Highlight(float x, float y, int dataSetIndex)
        {
            this.x = x;
            this.y = y;
            DataSetIndex = dataSetIndex;
        }

        public int DataSetIndex { get; }

        public float GetX() => x;

        public float GetY() => y;
    }
}

namespace MikePhil.Charting.Listener
{
    public interface IOnChartValueSelectedListenerSupport
    {
        void OnNothingSelected();
        void OnValueSelected(MikePhil.Charting.Data.Entry e, MikePhil.Charting.Highlight.Highlight h);
    }
}

namespace MikePhil.Charting.Animation
{
    // The app imports this namespace and calls nothing in it.
    internal static class NamespaceMarker { }
}
