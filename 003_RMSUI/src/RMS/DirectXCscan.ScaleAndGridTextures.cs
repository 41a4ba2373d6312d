/*
 * Draws ruler-style scale axes beside a C-scan display with Direct3D lines and text, and fills
 * Direct3D textures with solid values. DrawScale_NoBitmap turns the displayed scan width into a
 * pixel spacing between major ticks. It draws a tick and label per increment along the outline
 * rectangle, then a closing axis line with a caption or end label, and outside inch mode ten minor
 * ticks per increment. DrawScale_Inches_NoBitmap follows the same pattern with major ticks only.
 * The texture methods lock level 0 of a texture, write one value into every texel and unlock it.
 * They all work through fields shared by the partial class (lineVectors, gap, gapIncrement,
 * loopLimit, x_loop, s, data and the texel counters), so two of these calls cannot interleave on
 * one instance without overwriting each other's values.
 */
using System;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Drawing;
using static RMS_UI.CommonDevices;


using static RMS.DirectXCommon;
namespace RMS
{
    public partial class DirectXCscan
    {
        #region scale drawing   
        /// <summary>
        /// Draws one scale along the edge of OutlineRectangle, horizontal or vertical as chosen by
        /// Horizontal. The distance shown is CScanWidth times NumberOfRectangles, or the
        /// ARC-compensated width for a horizontal scale on ARC. Major ticks are increment units
        /// apart, starting from StartLabelValue. The sign of EndOffset selects between two tick
        /// layouts, and Metric chooses inch or millimetre labels. Every failure inside is swallowed
        /// by the catch blocks, so a bad input yields a partial scale or none, not an exception.
        /// </summary>
        private void DrawScale_NoBitmap(System.Drawing.RectangleF OutlineRectangle, bool Horizontal, decimal StartLabelValue, decimal increment, decimal EndOffset, int NumberOfRectangles, RMS_UI.Common.Measurment Metric)
        {
            // A font is created per call from the device and localFontMouse. It is disposed both
            // on the early return and at the end. The outer catch swallows everything, so the
            // final Dispose is reached after any exception too.
            Microsoft.DirectX.Direct3D.Font localFont_scale = new Microsoft.DirectX.Direct3D.Font(d3dDevice, localFontMouse);

            #region
            // Half of one scan step expressed in pixels. Tick positions are shifted by this
            // amount, so the ticks sit half a step away from the rectangle edge.
            decimal HalfOfOneScaleIncrement_vertical;
            decimal HalfOfOneScaleIncrement_horizontal;
            // RectangleNumber stays 0 in this method, so every (RectangleNumber + 1) term below
            // evaluates with 1.
            int RectangleNumber = 0;
            // The sign of StartLabelOffset picks which drawing branch the major tick loop takes
            // for each orientation.
            decimal StartLabelOffset = EndOffset;
            // FinalRecangle is never set to true here, so the tests of the form "FinalRecangle ==
            // false || x_loop != 0" always pass in this method.
            bool FinalRecangle = false;
            decimal CScanDisplayWidth;
            decimal NumberOfPixels_inScanDisction;
            string displayThreeDP;
            decimal LabelValue = 0;
            // Ten minor ticks per major increment; used only in the millimetre minor tick loops
            // near the end.
            int smallScaleDivider = 10;
            #endregion

            try
            {
                #region
                // Size of one labelled block in display units: mmPerInch in inch mode, otherwise
                // 100. The width is split into whole blocks and a remainder with it, and the
                // forwards text offset is scaled by it.
                if (Metric == RMS_UI.Common.Measurment.Inches)
                {
                    NumberOfPixels_inScanDisction = RMS_UI.Utilities.mmPerInch; //mm's in an Inch
                }
                else
                {
                    NumberOfPixels_inScanDisction = 100; //mm's in 10cm
                }

                // Example: CScanWidth 200 with NumberOfRectangles 3 gives a display width of 600.
                // A vertical scale ignores the ARC compensation even on ARC.
                if (RMS_UI.Utilities.isARC() && Horizontal)
                {
                    CScanDisplayWidth = (decimal)RMS_UI.Common.CScanWidth_ARC_compensation;
                }
                else
                {
                    CScanDisplayWidth = (decimal)(RMS_UI.Common.CScanWidth * NumberOfRectangles);
                }
                // Pixels per display unit times half a step. Example: CScan_VerticalIncrement 2,
                // Height 300, width 600 gives 1 × 0.5 = 0.5 px. The horizontal form does the same
                // with CScan_SaveEveryPosition and the Width.
                HalfOfOneScaleIncrement_vertical = ((decimal)RMS_UI.Common.CScan_VerticalIncrement / 2) * ((decimal)OutlineRectangle.Height / CScanDisplayWidth);
                HalfOfOneScaleIncrement_horizontal = ((decimal)RMS_UI.Common.CScan_SaveEveryPosition / 2) * ((decimal)OutlineRectangle.Width / CScanDisplayWidth);

                // A zero width already throws DivideByZeroException in the decimal divisions
                // above, which lands in the outer catch and still reaches the Dispose at the end.
                // A negative width or a non-positive CScanLength returns here.
                if (CScanDisplayWidth <= 0 || RMS_UI.Common.CScanLength <= 0)
                {
                    localFont_scale.Dispose();
                    return;
                }
                #endregion
                // Copies the current text and line colours into the shared brush, pens and
                // colorLine before drawing. colorLine is the value handed by ref to every DrawLine
                // call below.
                TextBrush.Color = RMS_UI.Common.colorText;
                PenScaleColour.Color = RMS_UI.Common.colorLine;
                PenScaleLargeColour.Color = RMS_UI.Common.colorLine;
                colorLine = RMS_UI.Common.colorLine;

                int DifferenceFromDoubleSingleForText;

                #region loop length distances
                // Splits the width into whole blocks and a remainder in units. Example: 650 / 100
                // gives 6 whole blocks, and (6.5 − 6) × 100 leaves DifferenceFromDoubleForText =
                // 50. A width of 600 leaves 0. The remainder is subtracted from forwards labels in
                // the horizontal, positive-offset branch.
                DifferenceFromDoubleSingleForText = (int)(CScanDisplayWidth / NumberOfPixels_inScanDisction);
                DifferenceFromDoubleForText = ((((decimal)(CScanDisplayWidth / NumberOfPixels_inScanDisction)) - DifferenceFromDoubleSingleForText) * NumberOfPixels_inScanDisction);

                // gapOffset is computed only in the vertical branch and is not read again in this
                // method.
                gapOffset = 0;
                if (!Horizontal)//vertical
                {
                    // Pixels between major ticks. Example: Height 300, width 600, increment 100
                    // gives 0.5 × 100 = 50 px. loopLimit is then 600 / 100 = 6, so major ticks run
                    // for x_loop 0 through 6.
                    gapIncrement = ((decimal)OutlineRectangle.Height / CScanDisplayWidth) * increment;

                    gapOffset = ((decimal)OutlineRectangle.Height / CScanDisplayWidth) * StartLabelOffset;

                    int DifferenceFromDoubleSingle; //remove floating point error
                    DifferenceFromDoubleSingle = (int)((CScanDisplayWidth * (RectangleNumber + 1)) / NumberOfPixels_inScanDisction);
                    DifferenceFromDouble = ((((decimal)((CScanDisplayWidth * (RectangleNumber + 1)) / NumberOfPixels_inScanDisction)) - DifferenceFromDoubleSingle) * NumberOfPixels_inScanDisction);
                    //end

                    loopLimit = CScanDisplayWidth / increment;
                    // Minor tick count limit, ten per major increment: 6 major increments give 60.
                    loopLimit_smallScale = loopLimit * smallScaleDivider;
                    DifferenceFromDouble = 0;
                    startOfXloop = 0;

                }
                else //horizontal
                {
                    // Horizontal uses the rectangle width instead. Example: Width 800, display
                    // width 600, increment 100 gives about 133.3 px per tick with loopLimit 6.
                    gapIncrement = ((decimal)OutlineRectangle.Width / CScanDisplayWidth) * increment;
                    loopLimit = CScanDisplayWidth / increment;
                    loopLimit_smallScale = loopLimit * smallScaleDivider;

                    DifferenceFromDouble = 0;
                }
                #endregion


                #region direction of scan compensation
                // LoopMax truncates loopLimit. With a width of 650 and increment 100, loopLimit is
                // 6.5 but major ticks stop at x_loop 6, so a trailing fractional increment gets no
                // major tick.
                int smallScaleX_loop_incr = 1;

                x_loop = startOfXloop;
                int LoopMax = (int)loopLimit;
                smallScaleX_loop_incr = 1;
                LoopMax = (int)loopLimit;
                x_loop = startOfXloop;

                decimal scanDirection_Offset = 0;
                decimal scanDirection_OffsetForText = 0;
                decimal doubleValue = 0;

                // Only forwards travel on a vertical scale gets a shift. The numberOfRectangles
                // and Increment read here are fields, not the method's parameters. IEEERemainder
                // returns x minus Increment times the nearest quotient, so the result can be
                // negative, and only its sign is used to choose the branch.
                if (RMS_UI.Common.DirectionOfTravelCScan_DuringScan == RMS_UI.Common.ScanTravelDirection.Forwards && Horizontal == false)
                {
                    // Example: (2 − 1) × 650 with Increment 100 gives 650 / 100 = 6.5. That rounds
                    // to the even quotient 6, leaving +50, so the positive branch runs.
                    doubleValue = System.Convert.ToDecimal(Math.IEEERemainder((double)((decimal)(numberOfRectangles - 1) * CScanDisplayWidth), (double)Increment));
                    if (doubleValue < 0) //negative
                    {
                        doubleValue = (100 + doubleValue) / 100; // get the fraction e.g. -5 gives 95/100 = 0.95.
                    }
                    else //positive
                    {
                        // The fractional part of loopLimit becomes the shift: IEEERemainder(6.5,
                        // 6) = 0.5. When loopLimit is below 1 its integer part is 0, so loopLimit
                        // itself is used, which avoids a zero divisor.
                        doubleValue = (int)loopLimit == 0 ? loopLimit : (decimal)Math.IEEERemainder((double)loopLimit, (int)loopLimit);
                    }
                    // Example continued: 0.5 × gapIncrement 50 shifts ticks by 25 px, and the text
                    // offset becomes 100 × 0.5 = 50 units.
                    scanDirection_Offset = gapIncrement * doubleValue;
                    scanDirection_OffsetForText = NumberOfPixels_inScanDisction * doubleValue;
                }

                #endregion
                #region DrawScale_NoBitmap - draw top scale axis for LEFT TO RIGHT (PLUS VALUES)
                // Each tick has its own try/catch, so an exception while drawing one tick or label
                // skips only that tick, and the loop carries on.
                for (x_loop = startOfXloop; x_loop <= LoopMax; x_loop += smallScaleX_loop_incr)
                {
                    try
                    {
                        #region
                        if (Horizontal == true)
                        {
                            // Positive offset layout. Each tick spans from 0.75 to 1.0 of the
                            // rectangle's width below its top, and each label is placed at the
                            // rectangle's left edge, centred on the gap.
                            if (StartLabelOffset > 0)
                            {
                                gap = ((x_loop * (gapIncrement))) + HalfOfOneScaleIncrement_horizontal;

                                lineVectors[0].X = (float)gap + (float)scanDirection_Offset + OutlineRectangle.X;
                                lineVectors[0].Y = OutlineRectangle.Y + (float)(OutlineRectangle.Width * 0.75);
                                lineVectors[1].X = (float)gap + (float)scanDirection_Offset + OutlineRectangle.X;
                                lineVectors[1].Y = OutlineRectangle.Y + (float)(OutlineRectangle.Width);

                                CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);

                                if (FinalRecangle == false || x_loop != 0)
                                {
                                    if (RMS_UI.Common.DirectionOfTravelCScan_DuringScan == RMS_UI.Common.ScanTravelDirection.Forwards)
                                    {
                                        // Forwards labels count down. Example: start 0, loopLimit
                                        // 6, increment 100, x_loop 2 gives (int)(0 + 4 × 100) =
                                        // 400. The next step subtracts the whole-number remainder
                                        // times (numberOfRectangles − 1); with remainder 50 and 3
                                        // rectangles, 400 − 100 = 300.
                                        VerticalLabel = (int)(StartLabelValue + (loopLimit - x_loop) * increment); //remove floating point error
                                        VerticalLabel = VerticalLabel - (int)DifferenceFromDoubleForText * (numberOfRectangles - (RectangleNumber + 1));

                                        VerticalLabel = Math.Round(VerticalLabel, 0);
                                        CommonDirectX.Text2D((int)OutlineRectangle.X, (int)(gap - (decimal)(fontToUseScale.Height) / 2) + (int)OutlineRectangle.Y, VerticalLabel.ToString(), RMS_UI.Common.colorText, localFont_scale, currentControl, false);
                                    }
                                    else
                                    {
                                        // Other directions count up from an offset. Example: start
                                        // 0, offset 20, numberOfRectangles 3, x_loop 2, increment
                                        // 100 gives 0 + 20 × 3 + 200 = 260.
                                        VerticalLabel = StartLabelValue + (StartLabelOffset * (numberOfRectangles - (RectangleNumber))) + (x_loop * increment);
                                        VerticalLabel = Math.Round(VerticalLabel, 0);
                                        CommonDirectX.Text2D((int)OutlineRectangle.X, (int)(gap - (decimal)(fontToUseScale.Height) / 2) + (int)OutlineRectangle.Y, VerticalLabel.ToString(), RMS_UI.Common.colorText, localFont_scale, currentControl, false);
                                    }
                                }
                            }
                            else
                            {
                                // Non-positive offset layout. Ticks run from the top down to half
                                // the height, and labels sit near the bottom, 1.9 font heights
                                // above it.
                                gap = (x_loop * gapIncrement) + HalfOfOneScaleIncrement_horizontal;
                                lineVectors[0].X = (float)gap + (float)scanDirection_Offset + OutlineRectangle.X;
                                lineVectors[0].Y = 0 + (float)(OutlineRectangle.Y);
                                lineVectors[1].X = (float)gap + (float)scanDirection_Offset + OutlineRectangle.X;
                                lineVectors[1].Y = (float)(OutlineRectangle.Height * 0.5) + OutlineRectangle.Y;

                                CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                                // Label positions are adjusted with the measured width of
                                // CScanWidth plus "A", a fixed sample string, not the label
                                // itself. Inner ticks shift the text left by half that width, and
                                // the tick equal to loopLimit shifts it by the full width plus 2
                                // so the text ends at the tick. The first tick is unshifted.
                                // x_loop can only equal loopLimit when loopLimit is a whole
                                // number; with 6.5 the last tick gets the half shift.
                                if (x_loop != 0 && x_loop < loopLimit)
                                {
                                    gap = gap - (decimal)(CommonDirectX.MeasureString((RMS_UI.Common.CScanWidth.ToString() + "A").ToString(), fontToUseScale).Width) / 2;
                                }
                                else if (x_loop == loopLimit)
                                {
                                    gap = gap - (decimal)(CommonDirectX.MeasureString((RMS_UI.Common.CScanWidth.ToString() + "A").ToString(), fontToUseScale).Width) - 2;
                                }

                                // Labels are held in millimetres. Inch mode converts them with
                                // mmToInches to 3 decimals, for example 254 mm → 10 in; otherwise
                                // they are rounded to whole units.
                                VerticalLabel = StartLabelValue + ((x_loop) * increment);
                                if (Metric == RMS_UI.Common.Measurment.Inches)
                                {
                                    VerticalLabel = Math.Round(RMS_UI.Utilities.mmToInches(System.Convert.ToDecimal(VerticalLabel)), 3);
                                }
                                else
                                {
                                    VerticalLabel = Math.Round(VerticalLabel, 0);
                                }
                                // A zero label is not drawn, so the origin tick stays unlabelled
                                // on this layout.
                                if (localFont_scale != null && VerticalLabel != 0)
                                {
                                    CommonDirectX.Text2D((int)(gap + (int)OutlineRectangle.X), (int)(OutlineRectangle.Height - ((float)(fontToUseScale.Height) * 1.9) + (int)OutlineRectangle.Y), VerticalLabel.ToString(), RMS_UI.Common.colorText, localFont_scale, currentControl, false);
                                }
                            }

                        }
                        else //vertical
                        {
                            // Forwards vertical scale. Ticks are measured upward from the bottom
                            // edge and span the right half of the rectangle, so label values grow
                            // toward the top.
                            if (RMS_UI.Common.DirectionOfTravelCScan_DuringScan == RMS_UI.Common.ScanTravelDirection.Forwards)
                            {
                                gap = ((x_loop * (gapIncrement))) + HalfOfOneScaleIncrement_vertical;
                                lineVectors[0].X = (float)(OutlineRectangle.Width * 0.5) + OutlineRectangle.X;
                                lineVectors[0].Y = OutlineRectangle.Bottom - (float)gap;
                                lineVectors[1].X = OutlineRectangle.X + OutlineRectangle.Width;
                                lineVectors[1].Y = OutlineRectangle.Bottom - (float)gap;

                                CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                                // gap is reduced by half the sample text width after the tick is
                                // drawn. The label positions below are computed from this reduced
                                // gap.
                                gap = gap - (decimal)(CommonDirectX.MeasureString((RMS_UI.Common.CScanWidth.ToString() + "A").ToString(), fontToUseScale).Width) / 2;

                                // Example: start 0, x_loop 3, increment 100 gives 300, shown as
                                // "300" in millimetres or "11.811" in inches.
                                LabelValue = StartLabelValue + ((x_loop) * increment);
                                if (Metric == RMS_UI.Common.Measurment.Inches)
                                {
                                    LabelValue = Math.Round(RMS_UI.Utilities.mmToInches(System.Convert.ToDecimal(LabelValue)), 3);
                                    displayThreeDP = string.Format("{0:0.###}", LabelValue);
                                }
                                else
                                {
                                    LabelValue = Math.Round(LabelValue, 0);
                                    displayThreeDP = Math.Round(LabelValue, 0).ToString();
                                }
                                // displayThreeDP is only null if a formatting path yields none;
                                // replacing it with an empty string keeps Text2D from receiving
                                // null.
                                if (displayThreeDP == null)
                                {
                                    displayThreeDP = "";
                                }
                                if (localFont_scale != null)
                                {
                                    // A label is drawn only while its top stays below the
                                    // rectangle's top edge, so labels near the top are dropped
                                    // rather than drawn outside the outline. A zero label is
                                    // placed 4 px plus one font height above its tick, and any
                                    // other label two font heights above.
                                    if ((int)(OutlineRectangle.Bottom - (float)gap - (2 * fontToUseScale.Height)) > OutlineRectangle.Top)
                                    {
                                        if (LabelValue == 0)
                                            CommonDirectX.Text2D((int)OutlineRectangle.X, (int)(OutlineRectangle.Bottom - (float)gap - 4 - (fontToUseScale.Height)), displayThreeDP, RMS_UI.Common.colorText, localFont_scale, currentControl, false);
                                        else
                                            CommonDirectX.Text2D((int)OutlineRectangle.X, (int)(OutlineRectangle.Bottom - (float)gap - (2 * fontToUseScale.Height)), displayThreeDP, RMS_UI.Common.colorText, localFont_scale, currentControl, false);
                                    }
                                }
                            }
                            else
                            {
                                if (StartLabelOffset > 0)
                                {
                                    // Reverse vertical scale with a positive offset. Here gap
                                    // moves along X while Y spans 0.75 to 1.0 of the width below
                                    // the top, and half a step is subtracted rather than added.
                                    gap = ((x_loop * (gapIncrement))) - HalfOfOneScaleIncrement_vertical;
                                    lineVectors[0].X = (float)gap + OutlineRectangle.X;
                                    lineVectors[0].Y = (float)(scanDirection_Offset) + OutlineRectangle.Y + (float)(OutlineRectangle.Width * 0.75);
                                    lineVectors[1].X = (float)gap + OutlineRectangle.X;
                                    lineVectors[1].Y = (float)(scanDirection_Offset) + (OutlineRectangle.Y + OutlineRectangle.Width);

                                    CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                                    if (FinalRecangle == false || x_loop != 0)
                                    {
                                        // Same counting-up label rule as the horizontal reverse
                                        // case, with the inch conversion applied. Example: start
                                        // 0, offset 20, 3 rectangles, x_loop 1, increment 100
                                        // gives 160 mm, shown as 6.299 in inch mode.
                                        VerticalLabel = StartLabelValue + ((StartLabelOffset * (numberOfRectangles - (RectangleNumber))) + (x_loop * increment));
                                        if (Metric == RMS_UI.Common.Measurment.Inches)
                                        {
                                            VerticalLabel = Math.Round(RMS_UI.Utilities.mmToInches(System.Convert.ToDecimal(VerticalLabel)), 3);
                                        }
                                        else
                                        {
                                            VerticalLabel = Math.Round(VerticalLabel, 0);
                                        }
                                        CommonDirectX.Text2D((int)OutlineRectangle.X, (int)(gap - (decimal)(fontToUseScale.Height) / 2) + (int)OutlineRectangle.Y + 1, VerticalLabel.ToString(), RMS_UI.Common.colorText, localFont_scale, currentControl, false);
                                    }
                                }
                                else
                                {
                                    // Ticks go downward from the top edge across the right half,
                                    // shifted by scanDirection_Offset. That shift is non-zero only
                                    // when the forwards vertical calculation above produced one.
                                    gap = ((x_loop * (gapIncrement))) + HalfOfOneScaleIncrement_vertical;
                                    lineVectors[0].X = (float)(OutlineRectangle.Width * 0.5) + OutlineRectangle.X;
                                    lineVectors[0].Y = (float)gap + (float)scanDirection_Offset + OutlineRectangle.Y;
                                    lineVectors[1].X = OutlineRectangle.X + OutlineRectangle.Width;
                                    lineVectors[1].Y = (float)gap + (float)scanDirection_Offset + OutlineRectangle.Y;

                                    CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                                    if (x_loop != 0 && x_loop < loopLimit)
                                    {
                                        gap = gap - (decimal)(CommonDirectX.MeasureString((RMS_UI.Common.CScanWidth.ToString() + "A").ToString(), fontToUseScale).Width) / 2;
                                    }
                                    else if (x_loop == loopLimit)
                                    {
                                        gap = gap - (decimal)(CommonDirectX.MeasureString((RMS_UI.Common.CScanWidth.ToString() + "A").ToString(), fontToUseScale).Width) - 2;
                                    }
                                    if (RMS_UI.Common.DirectionOfTravelCScan_DuringScan == RMS_UI.Common.ScanTravelDirection.Forwards)
                                    {
                                        if (Metric == RMS_UI.Common.Measurment.Inches)
                                        {
                                            // In inch mode the labels are rebased so that the last
                                            // major tick reads zero. Example: width 650, text
                                            // offset 50, LoopMax 6, increment 100 gives StartLabel
                                            // 0 mm. x_loop 2 then gives 600 − 200 = 400 mm, or
                                            // 15.748 in.
                                            decimal StartLabel = CScanDisplayWidth - scanDirection_OffsetForText - (LoopMax * increment);
                                            StartLabel = Math.Round(RMS_UI.Utilities.mmToInches(System.Convert.ToDecimal(StartLabel)), 3);
                                            LabelValue = CScanDisplayWidth - scanDirection_OffsetForText - (x_loop * increment);
                                            LabelValue = Math.Round(RMS_UI.Utilities.mmToInches(System.Convert.ToDecimal(LabelValue)), 3);
                                            LabelValue = LabelValue - StartLabel;
                                            displayThreeDP = LabelValue.ToString();
                                            displayThreeDP = string.Format("{0:0.###}", LabelValue);
                                        }
                                        else
                                        {
                                            // In millimetre mode the label counts down from the
                                            // display width less the text offset: 650 − 50 − 2 ×
                                            // 100 = 400.
                                            LabelValue = CScanDisplayWidth - scanDirection_OffsetForText - (x_loop * increment);
                                            displayThreeDP = Math.Round(LabelValue, 0).ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Counting-up label for the other direction: start plus
                                        // x_loop increments, converted to inches to 3 decimals or
                                        // rounded to whole millimetres.
                                        LabelValue = StartLabelValue + ((x_loop) * increment);
                                        if (Metric == RMS_UI.Common.Measurment.Inches)
                                        {
                                            LabelValue = Math.Round(RMS_UI.Utilities.mmToInches(System.Convert.ToDecimal(LabelValue)), 3);
                                            displayThreeDP = string.Format("{0:0.###}", LabelValue);
                                        }
                                        else
                                        {
                                            LabelValue = Math.Round(LabelValue, 0);
                                            displayThreeDP = Math.Round(LabelValue, 0).ToString();
                                        }
                                    }
                                    if (displayThreeDP == null)
                                    {
                                        displayThreeDP = "";
                                    }

                                    if (localFont_scale != null)
                                    {
                                        if (LabelValue == 0)
                                            CommonDirectX.Text2D((int)OutlineRectangle.X, (int)(OutlineRectangle.Y + (float)gap + (float)scanDirection_Offset) - 4, displayThreeDP, RMS_UI.Common.colorText, localFont_scale, currentControl, false);
                                        else
                                            CommonDirectX.Text2D((int)OutlineRectangle.X, (int)(OutlineRectangle.Y + (float)gap + (float)scanDirection_Offset) - 4, displayThreeDP, RMS_UI.Common.colorText, localFont_scale, currentControl, false);
                                    }
                                }

                            }
                        }
                        #endregion
                    }
                    catch
                    {

                    }
                }
                #endregion

                #region DrawScale_NoBitmap - draw further top and left axis scale
                // gapTop records where the closing axis line sits: an X coordinate for a
                // horizontal scale and a Y coordinate for a vertical one. The minor tick loops
                // below compare each tick with it to decide when to stop.
                var gapTop = 0.0f;
                if (Horizontal == true)
                {
                    //top axis line
                    gap = (decimal)(OutlineRectangle.Width - 1);
                    // The closing line is drawn at the right edge (Width − 1) plus half a step,
                    // from the top to 0.8 of the height. It is drawn independently of the loop, so
                    // it appears even when the width is not a whole number of increments.
                    lineVectors[0].X = (float)gap + OutlineRectangle.X + 1 + (float)HalfOfOneScaleIncrement_horizontal;
                    lineVectors[0].Y = 0 + OutlineRectangle.Y;
                    lineVectors[1].X = (float)gap + OutlineRectangle.X + 1 + (float)HalfOfOneScaleIncrement_horizontal;
                    lineVectors[1].Y = (float)(OutlineRectangle.Height * 0.8) + OutlineRectangle.Y;

                    CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                    gapTop = lineVectors[0].X;
                    // The caption is right-aligned 10 px left of the closing line, using the
                    // measured width of the caption plus "A". It is drawn in black rather than the
                    // configured text colour.
                    string scanDistance = "Scan width: " + RMS_UI.Utilities.DisplayMesurment(System.Convert.ToDecimal(CScanDisplayWidth), true, false).ToString() + " " + RMS_UI.Common.MeasurmentCurrentString;
                    gap = gap - (decimal)(CommonDirectX.MeasureString(scanDistance + "A", fontToUseScale).Width) - 10;


                    if (localFont_scale != null)
                    {
                        CommonDirectX.Text2D((int)(gap + (decimal)OutlineRectangle.X), (int)(OutlineRectangle.Height - ((float)(fontToUseScale.Height) * 1.1) + (int)OutlineRectangle.Y), scanDistance, System.Drawing.Color.Black, localFont_scale, currentControl, false);
                    }
                    //end
                }
                else
                {
                    //top axis line

                    gap = 0;
                    if (RMS_UI.Common.DirectionOfTravelCScan_DuringScan == RMS_UI.Common.ScanTravelDirection.Forwards)
                    {
                        // Forwards vertical closing line. It spans the right half at the top edge,
                        // raised by half a step.
                        lineVectors[0].X = (float)(OutlineRectangle.Width * 0.5) + OutlineRectangle.X;
                        lineVectors[0].Y = OutlineRectangle.Top - (float)HalfOfOneScaleIncrement_vertical;
                        lineVectors[1].X = (OutlineRectangle.Width - 1) + OutlineRectangle.X;
                        lineVectors[1].Y = OutlineRectangle.Top - (float)HalfOfOneScaleIncrement_vertical;

                        gapTop = lineVectors[0].Y;

                        CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                        // The top label is the start value plus the full display width. Example:
                        // start 0 and width 600 give "600", or "23.622" in inch mode.
                        LabelValue = StartLabelValue + CScanDisplayWidth;
                        if (Metric == RMS_UI.Common.Measurment.Inches)
                        {
                            LabelValue = Math.Round(RMS_UI.Utilities.mmToInches(System.Convert.ToDecimal(LabelValue)), 3);
                            displayThreeDP = string.Format("{0:0.###}", LabelValue);
                        }
                        else
                        {
                            LabelValue = Math.Round(LabelValue, 0);
                            displayThreeDP = Math.Round(LabelValue, 0).ToString();
                        }
                        CommonDirectX.Text2D((int)OutlineRectangle.X, (int)(OutlineRectangle.Top - 4 - fontToUseScale.Height), displayThreeDP, System.Drawing.Color.Black, localFont_scale, currentControl, false);
                    }
                    else
                    {
                        try
                        {
                            // Reverse vertical closing line. It spans the right quarter at the top
                            // edge, lowered by half a step.
                            lineVectors[0].X = (float)(OutlineRectangle.Width * 0.75) + OutlineRectangle.X;
                            lineVectors[0].Y = (float)gap + OutlineRectangle.Y + (float)HalfOfOneScaleIncrement_vertical;
                            lineVectors[1].X = (OutlineRectangle.Width - 1) + OutlineRectangle.X;
                            lineVectors[1].Y = (float)gap + OutlineRectangle.Y + (float)HalfOfOneScaleIncrement_vertical;
                            gapTop = lineVectors[0].Y;
                            CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                        }
                        catch
                        {

                        }
                        // The end label is drawn only when StartLabelValue is non-zero, and its
                        // value is shown unrounded and unconverted.
                        if (StartLabelValue != 0)
                            CommonDirectX.Text2D((int)OutlineRectangle.X, (int)((float)gap + (float)scanDirection_Offset + OutlineRectangle.Y) - 2, Convert.ToString(StartLabelValue + CScanDisplayWidth), System.Drawing.Color.Black, localFont_scale, currentControl, false);
                    }
                    //end

                }
                #endregion

                #region DrawScale_NoBitmap - draw small scale values inside outline
                // Minor ticks are drawn only in millimetre mode; inch scales get major ticks only.
                if (Metric != RMS_UI.Common.Measurment.Inches)// do we have small steps?
                {
                    #region left to right, millimetres, precision increments
                    if (RMS_UI.Common.DirectionOfTravelCScan_DuringScan == RMS_UI.Common.ScanTravelDirection.Forwards)
                    {
                        // The minor tick limit uses the untruncated loopLimit. Example: loopLimit
                        // 6.5 gives 65, so ticks run for x_loop 0 through 65, each gapIncrement /
                        // 10 apart (5 px when gapIncrement is 50).
                        for (x_loop = 0; x_loop <= loopLimit * smallScaleDivider; x_loop++)
                        {
                            gap = x_loop * (gapIncrement / smallScaleDivider);


                            if (Horizontal == false)
                            {
                                #region left to right, millimetres, precision increments, vertical
                                // Vertical minor ticks cover the right 20% of the width and step
                                // downward from the top edge, raised by half a step.
                                lineVectors[0].X = (OutlineRectangle.Width) + OutlineRectangle.X - (OutlineRectangle.Width * 0.2f);
                                lineVectors[0].Y = (float)gap + OutlineRectangle.Y - (float)HalfOfOneScaleIncrement_vertical;
                                lineVectors[1].X = (OutlineRectangle.Width) * 1 + OutlineRectangle.X - 1;
                                lineVectors[1].Y = (float)gap + OutlineRectangle.Y - (float)HalfOfOneScaleIncrement_vertical;
                                // The loop stops once a tick's Y is above gapTop less half a step.
                                if (lineVectors[0].Y < gapTop - (float)HalfOfOneScaleIncrement_vertical) { break; } //remove overlay of top line axis if width of control not an easy fraction
                                #endregion
                            }
                            else
                            {
                                #region left to right, millimetres, precision increments, horizontal
                                // Horizontal minor ticks run from the top edge to 10% of the
                                // height, shifted right by half a step like the major ticks.
                                lineVectors[0].X = (float)gap + OutlineRectangle.X + (float)HalfOfOneScaleIncrement_horizontal;
                                lineVectors[0].Y = 0 + OutlineRectangle.Y;

                                lineVectors[1].X = (float)gap + OutlineRectangle.X + (float)HalfOfOneScaleIncrement_horizontal;
                                lineVectors[1].Y = ((OutlineRectangle.Height * 0.1f)) + (OutlineRectangle.Y);

                                // The loop stops at the first minor tick past the closing line's
                                // X, so no minor tick is drawn beyond the end of the scale.
                                if (lineVectors[0].X > gapTop) { break; } //remove overlay of top line axis if width of control not an easy fraction
                                #endregion
                            }
                            CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                        }//for (x_loop = 0; x_loop <= loopLimit * smallScaleDivider; x_loop++)
                    }
                    #endregion
                    #region right to left, millimetres, precision increments
                    else
                    {
                        for (x_loop = 0; x_loop <= loopLimit * smallScaleDivider; x_loop++)
                        {
                            gap = x_loop * (gapIncrement / smallScaleDivider);

                            if (Horizontal == false)
                            {
                                #region right to left, millimetres, precision increments, vertical
                                // In the other direction, vertical minor ticks also start at the
                                // top edge but are lowered by half a step, matching the reverse
                                // closing line.
                                lineVectors[0].X = (OutlineRectangle.Width * 0.8f) + OutlineRectangle.X;
                                lineVectors[0].Y = (float)gap + OutlineRectangle.Y + (float)HalfOfOneScaleIncrement_vertical;
                                lineVectors[1].X = (OutlineRectangle.Width - 1) + OutlineRectangle.X;
                                lineVectors[1].Y = (float)gap + OutlineRectangle.Y + (float)HalfOfOneScaleIncrement_vertical;
                                if (lineVectors[0].Y < gapTop - (float)HalfOfOneScaleIncrement_vertical) { break; } //remove overlay of top line axis if width of control not an easy fraction
                                #endregion
                            }
                            else
                            {
                                #region right to left, millimetres, precision increments, horizontal
                                lineVectors[0].X = (float)gap + OutlineRectangle.X + (float)HalfOfOneScaleIncrement_horizontal;
                                lineVectors[0].Y = 0 + (float)OutlineRectangle.Y;

                                lineVectors[1].X = (float)gap + OutlineRectangle.X + (float)HalfOfOneScaleIncrement_horizontal;
                                lineVectors[1].Y = ((OutlineRectangle.Height * 0.1f)) + (float)OutlineRectangle.Y;

                                // Same stopping rule as the forwards case: once a tick passes the
                                // closing line's X, no further minor ticks are drawn.
                                if (lineVectors[0].X > gapTop) { break; } //remove overlay of top line axis if width of control not an easy fraction
                                #endregion
                            }
                            CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                        }//for (x_loop = 0; x_loop <= loopLimit * smallScaleDivider; x_loop++)
                    }
                    #endregion
                }
                #endregion
            }
            catch (Exception)
            {
            }

            // Reached on every path except the early return, which disposes the font itself.
            localFont_scale.Dispose();
        }
        #endregion

