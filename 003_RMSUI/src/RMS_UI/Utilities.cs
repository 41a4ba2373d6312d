/*
 * Collects helpers the scanner UI shares: stacking scan-section images, converting between
 * millimetres and inches according to Common.MeasurmentDisplayType, estimating scan times,
 * culture-aware formatting of numbers, times and dates, and pipe-diameter and arc-compensation
 * values written into Common. It also holds checks for a second running instance, locked files,
 * free disk space and the screen saver. Most members are static and use private static scratch
 * fields that each call overwrites, so results come from return values, not from those fields. The
 * static constructor fills the vertical-increment timing table before any estimate runs, and the
 * estimate methods combine it with scan-head frequencies from Common.RMSScanConfig. The conversion
 * and display methods also set the shared dp field, so it holds whatever decimal count the last
 * such call chose.
 */
using System;
using System.Collections;

using System.Collections.Generic;

using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using System.Diagnostics;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace RMS_UI
{
    /// <summary>
    /// Mixes static helpers with instance methods; image merging, the screen saver switch, the
    /// single-instance check and the disk-space checks need an instance, and everything else is
    /// called on the type.
    /// </summary>
    internal class Utilities
    {
        #region Declarations

        /// <summary>
        /// Maps a vertical increment (boxed int key 1, 2, 5 or 10) to a per-line vertical time in
        /// seconds (boxed double); lookups must use int keys and cast the result back to double.
        /// </summary>
        private static Hashtable VerticalIncrementHashTable;
        /// <summary>
        /// Scratch result of CalculateScanRemainder, holding the last remainder computed.
        /// </summary>
        private static float MMNotScanned_Horizontal = 0f;
        /// <summary>
        /// These scratch fields, down to TotalNumberOfSeconds, are written by the formatting and
        /// estimate methods on each call before they are read, so no method depends on a value left
        /// by an earlier call.
        /// </summary>
        private static string NumberSeparator;
        private static int fraction;
        private static string[] SplitString;
        private static string[] NumberSeparatorSplit = new string[1];
        private static TimeSpan ElapsedPeriod;
        private static TimeSpan ElapsedPeriod_OFFSET;
        private static DateTime ElapsedTimeOutput;
        private static DateTime ETA;
        private static double TotalNumberOfMilliseconds;
        private static double TotalNumberOfSeconds;
        /// <summary>
        /// Per-line setup time in seconds used by EstimatedTimeofArrivalOLD; TimeForScanSetup below
        /// is the one EstimatedTimeofArrival adds.
        /// </summary>
        private static double TimeForScanSetupOLD = 0.65;
        private static double TimeForScanSetup = 0.0097;

        /// <summary>
        /// Scratch fields for FormatTime and FormatDate, refilled from the current culture on each
        /// call.
        /// </summary>
        private static string TimeSeparator;
        private static string SecondString;
        private static string MinuteString;
        private static string DateSeparator;
        private static string DateString;
        private static string[] DatePattern;

        /// <summary>
        /// Millimetres per inch; the conversion methods below use the same factor as a literal.
        /// </summary>
        public static decimal mmPerInch = 25.4M;

        /// <summary>
        /// Decimal places last chosen by DisplayMesurment or ConvertMesurmentToMM; both overwrite
        /// it on each call, so its value follows the last display setting used.
        /// </summary>
        public static int dp = 2;
        /// <summary>
        /// Returned by DecimalPlaces for millimetre display and used by DisplayMesurment when
        /// OverrideMM is off; dp_imp is returned for inch display.
        /// </summary>
        public static int dp_mm = 3;
        public static int dp_imp = 3;

        #endregion

        #region Constructor

        /// <summary>
        /// Runs once before the first use of any static member or instance, so the timing table
        /// exists before the estimate methods index it.
        /// </summary>
        static Utilities()
        {
            SetupTimeInHashTable();
        }
        #endregion

        #region ExtraFunctions

        /// <summary>
        /// Tests a bit numbered from 1, where bit 1 is the least significant: for b = 6 (binary
        /// 110) bit 1 is false and bits 2 and 3 are true. A bitNumber of 0 shifts by -1, which C#
        /// masks to a shift of 31, so it tests a bit no byte has and returns false.
        /// </summary>
        public static bool GetBit(byte b, int bitNumber)
        {
            return (b & (1 << (bitNumber - 1))) != 0;
        }

        /// <summary>
        /// Loads each file as an image, copies it into a new Bitmap so its stream can be closed,
        /// then stacks the copies top to bottom with MergeImages in the order given. A missing file
        /// makes the FileStream constructor throw, and the exception leaves this method.
        /// </summary>
        public Image MergeImagesFilename(string[] FilenamesForTempFiles)
        {
            Image[] ScanSections = new Image[FilenamesForTempFiles.Length];
            for (int i = 0; i < ScanSections.Length; ++i)
            {
                // Each section is read through a stream that is closed right after it is copied,
                // as an image needs its stream for as long as it is used.
                FileStream StreamToTempFile = new FileStream(FilenamesForTempFiles[i], FileMode.Open);
                using (Image section = Image.FromStream(StreamToTempFile)) { ScanSections[i] = new Bitmap(section); }
                StreamToTempFile.Close();
            }

            Image FinalImage = this.MergeImages(ScanSections);

            ScanSections = null;
            // Dropping the array reference and forcing a collection lets the section copies be
            // reclaimed before the merged image is returned.
            GC.Collect();
            return FinalImage;
        }

        /// <summary>
        /// Stacks the sections vertically into one bitmap as wide as the first section and as tall
        /// as all sections together; an empty array returns null. A section wider than the first
        /// makes SetPixel throw, as the output has no columns past that width. Example: sections of
        /// 640x100 and 640x50 give a 640x150 image whose second section starts at row 100.
        /// </summary>
        public Image MergeImages(Image[] ScanSections)
        {
            if (ScanSections.Length < 1) { return null; }
            int iOutputImageWidth = ScanSections[0].Width;
            int iOutputImageHeight = 0;

            for (int i = 0; i < ScanSections.Length; ++i)
            {
                iOutputImageHeight += ScanSections[i].Height;
            }

            Bitmap FinalImage = new Bitmap(iOutputImageWidth, iOutputImageHeight);

            int iCurrentHeight = 0;

            for (int j = 0; j < ScanSections.Length; ++j)
            {
                // Each section starts where the sections above it end.
                Bitmap bmp1 = new Bitmap(ScanSections[j]);
                for (int xx = 0; xx < ScanSections[j].Width; ++xx)
                {
                    for (int yy = 0; yy < ScanSections[j].Height; ++yy)
                    {
                        // Pixels are copied one at a time, so the time taken grows with the total
                        // pixel count of all sections.
                        FinalImage.SetPixel(xx, iCurrentHeight + yy, bmp1.GetPixel(xx, yy));
                    }
                }
                iCurrentHeight += ScanSections[j].Height;
            }
            return FinalImage;
        }


        /// <summary>
        /// Creates the directory if it does not exist yet; null or an empty string does nothing. A
        /// failure is reported in a message box and not thrown, so callers get no sign that the
        /// directory is missing.
        /// </summary>
        public static void CreateAndCheckDirctory(string DirectoryToCreate)
        {

            if ((DirectoryToCreate == "") || (DirectoryToCreate == null))
            {
                return;
            }
            try
            {
                if (!Directory.Exists(DirectoryToCreate))
                {
                    Directory.CreateDirectory(DirectoryToCreate);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Cannot create directory '" + DirectoryToCreate.ToString() + "'", Common.ApplicationName + ": Permission Error");
            }

        }
        /// <summary>
        /// Returns what is left of ScanWidth after whole steps of ScanResolution, as an int.
        /// Math.IEEERemainder rounds the quotient to the nearest integer, so its result can be
        /// negative, and adding ScanResolution turns it positive. Example: 100 and 30 give 100 -
        /// 3*30 = 10; 110 and 30 give 110 - 4*30 = -10, which becomes -10 + 30 = 20. The remainder
        /// is truncated to an int before the sign check.
        /// </summary>
        public static int CalculateScanRemainder(float ScanWidth, float ScanResolution)
        {
            MMNotScanned_Horizontal = (int)Math.IEEERemainder(ScanWidth, ScanResolution);
            if (MMNotScanned_Horizontal < 0)
            { MMNotScanned_Horizontal = (ScanResolution + MMNotScanned_Horizontal); }

            return (int)MMNotScanned_Horizontal;
        }


        /// <summary>
        /// Inverts each colour channel as 255 minus its value and keeps alpha, so (R 10, G 200, B
        /// 30) becomes (245, 55, 225).
        /// </summary>
        public static Color ColorInvert(Color colorIn)
        {
            return Color.FromArgb(colorIn.A, Color.White.R - colorIn.R, Color.White.G - colorIn.G, Color.White.B - colorIn.B);
        }


        /// <summary>
        /// Fills the anchor points of vertical time per line, in seconds, for increments 1, 2, 5
        /// and 10; both estimate methods read them directly and interpolate for other increments.
        /// </summary>
        private static void SetupTimeInHashTable()
        {
            VerticalIncrementHashTable = new Hashtable(4);

            VerticalIncrementHashTable.Add(1, 0.49);
            VerticalIncrementHashTable.Add(2, 0.52);
            VerticalIncrementHashTable.Add(5, 0.52);
            VerticalIncrementHashTable.Add(10, 0.52);
        }

        /// <summary>
        /// Converts every element of Arr to float when Arr has more than one element. When
        /// defaultValues is null the result is a single 0 and Arr is not read; when Arr has zero or
        /// one element, the defaultValues array itself is returned, so a one-element Arr is never
        /// converted. Example: Arr {"1.5", "2"} with any non-null defaults gives {1.5f, 2f}, the
        /// strings being read in the current culture.
        /// </summary>
        public static float[] FillArraySingle(Array Arr, float[] defaultValues)
        {
            float[] ArrayOfFloat = new float[1] { 0.0f };
            if (defaultValues != null)
            {
                ArrayOfFloat = defaultValues;
                if (Arr.Length > 1)
                {
                    ArrayOfFloat = new float[Arr.Length];

                    for (int i = 0; i < Arr.Length; ++i)
                    {
                        ArrayOfFloat[i] = Convert.ToSingle(Arr.GetValue(i));
                    }
                }
            }
            return ArrayOfFloat;
        }


        /// <summary>
        /// Follows the same rules as FillArraySingle, with Convert.ToInt32 rounding non-integer
        /// numbers to the nearest integer, ties to even, and throwing on strings that are not
        /// integers.
        /// </summary>
        public static int[] FillArrayInteger(Array Arr, int[] defaultValues)
        {
            int[] IntArray = new int[1] { 0 };
            if (defaultValues != null)
            {
                IntArray = defaultValues;
                if (Arr.Length > 1)
                {
                    IntArray = new int[Arr.Length];
                    for (int i = 0; i < Arr.Length; ++i)
                    {
                        IntArray[i] = Convert.ToInt32(Arr.GetValue(i));
                    }
                }
            }

            return IntArray;
        }


        /// <summary>
        /// Follows the same rules as FillArraySingle; with null defaults the result is a
        /// one-element array holding null rather than a zero.
        /// </summary>
        public static string[] FillArrayString(Array Arr, string[] defaultValues)
        {
            string[] StrArray = new string[1];
            if (defaultValues != null)
            {
                StrArray = defaultValues;
                if (Arr.Length > 1)
                {
                    StrArray = new string[Arr.Length];
                    for (int i = 0; i < Arr.Length; ++i)
                    {
                        StrArray[i] = Convert.ToString(Arr.GetValue(i));
                    }
                }
            }
            return StrArray;
        }


        /// <summary>
        /// Splits on any of the given characters and drops empty pieces, so "1,,2," split on ','
        /// gives {"1", "2"}. The result is also kept in the shared SplitString field, which
        /// FormatMeasurmentString overwrites.
        /// </summary>
        public static Array StringToArray(string str, char[] deliminator)
        {
            SplitString = str.Split(deliminator, StringSplitOptions.RemoveEmptyEntries);
            return SplitString;
        }


        /// <summary>
        /// Appends each element's ToString followed by a comma, so {1, 2} gives "1,2," and an empty
        /// array gives an empty string; a null element throws NullReferenceException.
        /// </summary>
        public static string ArrayToString(Array arr, string deliminator)
        {
            string rtnString = "";
            foreach (Object str in arr)
            {
                rtnString = rtnString + str.ToString() + ",";
            }
            return rtnString;
        }


        /// <summary>
        /// Renders a float with at least three decimals and a dot as separator, splitting
        /// number.ToString at the culture's decimal separator: 3 gives "3.000", 2.5 gives "2.500",
        /// 2.25 gives "2.250", and three or more fraction digits return number.ToString unchanged,
        /// with the culture's own separator. A fraction part that cannot be read as an int gives
        /// "0.000".
        /// </summary>
        public static string FormatMeasurmentString(float number)
        {
            // Ensure that the number is rendered according to the current
            // culture.
            NumberSeparator = Application.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            NumberSeparatorSplit[0] = NumberSeparator;

            SplitString = number.ToString().Split(NumberSeparatorSplit, StringSplitOptions.None);
            try
            {
                if (SplitString.Length > 1)
                {

                    // Converting the fraction digits sends any fraction that is not a plain
                    // integer string, such as the "5E-05" part of an exponent form, into the
                    // catch.
                    fraction = Convert.ToInt32(SplitString[1]);
                    if (SplitString[1].Length < 2)
                    {
                        return SplitString[0] + "." + SplitString[1] + "00";
                    }
                    else
                    {
                        if (SplitString[1].Length < 3)
                        {
                            return SplitString[0] + "." + SplitString[1] + "0";
                        }
                        else
                        {
                            return number.ToString();
                        }
                    }
                }
                else
                {
                    return SplitString[0] + ".000";
                }
            }
            catch (Exception ex)
            {
                return "0.000";
            }
        }


        /// <summary>
        /// Returns the span from DTStart to DTStop as a DateTime counted from the zero DateTime, so
        /// its Hour, Minute and Second carry the span for FormatTime. When DTStop is earlier, the
        /// negative span cannot be added to the zero DateTime, Add throws, and the zero DateTime is
        /// returned.
        /// </summary>
        public static DateTime ElapsedTime(DateTime DTStart, DateTime DTStop)
        {
 
            try
            {

                ElapsedPeriod = new TimeSpan((DTStop.Ticks - DTStart.Ticks));

                ElapsedTimeOutput = new DateTime();
                ElapsedTimeOutput = ElapsedTimeOutput.Add(ElapsedPeriod);

                return ElapsedTimeOutput;
            }
            catch (Exception ex)
            {
                return new DateTime();
            }
        }


        /// <summary>
        /// Predicts a scan's duration before it starts, as a DateTime counted from zero. Per line
        /// it adds a setup time, the width divided by the scan-head frequency chosen by
        /// HorizontalIncrement, and a vertical time looked up by VerticalIncrement; it then
        /// multiplies by the line count ScanLength / VerticalIncrement, converts to milliseconds,
        /// adds 22 percent and then 200 ms. A frequency of zero or less returns the zero DateTime.
        /// </summary>
        public static DateTime EstimatedTimeofArrival(float ScanLength, float ScanWidth, float VerticalIncrement, float HorizontalIncrement)
        {
            // Fallback vertical time used when the table lookup throws.
            double VerticalTotalTime = 0.51f;
            // Kept only when HorizontalIncrement matches none of the three ranges below, which
            // happens for NaN.
            int ScanRateHertz = 730;
            try
            {
                // Increments below 0.5 are raised to 0.5, which also keeps the line count finite
                // for zero.
                if (VerticalIncrement < 0.5)
                {
                    VerticalIncrement = 0.5f;
                }
                // The increment is truncated for the switch, so 1.9 uses the entry for 1 and 5.5
                // the entry for 5; only truncated values other than 1, 2, 5 and 10 reach the
                // default.
                switch ((int)VerticalIncrement)
                {
                    case 1:
                        VerticalTotalTime = (double)VerticalIncrementHashTable[(int)VerticalIncrement];
                        break;
                    case 2:
                        VerticalTotalTime = (double)VerticalIncrementHashTable[(int)VerticalIncrement];
                        break;
                    case 5:
                        VerticalTotalTime = (double)VerticalIncrementHashTable[(int)VerticalIncrement];
                        break;
                    case 10:
                        VerticalTotalTime = (double)VerticalIncrementHashTable[(int)VerticalIncrement];
                        break;
                    // Linear interpolation using the slope between the 5 and 10 entries; with the
                    // table as filled those entries are equal, so D is 0 and every default case
                    // gets 0.52. Below 5 the line is anchored at the entry for 2, which 0.5
                    // (truncated to 0), 3 and 4 all use.
                    default:
                        double D = (((double)VerticalIncrementHashTable[10] - (double)VerticalIncrementHashTable[5]) / 5d);

                        if (VerticalIncrement > 10)
                        {
                            VerticalTotalTime = (VerticalIncrement - 10d) * D;
                            VerticalTotalTime += (double)VerticalIncrementHashTable[10];
                        }
                        else if (VerticalIncrement > 5)
                        {
                            VerticalTotalTime = (VerticalIncrement - 5d) * D;
                            VerticalTotalTime += (double)VerticalIncrementHashTable[5];
                        }
                        else if (VerticalIncrement < 5)
                        {
                            VerticalTotalTime = (VerticalIncrement - 2) * D;
                            VerticalTotalTime += (double)VerticalIncrementHashTable[2];
                        }

                        break;

                }
            }
            catch (Exception ex)
            {
                VerticalTotalTime = 0.51f;
            }


            // Up to 0.5 uses scan configuration 2, above 0.5 up to 1 uses configuration 1, and
            // above 1 uses configuration 0.
            if (HorizontalIncrement <= 0.5f)
            {
                ScanRateHertz = Common.RMSScanConfig[2].ScanHeadFrequency;
            }
            else if (HorizontalIncrement <= 1f)
            {
                ScanRateHertz = Common.RMSScanConfig[1].ScanHeadFrequency;
            }
            else if (HorizontalIncrement > 1)
            {
                ScanRateHertz = Common.RMSScanConfig[0].ScanHeadFrequency;
            }
            double CalculateScanRateHertz = (double)ScanRateHertz;

            ETA = new DateTime();

            // Example: width 500, frequency 730 Hz, vertical time 0.49, length 1000 at increment
            // 1: (0.0097 + 500/730 + 0.49) is about 1.1846 s per line, times 1000 lines and 1000
            // is 1,184,632 ms; times 1.22 plus 200 gives about 1,445,450 ms, which FormatTime
            // shows as "24 mins, 05 sec ".
            if (CalculateScanRateHertz > 0)
            {
                TotalNumberOfMilliseconds = 0.0;
                TotalNumberOfMilliseconds = ((TimeForScanSetup) + (ScanWidth / (double)CalculateScanRateHertz));
                TotalNumberOfMilliseconds += (VerticalTotalTime);
                TotalNumberOfMilliseconds *= (ScanLength / VerticalIncrement);
                TotalNumberOfMilliseconds *= 1000;
                TotalNumberOfMilliseconds *= 1.22;
                TotalNumberOfMilliseconds += 200;
                ElapsedPeriod = new TimeSpan(0, 0, 0, 0, (int)TotalNumberOfMilliseconds);
                ETA = ETA.Add(ElapsedPeriod);
            }
            return ETA;
        }


        /// <summary>
        /// Whole-number form of the estimate: same table lookup, the larger TimeForScanSetupOLD,
        /// and a frequency derived from the motor speed settings, without the 22 percent and 200 ms
        /// additions.
        /// </summary>
        public static DateTime EstimatedTimeofArrivalOLD(int ScanLength, int ScanWidth, int VerticalIncrement, int HorizontalIncrement)
        {
            double VerticalTotalTime = 0.51f;
            try
            {
                switch (VerticalIncrement)
                {
                    case 1:
                        VerticalTotalTime = (double)VerticalIncrementHashTable[VerticalIncrement];
                        break;
                    case 2:
                        VerticalTotalTime = (double)VerticalIncrementHashTable[VerticalIncrement];
                        break;
                    case 5:
                        VerticalTotalTime = (double)VerticalIncrementHashTable[VerticalIncrement];
                        break;
                    case 10:
                        VerticalTotalTime = (double)VerticalIncrementHashTable[VerticalIncrement];
                        break;
                    default:
                        double D = ((double)VerticalIncrementHashTable[10] - (double)VerticalIncrementHashTable[5]) / 5;

                        if (VerticalIncrement > 10)
                        {
                            VerticalTotalTime = (VerticalIncrement - 10) * D;
                            VerticalTotalTime += (double)VerticalIncrementHashTable[10];
                        }
                        else if (VerticalIncrement > 5)
                        {
                            VerticalTotalTime = (VerticalIncrement - 5) * D;
                            VerticalTotalTime += (double)VerticalIncrementHashTable[5];
                        }
                        else if (VerticalIncrement < 5)
                        {
                            VerticalTotalTime = (VerticalIncrement - 2) * D;
                            VerticalTotalTime += (double)VerticalIncrementHashTable[2];
                        }

                        break;

                }
            }
            catch (Exception ex)
            {
                VerticalTotalTime = 0.51f;
            }

            // The frequency comes from RMS_Procedures.CalculateTimerFrequencyFromScaningSpeed
            // applied to the sum of the high and low motor speed values in Common.
            double Hertz = RMS_Procedures.CalculateTimerFrequencyFromScaningSpeed(Common.Motor_High_speed_value + Common.Motor_Low_speed_value);
            TotalNumberOfMilliseconds = 0.0;

            TotalNumberOfMilliseconds = ((TimeForScanSetupOLD) + ((double)ScanWidth / Hertz));
            TotalNumberOfMilliseconds += (VerticalTotalTime);
            TotalNumberOfMilliseconds *= (ScanLength / VerticalIncrement);
            TotalNumberOfMilliseconds *= 1000;
            ElapsedPeriod = new TimeSpan(0, 0, 0, 0, (int)TotalNumberOfMilliseconds);
            ETA = new DateTime();
            ETA = ETA.Add(ElapsedPeriod);
            return ETA;
        }


        /// <summary>
        /// Projects the full scan duration from progress so far and returns it as text, scaling the
        /// elapsed time by ScanLength over the distance covered. Example: 30 s elapsed after 250 of
        /// 1000 units gives 120 s, which after the offset below becomes 117 s, shown as "1 min, 57
        /// sec ".
        /// </summary>
        public static string EstimatedTimeofArrival_DataDriven(int ScanLength, float ElapsedDistance, DateTime StartedScan, DateTime Now)
        {
            // Duration keeps the elapsed time positive even if the two times are passed in reverse
            // order.
            ElapsedPeriod = (Now - StartedScan).Duration();

            // A distance below 1 counts as 1, which avoids dividing by zero at the start of a
            // scan; early projections are then the elapsed time times ScanLength.
            if (ElapsedDistance < 1)
            {
                ElapsedDistance = 1;
            }
            TotalNumberOfSeconds = ElapsedPeriod.TotalSeconds * ((double)ScanLength / (double)ElapsedDistance);

            // With no time elapsed there is nothing to project from, and an empty string is
            // returned.
            if (ElapsedPeriod.TotalSeconds > 0)
            {
                // Only whole seconds are kept; any fraction of the projected total is dropped.
                ElapsedPeriod = new TimeSpan(0, 0, 0, (int)TotalNumberOfSeconds, 0);
                if (ElapsedPeriod.TotalSeconds < 0)
                { return ""; }

                ETA = new DateTime();
                ETA = ETA.Add(ElapsedPeriod);
                // Three seconds are taken off the projected total before it is formatted, down to
                // no time left.
                ElapsedPeriod_OFFSET = new TimeSpan(0, 0, 0, 3, 0);
                ETA = ETA.Subtract(ElapsedPeriod_OFFSET < ElapsedPeriod ? ElapsedPeriod_OFFSET : ElapsedPeriod);

                return Utilities.FormatTime(ETA, TimeOutputFormat.Textual);
            }
            return "";
        }

        /// <summary>
        /// Makes the same projection with the same 3-second offset as
        /// EstimatedTimeofArrival_DataDriven but returns the DateTime; cases that give an empty
        /// string there give the zero DateTime here.
        /// </summary>
        public static DateTime EstimatedTimeofArrival_DateTime(int ScanLength, float ElapsedDistance, DateTime StartedScan, DateTime Now)
        {
            ElapsedPeriod = (Now - StartedScan).Duration();

            if (ElapsedDistance < 1)
            {
                ElapsedDistance = 1;
            }
            TotalNumberOfSeconds = ElapsedPeriod.TotalSeconds * ((double)ScanLength / (double)ElapsedDistance);

            if (ElapsedPeriod.TotalSeconds > 0)
            {
                ElapsedPeriod = new TimeSpan(0, 0, 0, (int)TotalNumberOfSeconds, 0);
                if (ElapsedPeriod.TotalSeconds < 0)
                { return new DateTime(); }

                ETA = new DateTime();
                ETA = ETA.Add(ElapsedPeriod);
                ElapsedPeriod_OFFSET = new TimeSpan(0, 0, 0, 3, 0);
                ETA = ETA.Subtract(ElapsedPeriod_OFFSET < ElapsedPeriod ? ElapsedPeriod_OFFSET : ElapsedPeriod);

                return ETA;
            }
            return new DateTime();
        }


        /// <summary>
        /// Formats a DateTime's time of day, usually a duration counted from the zero DateTime, so
        /// its date part is not shown. Seconds always have two digits, minutes get a leading zero
        /// only when there are hours, and hours are never padded. Clock gives "1:05:07", "5:07" or
        /// "00:07" with the culture's time separator; Textual gives "1 hr, 05 mins, 07 sec ", "5
        /// mins, 07 sec " or "07 sec ".
        /// </summary>
        public static string FormatTime(DateTime DT, TimeOutputFormat TOF)
        {
            TimeSeparator = Application.CurrentCulture.DateTimeFormat.TimeSeparator;
            if (DT.Second < 10)
            {
                SecondString = "0" + DT.Second.ToString();
            }
            else
            {
                SecondString = DT.Second.ToString();
            }

            if (DT.Hour != 0)
            {

                if (DT.Minute < 10)
                {
                    MinuteString = "0" + DT.Minute.ToString();
                }
                else
                {
                    MinuteString = DT.Minute.ToString();
                }
            }
            else
            {
                MinuteString = DT.Minute.ToString();
            }

            string strHour;
            string strMin;
            string strSec;
            // The hour and minute words switch to the singular only when their count is exactly 1.
            if (DT.Hour != 1)
            {
                strHour = " hrs, ";
            }
            else
            {
                strHour = " hr, ";
            }

            if (DT.Minute != 1)
            {
                strMin = " mins, ";
            }
            else
            {
                strMin = " min, ";
            }

            if (DT.Second != 1)
            {
                strSec = " sec ";
            }
            else
            {
                strSec = " sec ";
            }


            if (DT.Hour == 0)
            {
                if (TOF == TimeOutputFormat.Clock)
                {
                    if (DT.Minute == 0)
                    {
                        return "00" + TimeSeparator + SecondString;
                    }
                    else
                    { return MinuteString + TimeSeparator + SecondString; }
                }
                else
                {
                    if (DT.Minute == 0)
                    {
                        return SecondString + strSec;
                    }
                    else
                    { return MinuteString + strMin + SecondString + strSec; }
                }
            }
            else
            {
                if (TOF == TimeOutputFormat.Clock)
                {
                    return DT.Hour.ToString() + TimeSeparator + MinuteString + TimeSeparator + SecondString;
                }
                else
                {
                    return DT.Hour.ToString() + strHour + MinuteString + strMin + SecondString + strSec;
                }
            }

        }


        /// <summary>
        /// Finds the largest and smallest non-zero values, skipping zeros in both passes. MaxVal
        /// starts at 0, so it stays 0 when no value is positive, and MinVal starts from MaxVal.
        /// Example: {0, 4, 2, 7} gives 7 and 2; an empty or all-zero array gives 0 and 0.
        /// </summary>
        public static void GetMaxMin(float[] Data, out float MaxVal, out float MinVal)
        {
            MaxVal = 0f;
            for (int i = 0; i < Data.GetLength(0); ++i)
            {
                if (Data[i] != 0f)
                {
                    if (MaxVal < Data[i])
                    {
                        MaxVal = Data[i];
                    }
                }
            }

            MinVal = MaxVal;
            for (int i = 0; i < Data.GetLength(0); ++i)
            {
                if (Data[i] != 0f)
                {
                    if (MinVal > Data[i])
                    {
                        MinVal = Data[i];
                    }
                }
            }
        }


        /// <summary>
        /// Builds the date in the culture's short-date order without leading zeros, so a dd/MM/yyyy
        /// pattern gives day/month/year with single-digit days and months unpadded. The pattern is
        /// split on the separator's first character, each part is chosen by its first letter (d, m
        /// or y, case ignored), and every part, recognised or not, is followed by the separator.
        /// </summary>
        public static string FormatDate(DateTime DT)
        {

            DateSeparator = Application.CurrentCulture.DateTimeFormat.DateSeparator.ToString();

            DatePattern = Application.CurrentCulture.DateTimeFormat.ShortDatePattern.Split(DateSeparator[0]);
            DateString = "";
            foreach (string str in DatePattern)
            {
                switch (str.Substring(0, 1).ToLower())
                {
                    case "d":
                        DateString += DT.Day.ToString();
                        break;
                    case "m":
                        DateString += DT.Month.ToString();
                        break;
                    case "y":
                        DateString += DT.Year.ToString();
                        break;
                }

                DateString += DateSeparator;
            }

            // Removes the separator added after the last part; one character is removed, so the
            // whole separator goes only when it is one character long.
            return DateString.Remove(DateString.Length - 1);

        }
        #endregion

        #region MeasurmentsConversion

        /// <summary>
        /// Rounds the millimetres to three places and divides by 25.4 without rounding the result,
        /// so 10 mm gives 0.3937007874...; any exception yields 0.
        /// </summary>
        public static decimal mmToInches1(decimal mm)
        {
            try
            {
                mm = Math.Round(mm, 3);
                return (mm / 25.4M);
            }
            catch (Exception ex)
            {
                return 0M;
            }

        }

        /// <summary>
        /// Rounds the argument to three places and multiplies it by 25.4; an overflow of the
        /// decimal product is caught and yields 0.
        /// </summary>
        public static decimal InchesTomm1(decimal mm)
        {
            try
            {
                mm = Math.Round(mm, 3);
                return (mm * 25.4M);
            }
            catch (Exception ex)
            {
                return 0M;
            }

        }
        /// <summary>
        /// Inches rounded to three places, so 10 mm gives 0.394.
        /// </summary>
        public static decimal mmToInches(decimal mm)
        {
            return Math.Round(mmToInches1(mm), 3);
        }
        /// <summary>
        /// Millimetres rounded to two places, so 36 gives 914.4 and 48 gives 1219.2.
        /// </summary>
        public static decimal InchesTomm(decimal mm)
        {
            return Math.Round(InchesTomm1(mm), 2);
        }

        /// <summary>
        /// Any display type other than the two listed falls back to the millimetre count.
        /// </summary>
        public static int DecimalPlaces()
        {
            switch (Common.MeasurmentDisplayType)
            {
                case Common.Measurment.Millimeters:
                    {
                        return dp_mm;
                    }
                case Common.Measurment.Inches:
                    {
                        return dp_imp;
                    }
            }
            return dp_mm;
        }

        /// <summary>
        /// Converts a stored millimetre value to the display unit and optionally rounds it. For
        /// inch display the value is converted and rounded to three places and dp becomes 3; for
        /// millimetres with OverrideMM, values of 1 or more get 0 places and smaller ones 3,
        /// otherwise dp_mm is used. Example with OverrideMM: 12.345 gives 12 and 0.4567 gives
        /// 0.457; in inches, 12.7 gives 0.5. Without Rounding the converted value is returned as
        /// is, though dp is still set.
        /// </summary>
        public static decimal DisplayMesurment(decimal Measure, bool Rounding, bool OverrideMM)
        {
            decimal OutNumber;

            switch (Common.MeasurmentDisplayType)
            {
                case Common.Measurment.Millimeters:
                    {
                        if (OverrideMM)
                        {
                            if (Measure >= 1)
                            {
                                dp = 0;
                            }
                            else
                            {
                                dp = 3;
                            }
                        }
                        else
                        {
                            dp = dp_mm;
                        }
                        break;
                    }
                case Common.Measurment.Inches:
                    {
                        dp = 3;
                        Measure = mmToInches1(Measure);
                        Measure =  Math.Round(Measure, 3);
                        break;
                    }
            }

            if (Rounding)
            {
                try
                {
                    // Decimal Math.Round rounds midpoints to even, so 2.5 at 0 places gives 2.
                    OutNumber = Math.Round(Measure, dp);
                }
                catch (Exception ex)
                {
                    OutNumber = 0M;
                }
            }
            else
            {
                return Measure;
            }
            return OutNumber;
        }
        

        /// <summary>
        /// Multiplies the diameter by pi to 14 decimal places, so 100 mm gives 314.159265358979.
        /// </summary>
        public static decimal CalculateCircuferenceFromPipeDiameter(decimal PipeDiameterInMM)
        {
            return (PipeDiameterInMM * 3.14159265358979M);
        }

        /// <summary>
        /// Inverse of the circumference calculation, using the same value of pi.
        /// </summary>
        public static decimal CalculatePipeDiameterFromCircumference(decimal CircumferenceInMM)
        {
            return (CircumferenceInMM / 3.14159265358979M);
        }

        /// <summary>
        /// Stores in Common the scan width measured along the pipe, its ratio to Width and the pipe
        /// angle. For the two arc models ArcCompensation.GetPipeScanLength computes the length and
        /// fills Angle by reference; any other head keeps Width, a ratio of 1 and an angle of 0. A
        /// Width of 0 makes the ratio a double division by zero, giving NaN or infinity rather than
        /// an exception.
        /// </summary>
        public static void CalculateArcCompensation(double Width, double PipeDiameter)
        {
            double Angle = 0.0;

            if (Common.LengthOfScanHeadScanable == Common.ScanHeadModel.RMS_ARC_36_48 || Common.LengthOfScanHeadScanable == Common.ScanHeadModel.RMS_ARC_24_36)
            {
                RMS_UI.ArcCompensation Arc = new ArcCompensation();
                // Each arc head model uses its own arc for the scan-length calculation.
                RMS_UI.RMSArc.ArcModel Model = Common.LengthOfScanHeadScanable == Common.ScanHeadModel.RMS_ARC_24_36 ? RMS_UI.RMSArc.ArcModel._24To36 : RMS_UI.RMSArc.ArcModel._36To48;
                Common.CScanWidth_ARC_compensation = Arc.GetPipeScanLength(Width, Convert.ToDouble(PipeDiameter), Model, ref Angle);
            }
            else
            {
                Common.CScanWidth_ARC_compensation = (double)Width;
            }

            Common.CScanWidth_ARC_distanceRatio = Common.CScanWidth_ARC_compensation / Width;
            Common.PipeScanAngle = Angle;
        }



        /// <summary>
        /// Clamps a diameter in millimetres to the range of the current arc head: 914.4 to 1219.2
        /// mm (36 to 48 inches) or 609.6 to 914.4 mm (24 to 36 inches); any other head returns
        /// 1219.2 mm whatever was passed. Example: 1000 mm on the 24-36 model becomes 914.4.
        /// </summary>
        public static decimal CheckPipeDiameter(decimal PipeDiameterInMM)
        {
            decimal ChangedPipe;

            if (Common.LengthOfScanHeadScanable == Common.ScanHeadModel.RMS_ARC_36_48)
            {
                ChangedPipe = PipeDiameterInMM;
                if (ChangedPipe <= Utilities.InchesTomm(36M)) { ChangedPipe = Utilities.InchesTomm(36M); }

                if (ChangedPipe >= Utilities.InchesTomm(48M)) { ChangedPipe = Utilities.InchesTomm(48M); }
            }
            else if (Common.LengthOfScanHeadScanable == Common.ScanHeadModel.RMS_ARC_24_36)
            {
                ChangedPipe = PipeDiameterInMM;
                if (ChangedPipe <= Utilities.InchesTomm(24M)) { ChangedPipe = Utilities.InchesTomm(24M); }

                if (ChangedPipe >= Utilities.InchesTomm(36M)) { ChangedPipe = Utilities.InchesTomm(36M); }
            }
            else
            {
                ChangedPipe = Utilities.InchesTomm(48M);
            }


            return ChangedPipe;
        }

        /// <summary>
        /// True for the two arc head models, the same test CalculateArcCompensation and
        /// CheckPipeDiameter make.
        /// </summary>
        public static bool isARC()
        {
            if (Common.LengthOfScanHeadScanable == Common.ScanHeadModel.RMS_ARC_36_48 || Common.LengthOfScanHeadScanable == Common.ScanHeadModel.RMS_ARC_24_36) { return true; }

            return false;
        }


        /// <summary>
        /// Reads a measurement entered in the display unit and returns millimetres. "UNASSIGNED"
        /// gives 0, and any conversion failure, including a null object, also gives 0 through the
        /// catch. The value is first truncated to four decimal places, so 1.23456 becomes 1.2345.
        /// </summary>
        public static decimal ConvertMesurmentToMM(object Measure_Object, bool Rounding)
        {

            int IROUND = 10000;
            try
            {
                if (Measure_Object.ToString() == "UNASSIGNED")
                {
                    return 0.0M;
                }
 
                decimal Measurement = Convert.ToDecimal(Measure_Object);

                Measurement = Math.Truncate(Measurement * IROUND) / IROUND;
                switch (Common.MeasurmentDisplayType)
                {
                    case Common.Measurment.Millimeters:
                        {
                            dp = 2;
                            break;
                        }
                    case Common.Measurment.Inches:
                        {
                            dp = 3;
                            Measurement = Utilities.InchesTomm(Measurement);
                            // After conversion, a value just under a whole millimetre is raised
                            // towards it: IEEERemainder by 1 is negative when the fraction is
                            // above 0.5, and gaps smaller than 0.2 are closed. Example: 0.9783
                            // inches gives 24.85 mm, the remainder is about -0.15, and the result
                            // rounds to 25; 38.1 mm has remainder 0.1 and is left alone.
                            double IEEERemainder = Math.IEEERemainder((double)Measurement, 1);
                            if (IEEERemainder < 0 && IEEERemainder > -0.2)
                            {
                                Measurement += (decimal)Math.Abs(IEEERemainder);
                            }

                            break;
                        }
                }

                string lol = Measurement.ToString();

                // With Rounding, millimetre input is rounded to 2 places and inch input, now in
                // millimetres, to 3; without it both are rounded to 3.
                if (Rounding)
                {
                    return Math.Round(Measurement, dp);
                }
                else
                {
                    return Math.Round(Measurement,3);
                }
            }
            catch (Exception ex)
            {
                return 0.0M;
            }
        }

        #endregion

        #region Screensaver

        /// <summary>
        /// Method to deactivate the screen save feature.
        /// </summary>
        ///
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern bool SystemParametersInfo(
       int uAction,
       bool uParam,
       int lpvParam,
       int fuWinIni);
        /// <summary>
        /// Second overload of the same Win32 call: the one above passes the new on/off state as a
        /// bool for setting, while this one takes a bool by reference so the current state can be
        /// read back.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern bool SystemParametersInfo(
       int uAction,
       int uParam,
       ref bool lpvParam,
       int fuWinIni);
        /// <summary>
        /// SystemParametersInfo action codes for setting and reading whether the screen saver is
        /// active.
        /// </summary>
        private const int SPI_SETSCREENSAVEACTIVE = 17;
        private const int SPI_GETSCREENSAVEACTIVE = 16;

        /// <summary>
        /// Turns the screen saver off when the system reports it active and never turns it on. A
        /// fuWinIni of 0 applies the change to the current session without writing it to the user
        /// profile.
        /// </summary>
        public void ScreenSaverToggle()
        {
            bool Check = true;
            SystemParametersInfo(SPI_GETSCREENSAVEACTIVE, 0, ref Check, 0);
            if (Check)
            {
                SystemParametersInfo(SPI_SETSCREENSAVEACTIVE, false, 0, 0);
            }
        }
        #endregion

        #region IsAppRunning

        /// <summary>
        /// Counts processes named like this executable's module without its extension; the current
        /// process is one of them, so more than one means another copy is running, which is
        /// reported in a message box and returns true.
        /// </summary>
        public bool IsAppRunning()
        {
            if (Process.GetProcessesByName(Path.GetFileNameWithoutExtension(Process.GetCurrentProcess().MainModule.ModuleName)).Length > 1)
            {
                MessageBox.Show("Rapid Motion Scanner already running, Only one instance can be run", Common.ApplicationName + ": ", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return true;
            }
            else { return false; }

        }
        #endregion

        /// <summary>
        /// Treats the file as locked when it cannot be opened for exclusive read and write. Every
        /// IOException gives true, including a missing file, since FileNotFoundException is an
        /// IOException; other exceptions such as UnauthorizedAccessException reach the caller. The
        /// test stream is closed in the finally block either way.
        /// </summary>
        public static bool IsFileLocked(FileInfo file)
        {
            FileStream stream = null;

            try
            {
                stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch (IOException)
            {
                //the file is unavailable because it is:
                //still being written to
                //or being processed by another thread
                //or does not exist (has already been processed)
                return true;
            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// Checks to see if the units local hard drive meets the minimum available space required for performing a scan.
        /// It is possible to quickly fill with Ascan_Hi_Res data if a lot of long scans are taken,
        /// Thus it is necessary to monitor the unused drive space before committing to an additional scans.
        /// </summary>
        /// <returns>True is space available, False if not.</returns>
        public bool CheckAvailableDiskSpaceForScan()
        {
            // Checks the root of the drive holding the running assembly.
            string strRootPath = Path.GetPathRoot(Assembly.GetExecutingAssembly().Location);
            return CheckAvailableDiskSpace(strRootPath);
        }

        /// <summary>
        /// Compares the size from AscanFileSize on the settings form's cScanControls1 with the free
        /// space on RootPath. With no settings form open it returns false without checking; equal
        /// required and free space passes.
        /// </summary>
        public bool CheckAvailableDiskSpace(string RootPath)
        {
            long lngAvailableRequiredDiskSpace = 0;
            if(Program.ParentForm.ChildForm_CScanSettings_Form != null)
            {
                lngAvailableRequiredDiskSpace = Program.ParentForm.ChildForm_CScanSettings_Form.cScanControls1.AscanFileSize();
                DriveInfo allDrives = new DriveInfo(RootPath);
                long lngAvailableFreeSpace = allDrives.AvailableFreeSpace;
                if (lngAvailableRequiredDiskSpace > lngAvailableFreeSpace)
                {
                    // The shortfall is shown in units of 1,000,000 bytes using long division that
                    // drops the remainder: needing 3,500,000,000 bytes with 1,200,000,000 free
                    // shows 2,300 MB.
                    MessageBox.Show(
                    "There is not enough available disk space to perform the scan."
                    + Common.CrLf
                    + Common.CrLf
                    + "Please free an additional "
                    + Math.Abs((lngAvailableFreeSpace - lngAvailableRequiredDiskSpace) / 1000000).ToString("n0") + " MB on " + RootPath,
                    Common.ApplicationName + ": ", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
            return false;
        }
    }
}
