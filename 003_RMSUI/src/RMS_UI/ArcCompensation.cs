/*
 * Estimates how much of a pipe's circumference a scanner covers as it travels along a circular arc
 * whose centre may sit off the pipe centre. CalculatePipeAndArcCentreOffset uses the per-model
 * constants in RMSArc to find the distance between the two centres for a given pipe size.
 * GetPipeScanLength feeds that offset into a line-and-circle intersection. From it, the method
 * gets the covered angle and the arc length on the pipe.
 */
using System;
using System.Linq;

namespace RMS_UI
{
    class ArcCompensation
    {
        /// <summary>
        /// For model _36To48 with a 1219.2 mm pipe, the design radius is 664.6 and half the tractor
        /// spacing is 255. Both heights are then sqrt(664.6² − 255²) ≈ 613.7, so the offset is 0.
        /// Smaller pipes give a positive offset.
        /// </summary>
        public double CalculatePipeAndArcCentreOffset(double pipeDiameter_mm, RMSArc.ArcModel ARC_model)
        {
            double designPipeRadius;
            double designPipeWithTractorRadius;
            double designArcHalfFocusLength;
            double designPipeToArcCenterOffset;

            double pipeArcHalfFocusLength;
            double halfTractorOffsetSquared;
            double pipeToArcCenterOffset;

            designPipeRadius = RMSArc._Arc_DesignPipeDiameter_in_mm[(int)ARC_model] / 2 + RMSArc._Arc_Tractor_Offset_in_mm[(int)ARC_model];
            designPipeWithTractorRadius = (pipeDiameter_mm / 2 + RMSArc._Arc_Tractor_Offset_in_mm[(int)ARC_model]);
            designArcHalfFocusLength = Math.Sqrt(Math.Pow(designPipeRadius, 2) - Math.Pow(RMSArc._Arc_HorizontalOffsetBetweenTractors_in_mm[(int)ARC_model] / 2, 2));
            pipeArcHalfFocusLength = Math.Pow((designPipeWithTractorRadius), 2);

            // Pythagoras to figure out the height of the offset of both tractors
            // from the centre of the pipe and the center of the arcs.
            //  arccenter        base    pipe center
            //  ----+-------------+-------+
            //       \            |
            //        \           |
            //         \          |
            //          +---------+
            // designArcHalfFocusLength
            //
            // pipeArcHalfFocusLength
            //
            halfTractorOffsetSquared = Math.Pow(RMSArc._Arc_HorizontalOffsetBetweenTractors_in_mm[(int)ARC_model] / 2, 2);

            pipeToArcCenterOffset = 0;
            // If the pipe radius plus the tractor offset is no more than half the tractor spacing,
            // the height stays 0. This avoids taking the square root of a negative number.
            if (pipeArcHalfFocusLength > halfTractorOffsetSquared)
            {
                pipeToArcCenterOffset = Math.Sqrt(pipeArcHalfFocusLength - halfTractorOffsetSquared);
            }

            designPipeToArcCenterOffset = designArcHalfFocusLength - pipeToArcCenterOffset;

            return designPipeToArcCenterOffset;
        }

        public double GetPipeScanLength(double scannerTravelLength, double pipeDiameter_mm, RMSArc.ArcModel ARC_model, ref double ScanAngle)
        {
            //provided inputs
            double ArcToPipeOffset = CalculatePipeAndArcCentreOffset(pipeDiameter_mm, ARC_model);
            double B = Math.Pow(ArcToPipeOffset, 2);

            double X = scannerTravelLength / 2;
            double R = RMSArc._Arc_Diameters_in_mm[(int)ARC_model] / 2;
            double r = (pipeDiameter_mm + 36) / 2;
            double R2 = Math.Pow(r, 2);
            // Travel distance divided by the arc radius gives the angle swept on the arc, in
            // radians.
            double angle_B = X / R;
            // y value
            double y = R * Math.Sin(angle_B);
            // x value
            double x = R * Math.Cos(angle_B);

            double h = ArcToPipeOffset + r;

            double yx = x / y;
            double T2 = Math.Pow(yx, 2);

            double numerator = 1 + T2;

            double A = 1 / numerator;

            // Intersects the line through the arc centre and the arc point with a circle of radius
            // r centred at (0, ArcToPipeOffset). If R2 × numerator is below B, the square root is
            // NaN.
            double sqrt = Math.Sqrt(R2 * numerator - B);

            double part = (yx * ArcToPipeOffset) / numerator;

            double sum = part + A * sqrt;

            double otherpart = (yx * part) + (yx * A * sqrt);

            double a2 = Math.Pow(sum, 2);
            double a3 = Math.Pow((otherpart - h), 2);

            // The chord from the intersection to the circle's top point (0, h), divided by the
            // diameter, is the sine of half the central angle.
            double hsqrt = Math.Sqrt(a2 + a3) / (2 * r);
            double angle_h = 2 * Math.Asin(hsqrt);

            // Gives the covered arc on the bare pipe radius, doubled for both sides of the travel.
            // ScanAngle is that doubled angle in degrees.
            double scanlength = (pipeDiameter_mm / 2) * angle_h * 2;

            ScanAngle = (angle_h / Math.PI) * 180 * 2;
            return scanlength;
        }

    }
}