        #region scale drawing, inches, NOT USED ONLY WHEN WE USE pixels per mm THAT ARENT IN 100'S OF MM PER 1/4 INCH.
        /// <summary>
        /// Inch-only variant of the scale. It uses CScanWidth alone, not multiplied by a rectangle
        /// count, and the ARC compensation applies here regardless of orientation. The caller
        /// supplies FinalRecangle, RectangleNumber and StartLabelOffset. Unlike DrawScale_NoBitmap,
        /// it applies no half-step shift, no scan direction offset and draws no minor ticks.
        /// </summary>
        private void DrawScale_Inches_NoBitmap(System.Drawing.Rectangle OutlineRectangle, bool Horizontal, decimal StartLabelValue, decimal increment, bool FinalRecangle, int RectangleNumber, decimal StartLabelOffset)
        {
            Microsoft.DirectX.Direct3D.Font localFont_scale = new Microsoft.DirectX.Direct3D.Font(d3dDevice, localFontMouse);
            try
            {
                decimal CScanDisplayWidth;
                if (RMS_UI.Utilities.isARC())
                {
                    CScanDisplayWidth = (decimal)RMS_UI.Common.CScanWidth_ARC_compensation;
                }
                else
                {
                    CScanDisplayWidth = (decimal)RMS_UI.Common.CScanWidth;
                }

                // Here the guard runs before any division by the width, so a zero width returns
                // cleanly, with the font disposed.
                if (CScanDisplayWidth <= 0 || RMS_UI.Common.CScanLength <= 0)
                {
                    localFont_scale.Dispose();
                    return;
                }

                TextBrush.Color = RMS_UI.Common.colorText;
                PenScaleColour.Color = RMS_UI.Common.colorLine;
                PenScaleLargeColour.Color = RMS_UI.Common.colorLine;
                colorLine = RMS_UI.Common.colorLine;

                //remove floating point error
                int DifferenceFromDoubleSingleForText;
                // Whole inches and the leftover millimetres. Example: CScanWidth 60 gives 60 /
                // 25.4 ≈ 2.362, so 2 whole inches and about 0.362 × 25.4 ≈ 9.2 mm left over.
                DifferenceFromDoubleSingleForText = (int)((decimal)RMS_UI.Common.CScanWidth / RMS_UI.Utilities.mmPerInch);
                DifferenceFromDoubleForText = (((((decimal)RMS_UI.Common.CScanWidth / RMS_UI.Utilities.mmPerInch)) - DifferenceFromDoubleSingleForText) * RMS_UI.Utilities.mmPerInch);
                //end

                gapOffset = 0;
                if (!Horizontal)
                {
                    // Example: Height 240, width 60, increment 25.4 gives 4 × 25.4 = 101.6 px per
                    // tick, and loopLimit is 60 / 25.4 ≈ 2.36.
                    gapIncrement = ((decimal)OutlineRectangle.Height / CScanDisplayWidth) * increment;

                    gapOffset = ((decimal)OutlineRectangle.Height / CScanDisplayWidth) * StartLabelOffset;

                    //remove floating point error
                    int DifferenceFromDoubleSingle; //remove floating point error
                    DifferenceFromDoubleSingle = (int)((CScanDisplayWidth * (RectangleNumber + 1)) / RMS_UI.Utilities.mmPerInch);
                    DifferenceFromDouble = ((((decimal)((CScanDisplayWidth * (RectangleNumber + 1)) / RMS_UI.Utilities.mmPerInch)) - DifferenceFromDoubleSingle) * RMS_UI.Utilities.mmPerInch);
                    //end

                    loopLimit = CScanDisplayWidth / increment;
                    DifferenceFromDouble = 0;
                    startOfXloop=0;
                }
                else
                {
                    gapIncrement = ((decimal)OutlineRectangle.Width / CScanDisplayWidth) * increment;
                    loopLimit = CScanDisplayWidth / increment;
                    DifferenceFromDouble = 0;
                }

                //lines every inch
                for (x_loop = startOfXloop; x_loop <= loopLimit; x_loop++)
                {
                    try
                    {
                        // Positive offset layout, with ticks spanning 0.5 to 1.0 of the width
                        // below the top. The continue skips the rest of the iteration once the
                        // tick and its label are drawn.
                        if (StartLabelOffset > 0)
                        {
                            gap = ((x_loop * (gapIncrement)));

                            lineVectors[0].X = (float)gap + OutlineRectangle.X;
                            lineVectors[0].Y = (OutlineRectangle.Y + (OutlineRectangle.Width*0.5f));
                            lineVectors[1].X = (float)gap + OutlineRectangle.X;
                            lineVectors[1].Y = OutlineRectangle.Y + (OutlineRectangle.Width);

                            CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);

                            if (FinalRecangle == false || x_loop != 0)
                            {
                                if (RMS_UI.Common.DirectionOfTravelCScan_DuringScan == RMS_UI.Common.ScanTravelDirection.Forwards)
                                {
                                    // Forwards labels count down, then subtract the leftover
                                    // millimetres (truncated to int) for each remaining rectangle.
                                    // Example: start 0, loopLimit 2, increment 25, x_loop 0,
                                    // leftover 9, 3 rectangles, RectangleNumber 0 gives 50 − 9 × 2
                                    // = 32.
                                    VerticalLabel = (int)(StartLabelValue + (loopLimit - x_loop) * increment);
                                    VerticalLabel = VerticalLabel - (int)DifferenceFromDoubleForText * (numberOfRectangles - (RectangleNumber + 1));

                                    CommonDirectX.Text2D(OutlineRectangle.X, (int)(gap - (decimal)(fontToUseScale.Height) / 2) + OutlineRectangle.Y, Math.Round(VerticalLabel, 0).ToString(), RMS_UI.Common.ColourText, localFont_scale, currentControl, false);
                                }
                                else
                                {
                                    // Counting-up label: start plus the offset for each rectangle
                                    // from RectangleNumber onward, plus x_loop increments, rounded
                                    // when drawn.
                                    VerticalLabel = StartLabelValue + (StartLabelOffset * (numberOfRectangles - (RectangleNumber))) + (x_loop * increment);
                                    CommonDirectX.Text2D(OutlineRectangle.X, (int)(gap - (decimal)(fontToUseScale.Height) / 2) + OutlineRectangle.Y, Math.Round(VerticalLabel, 0).ToString(), RMS_UI.Common.ColourText, localFont_scale, currentControl, false);
                                }

                            }


                            continue;
                        }
                        else
                        {
                            // Non-positive offset layout. Ticks run from the top to 0.4 of the
                            // height, and labels sit 1.9 font heights above the bottom.
                            gap = ((x_loop * (gapIncrement)));
                            lineVectors[0].X = (float)gap + OutlineRectangle.X;
                            lineVectors[0].Y = 0 + OutlineRectangle.Y;
                            lineVectors[1].X = (float)gap + OutlineRectangle.X;
                            lineVectors[1].Y = (float)(OutlineRectangle.Height * 0.4) + OutlineRectangle.Y;

                            CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                            string displayText;

                            /*inch scale calc*/
                            if ((Increment_Inches / Increment_Inches_Default) >= 1)
                            {
                                // Labels show whole inches when Increment_Inches is at least
                                // Increment_Inches_Default, and three decimals otherwise. Example:
                                // a ratio of 0.5 shows 50.8 mm as "2.000".
                                displayText = (Math.Round(RMS_UI.Utilities.mmToInches(System.Convert.ToDecimal(StartLabelValue + ((decimal)x_loop * increment))), 0)).ToString();
                            }
                            else
                            {
                                displayText = (Math.Round(RMS_UI.Utilities.mmToInches(System.Convert.ToDecimal(StartLabelValue + ((decimal)x_loop * increment))),3)).ToString();
                            }

                            // Unlike DrawScale_NoBitmap, the centring uses the measured width of
                            // the label text itself plus "A". The first label starts at its tick,
                            // inner labels are centred on theirs, and the label at a whole-number
                            // loopLimit ends 2 px before its tick.
                            if (x_loop != 0 && x_loop < loopLimit)
                            {
                                gap = gap - (decimal)(CommonDirectX.MeasureString((displayText + "A").ToString(), fontToUseScale).Width) / 2;
                            }
                            else if (x_loop == loopLimit)
                            {
                                gap = gap - (decimal)(CommonDirectX.MeasureString((displayText + "A").ToString(), fontToUseScale).Width) - 2;
                            }

                            CommonDirectX.Text2D((int)gap + OutlineRectangle.X, (int)(OutlineRectangle.Height - ((float)(fontToUseScale.Height) * 1.9)) + OutlineRectangle.Y, displayText.ToString(), RMS_UI.Common.ColourText, localFont_scale, currentControl, false);
                        }

                    }
                    catch (Exception)
                    {
                    }
                }

                //last line
                if (Horizontal == true)
                {
                    // The closing line is drawn at the right edge (Width − 1), from the top to
                    // half the height, with a "Scan distance" caption right-aligned 1 px left of
                    // it.
                    gap = (decimal)(OutlineRectangle.Width - 1);
                    lineVectors[0].X = (float)gap + OutlineRectangle.X;
                    lineVectors[0].Y = 0 + OutlineRectangle.Y;
                    lineVectors[1].X = (float)gap + OutlineRectangle.X;
                    lineVectors[1].Y = (float)(OutlineRectangle.Height * 0.5) + OutlineRectangle.Y;

                    CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                    string scanDistance = "Scan distance: " + RMS_UI.Utilities.DisplayMesurment(System.Convert.ToDecimal(CScanDisplayWidth), true, false).ToString() + " " + RMS_UI.Common.MeasurmentCurrentString;
                    gap = gap - (decimal)(CommonDirectX.MeasureString(scanDistance + "A", fontToUseScale).Width) - 1;

                    CommonDirectX.Text2D((int)gap + OutlineRectangle.X, (int)(OutlineRectangle.Height - ((float)(fontToUseScale.Height) * 1.1)) + OutlineRectangle.Y, scanDistance, RMS_UI.Common.ColourText, localFont_scale, currentControl, false);

                }
                else if (FinalRecangle == true)
                {
                    //top axis line
                    gap = 0;

                    try
                    {
                        // For a vertical scale, only the final rectangle gets a top axis line
                        // across the right quarter of its top edge.
                        lineVectors[0].X = (OutlineRectangle.Width * 0.75f) + (float)OutlineRectangle.X;
                        lineVectors[0].Y = (float)gap + (float)OutlineRectangle.Y;
                        lineVectors[1].X = (OutlineRectangle.Width - 1) + OutlineRectangle.X;
                        lineVectors[1].Y = (float)gap + (float)OutlineRectangle.Y;
                        CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors, ref colorLine, 1, DirectXCommon.LineType.Solid);
                    }
                    catch
                    {
                    }
                    // The end label, start plus width, is drawn only for a non-zero start,
                    // unrounded, at the rectangle's top-left corner.
                    if (StartLabelValue != 0)
                    {
                        if (RMS_UI.Common.DirectionOfTravelCScan_DuringScan == RMS_UI.Common.ScanTravelDirection.Forwards)
                        {
                            CommonDirectX.Text2D((int)OutlineRectangle.X, (int)gap + (int)OutlineRectangle.Y, Convert.ToString(StartLabelValue + CScanDisplayWidth), RMS_UI.Common.ColourText, localFont_scale, currentControl, false);
                        }
                        else
                        {
                            CommonDirectX.Text2D((int)OutlineRectangle.X, (int)gap + (int)OutlineRectangle.Y, Convert.ToString(StartLabelValue + CScanDisplayWidth), RMS_UI.Common.ColourText, localFont_scale, currentControl, false);
                        }
                    }





                }
            }
            catch (Exception)
            {
            }

