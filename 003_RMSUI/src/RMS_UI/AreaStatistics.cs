using System;
using System.Collections.Generic;
using System.Drawing;

namespace RMS_UI
{
    /// <summary>
    /// Statistics of the C-scan (whole scan or selected area): the limits in display units and
    /// the places found below the minimum and above the maximum limit.
    /// </summary>
    public class AreaStatistics
    {
        public float MinimumLimit;
        public float MaximumLimit;
        public List<Common.defect> MinimumList = new List<Common.defect>();
        public List<Common.defect> MaximumList = new List<Common.defect>();

        /// <summary>Points with a value in the last calculation, their smallest, largest and mean value.</summary>
        public int Count;
        public float Minimum;
        public float Maximum;
        public double Mean;
        /// <summary>How many points lay below the minimum and above the maximum limit (the lists hold the extreme ones).</summary>
        public int CountBelow;
        public int CountAbove;

        /// <summary>Empties both lists; the limits stay.</summary>
        public void ClearStatistics()
        {
            MinimumList.Clear();
            MaximumList.Clear();
        }

        /// <summary>
        /// Goes through the points of a layer inside Area (columns Left to Right - 1 and lines Top
        /// to Bottom of the layer, the points that the area export writes; points without a value,
        /// 0, are left out), with each value converted to display units. The
        /// lists get the places (mm, centre of the point) of at most MaximumListed points below the
        /// minimum limit, lowest first, and above the maximum limit, highest first.
        /// </summary>
        public void Calculate(float[] Layer, Rectangle Area, Func<float, float> ToDisplayUnits, int MaximumListed)
        {
            ClearStatistics();
            Count = CountBelow = CountAbove = 0;
            Minimum = float.MaxValue;
            Maximum = float.MinValue;
            double sum = 0;
            int width = (int)(Common.CScanWidth / Common.CScan_SaveEveryPosition);
            for (int line = Math.Max(0, Area.Top); line <= Area.Bottom && (long)line * width < Layer.Length; line++)
            {
                for (int column = Math.Max(0, Area.Left); column < Math.Min(Area.Right, width); column++)
                {
                    int index = line * width + column;
                    if (index >= Layer.Length || Layer[index] == 0)
                        continue;
                    float value = ToDisplayUnits(Layer[index]);
                    Count++;
                    sum += value;
                    Minimum = Math.Min(Minimum, value);
                    Maximum = Math.Max(Maximum, value);
                    Common.defect place = new Common.defect { X = (column + 0.5f) * Common.CScan_SaveEveryPosition, Y = (line + 0.5f) * Common.CScan_VerticalIncrement, Value = value };
                    if (value < MinimumLimit)
                    {
                        CountBelow++;
                        MinimumList.Add(place);
                    }
                    if (value > MaximumLimit)
                    {
                        CountAbove++;
                        MaximumList.Add(place);
                    }
                }
            }
            MinimumList.Sort((a, b) => a.Value.CompareTo(b.Value));
            MaximumList.Sort((a, b) => b.Value.CompareTo(a.Value));
            MinimumList.RemoveRange(Math.Min(MaximumListed, MinimumList.Count), Math.Max(0, MinimumList.Count - MaximumListed));
            MaximumList.RemoveRange(Math.Min(MaximumListed, MaximumList.Count), Math.Max(0, MaximumList.Count - MaximumListed));
            Mean = Count > 0 ? sum / Count : 0;
            if (Count == 0)
                Minimum = Maximum = 0;
        }
    }
}
