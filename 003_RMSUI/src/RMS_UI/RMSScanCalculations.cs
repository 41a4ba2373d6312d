using System;

namespace RMS_UI
{
    class RMSScanCalculations
    {


        public int CalcNumberOfTractorMoves_Whole(double ScanHeadLength, double Sweep, double ProbeWidth,
            double ProbeStep, double offset)
        {
            // The sweep is capped at what the head can cover: its scanable length plus one probe
            // width.
            if( Sweep> ScanHeadLength+ProbeWidth)
            {
                Sweep=(ScanHeadLength+ProbeWidth);
            }


            // Example: Sweep 100, ProbeWidth 10, ProbeStep 20 gives (100 - 5) / 20 = 4.75 steps.
            double RealProbeStep = (Sweep - ProbeWidth / 2.0) / ProbeStep;


            int w = 0;
            // Above 1, a fraction of 0.5 or more rounds up (4.75 gives 5) and less rounds down
            // (4.4 gives 4); at 1 or below it always rounds up, so 0.3 gives 1.
            if ((RealProbeStep > 1.0) && (RealProbeStep - System.Math.Floor(RealProbeStep) >= 0.5))
            {
                w = (int)(System.Math.Ceiling(RealProbeStep));
            }
            else if (RealProbeStep <= 1.0)
            {
                w = (int)(System.Math.Ceiling(RealProbeStep));
            }
            else
            {
                w = (int)(System.Math.Floor(RealProbeStep));
            }

            return w;
        }

        public double CalcNumberOfTractorMoves(double ScanHeadLength, double Sweep, double ProbeWidth, double ProbeStep, double offset)
        {
            if( Sweep> ScanHeadLength+ProbeWidth)
            {
                Sweep=(ScanHeadLength+ProbeWidth);
            }
                
            // Unrounded, so 95 / 20 returns 4.75; callers decide how to round.
            double w = Sweep / ProbeStep;
            return w;
        }

        /// <summary>
        /// This appears to be scanwidth -- used in calls locally, and to get a /12 for display purposes in data entry and the settings
        /// page.  But, it's also used to tell if the extended/wholepicture box needs to be visible in the present orientation, in the scanpg
        /// </summary>
        /// <param name="Sweep"></param>
        /// <param name="ProbeWidth"></param>
        /// <param name="ProbeStep"></param>
        /// <returns></returns>

        public double ScanWidthIsMultipleWithDialog_Data_Entry(double Sweep, double ProbeWidth, double ProbeStep, double offset)
        {
            // Math.Round uses banker's rounding by default, so 2.5 moves becomes 2 and 3.5 becomes
            // 4.
            double numberofmoves = System.Math.Round(CalcNumberOfTractorMoves((int)Common.LengthOfScanHeadScanable - offset, Sweep, ProbeWidth, ProbeStep, offset), 0);
            if (numberofmoves >= 1)
            {
                // Example: 5 moves with ProbeWidth 10 and ProbeStep 20 gives 10 + 4 * 20 = 90, the
                // first probe width plus one step per further move.
                double scanWidth = ((ProbeWidth) + (System.Math.Ceiling(numberofmoves - 1)) * ProbeStep);
                if (scanWidth > (int)Common.LengthOfScanHeadScanable + ProbeWidth)
                {
                    scanWidth = (int)Common.LengthOfScanHeadScanable + ProbeWidth;
                }
                return scanWidth;
            }
            else
            {
                // With fewer than one move, the scan is a single probe pass.
                return ProbeWidth;
            }
        }

        /// <summary>
        /// This function computed if the scanwidth should be 1 step larger (or smaller) than the selection the user selected... and 
        /// returns the ammount that the scanner needs to offset the end of the scan.  This function is still used in the Start Scan 
        /// mechanism, as well as to drive the visibility of the fullpicture/wholepicture control in the settings p
        /// </summary>
        /// <param name="Sweep"></param>
        /// <param name="ProbeWidth"></param>
        /// <param name="ProbeStep"></param>
        /// <returns></returns>
        public double ScanWidthIsMultipleWithDialog_Whole_Picture_Check(double Sweep, double ProbeWidth, double ProbeStep, double offset)
        {
            // The move count is not rounded here, so Ceiling on the next line turns 4.75 moves
            // into 4 whole steps after the first.
            double numberofmoves = CalcNumberOfTractorMoves((int)Common.LengthOfScanHeadScanable, Sweep, ProbeWidth, ProbeStep, offset);
            if (numberofmoves > 1)
            {
                // The offset is taken off the width; for example offset 5, ProbeWidth 10,
                // ProbeStep 20 and 4.75 moves gives -5 + 10 + 4 * 20 = 85.
                double scanWidth = ((-offset + ProbeWidth) + (System.Math.Ceiling(numberofmoves - 1)) * ProbeStep);
                if (scanWidth > (int)Common.LengthOfScanHeadScanable + ProbeWidth)
                {
                    scanWidth = (int)Common.LengthOfScanHeadScanable + ProbeWidth;
                }
                return scanWidth;
            }
            else
            {
                // One move or fewer yields 0 rather than a width.
                return 0;
            }
        }
    }
}
