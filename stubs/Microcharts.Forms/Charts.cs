// Stand-in for Microcharts' chart model: holds the entries and settings of a chart; it draws nothing.
using System.Collections.Generic;
using SkiaSharp;

namespace Microcharts
{
    public class ChartEntry
    {
        public ChartEntry(float value)
        {
            Value = value;
        }

        public float Value { get; }
        public SKColor Color { get; set; }
    }

    public enum LineMode
    {
        Straight,
    }

    public enum PointMode
    {
        Square,
    }

    public abstract class Chart
    {
        public IEnumerable<ChartEntry> Entries { get; set; }
    }

    public class LineChart : Chart
    {
        public LineMode LineMode { get; set; }
        public float LineSize { get; set; }
        public PointMode PointMode { get; set; }
        public float PointSize { get; set; }
    }
}