            // Reached on every path except the early return, which disposes the font itself.
            localFont_scale.Dispose();
        }
        
        #endregion
        #region gridColourToTexture_Shader

        /// <summary>
        /// Sets every texel of mip level 0 to 1.0, which assumes the texture format is one float
        /// per texel. The locked data is exposed as a float[Width, Height] array indexed [x, y].
        /// Any exception, for example a lock that fails, is swallowed, so the caller gets no
        /// signal.
        /// </summary>
        private void gridColourToTexture_Shader(ref Microsoft.DirectX.Direct3D.Texture tex)
        {
            try
            {
                // s and data_shader are shared fields; their values persist after this call and
                // are overwritten by the other texture methods.
                s = tex.GetLevelDescription(0);
                data_shader = (float[,])tex.LockRectangle(typeof(float), 0, LockFlags.None, new int[] { s.Width, s.Height });
                
                
                for (tex_loop_x = 0; tex_loop_x < s.Width; tex_loop_x++)
                {
                    for (tex_loop_y = 0; tex_loop_y < s.Height; tex_loop_y++)
                    {
                        data_shader[tex_loop_x, tex_loop_y] = 1;
                    }
                }
                // Unlocking hands the written texels back to the device; the texture should not be
                // drawn while it is locked.
                tex.UnlockRectangle(0);
            }
            catch (Exception)
            {
            }
        }

        #endregion


        #region gridColourToTexture 
        /// <summary>
        /// Fills the whole texture with one colour chosen from ValueInPosition. The value is scaled
        /// by MeasurmentColourMax: for example 25 against a maximum of 100 gives 0.25, which
        /// ColourClass.getColourValue turns into a colour. A scaled value of exactly zero uses the
        /// background colour instead.
        /// </summary>
        private void gridColourToTexture(ref Microsoft.DirectX.Direct3D.Texture tex)
        {
            try
            {
                colour = ValueInPosition / (float)RMS_UI.Common.MeasurmentColourMax;
                if (colour == 0)
                {
                    gridColourToTexture_colorBackground_uint = colorBackground_uint;
                }
                else
                {
                    // ToArgb packs alpha, red, green and blue into a 32-bit int. The cast to uint
                    // keeps the same bits for the texture's 32-bit texel layout.
                    gridColourToTexture_colorBackground_uint = (uint)ColourClass.getColourValue(colour).ToArgb();
                }

                s = tex.GetLevelDescription(0);
                // Every texel receives the same value, so the result is a single solid tile. Any
                // exception is caught below and the texture keeps whatever it held.
                data = (uint[,])tex.LockRectangle(typeof(uint), 0, LockFlags.None, new int[] { s.Width, s.Height });

                for (tex_loop_x = 0; tex_loop_x < s.Width; tex_loop_x++)
                {
                    for (tex_loop_y = 0; tex_loop_y < s.Height; tex_loop_y++)
                    {
                        data[tex_loop_x, tex_loop_y] = gridColourToTexture_colorBackground_uint;
                    }
                }
                tex.UnlockRectangle(0);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region gridColourToTexture 0ld
        /// <summary>
        /// Fills every texel of level 0 with opaque white, with the same lock, write and unlock
        /// order as the other texture methods.
        /// </summary>
        private void gridColourToTexture_OLD(ref Microsoft.DirectX.Direct3D.Texture tex)
        {
            try
            {
                s = tex.GetLevelDescription(0);
                data = (uint[,])tex.LockRectangle(typeof(uint), 0, LockFlags.None, new int[] { s.Width, s.Height });

                for (tex_loop_x = 0; tex_loop_x < s.Width; tex_loop_x++)
                {
                    for (tex_loop_y = 0; tex_loop_y < s.Height; tex_loop_y++)
                    {
                        data[tex_loop_x, tex_loop_y] = (uint)Color.White.ToArgb();
                    }
                }
                tex.UnlockRectangle(0);
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region RandomColourToTexture
        /// <summary>
        /// Writes FromArgb(255, 255, 255), opaque white, into every texel of level 0. This method
        /// has no try/catch, so a failed lock or write propagates to the caller, unlike the other
        /// texture methods.
        /// </summary>
        private void randomColourToTexture(ref Microsoft.DirectX.Direct3D.Texture tex)
        {
            
            s = tex.GetLevelDescription(0);
            data = (uint[,])tex.LockRectangle(typeof(uint), 0, LockFlags.None, new int[] { s.Width, s.Height });

            for (tex_loop_x = 0; tex_loop_x < s.Width; tex_loop_x++)
            {
                for (tex_loop_y = 0; tex_loop_y < s.Height; tex_loop_y++)
                {
                    // col is fixed at 255 for every texel, so all texels receive the same colour.
                    int col = 255;
                    data[tex_loop_x, tex_loop_y] = (uint)System.Drawing.Color.FromArgb(col, col, col).ToArgb();
                }
            }
            tex.UnlockRectangle(0);

        }
        #endregion
    }
}
