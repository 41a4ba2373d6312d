/*
 * Draws one frame of the C-scan view with Managed DirectX and then updates the A-scan for the
 * position under the mouse. Render refuses to draw during initialisation, while a device is
 * missing or disposed, or on an overlapping call. Otherwise it works under Render_lock: it builds
 * the colour-scale textures, filters the data, and draws the grid, selections, scales, B-scan
 * strips, crosshairs and settings warning between BeginScene and EndScene/Present. The helpers
 * below draw the B-scan border, the warning banner and the C-scan outline. The Common statics,
 * such as the mouse and hover positions and the measurement value, are shared by these calls, so
 * some are overwritten around a call and put back afterwards. An exception during drawing disposes
 * the device, and the next call then goes through the recovery path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using RMS_UI;

namespace RMS
{
    public partial class DirectXCscan
    {
        /// <summary>
        /// Returns false when no frame was drawn because of initialisation, a missing or disposed
        /// device, an overlapping call, a failed grid draw or a failed B-scan strip draw. Returns
        /// true after a frame is presented, when DeviceLostFlag skips drawing, and after an
        /// exception in which the device was disposed.
        /// </summary>
        public bool Render()
        {
            // While initialisation blocks DirectX resets, no frame is drawn and the drawing flag
            // is cleared, so a later call is not treated as overlapping.
            if (Common.StopResetingDirectXDuringInitialisation)
            {
                CurrentlyDrawing = false;
                return false;
            }

            // If d3dDevice doesn't exist
            if (d3dDevice == null)
            {
                // The flags below are raised and the textures rebuilt, but this call still returns
                // false, so the first frame after recovery comes from the next Render call.
                CurrentlyDrawing = false;

                // try to get it back

                AttemptDeviceRecovery();

                Common.RefreshCScan = true;

                // The rainbow axis trigger is raised only when the rainbow B-scan view is on.
                if (Common.Show_BScan_Rainbow)
                {
                    Common.RainbowAxis_Trigger = true;
                }

                setupTextures(false);
                Common.resetAScanFont = true;

                return false;
            }

            // Device probably lost, can exist but isn't valid.
            if (d3dDevice.Disposed)
            {
                // A disposed but non-null device is not recovered here. Recovery only starts once
                // d3dDevice is null, which the catch at the end of Render produces.
                CurrentlyDrawing = false;
                return false;
            }

            //If the c-scan rendering is being called again
            //then exit rendering, prevents double rendering.
            if (CurrentlyDrawing)
            {
                // A call that finds the flag already set clears it and draws nothing. The call
                // after that one therefore draws normally, instead of staying blocked if a
                // previous frame never cleared the flag.
                CurrentlyDrawing = false;
                return false;
            }

            // Render_lock serialises whole frames, including the texture swap and the
            // BeginScene/EndScene pair, between threads that call Render.
            lock (Render_lock)
            {
                CurrentlyDrawing = true;

                try
                {
                    // When the device is flagged as lost, the whole frame is skipped and the
                    // method still falls through to return true.
                    if (!CommonDirectX.DeviceLostFlag)
                    {
                        // d3dDevice is checked again once the lock is held, before any device call
                        // is made.
                        if (d3dDevice == null)
                        {
                            CurrentlyDrawing = false;
                            return false;
                        }

                        // Both colour-scale textures are created on every frame and disposed near
                        // the end of the frame. An early return or an exception between here and
                        // the disposal leaves that frame's textures to be disposed on the next frame.
                        ColorTemp_BScan = Common.ColourScale_BScan;

                        // The previous frame's texture is disposed only if it still exists and is
                        // live, so a texture already disposed at the end of the last frame is not
                        // disposed twice.
                        if (ScaleTex_BScan != null && !ScaleTex_BScan.Disposed) ScaleTex_BScan.Dispose();
                        ScaleTex_BScan = new Texture(d3dDevice, ColorTemp_BScan, Usage.None, DataPool);
                        ColorTemp = Common.ColourScale;

                        if (ScaleTex != null && !ScaleTex.Disposed) ScaleTex.Dispose();
                        ScaleTex = new Texture(d3dDevice, ColorTemp, Usage.None, DataPool);

                        // The vertex format set below is TransformedTextured, i.e. pre-transformed
                        // screen-space vertices, so fixed-function lighting is switched off and
                        // colour comes from textures and vertex data.
                        d3dDevice.RenderState.ZBufferEnable = true;
                        d3dDevice.RenderState.Lighting = false;

                        // DrawingMode is set to Solid immediately before the switch, so the Solid
                        // case is the one taken on each frame.
                        Common.DrawingMode = Common.DrawType.Solid;
                        switch (Common.DrawingMode)
                        {
                            case Common.DrawType.Point:
                                {
                                    d3dDevice.RenderState.FillMode = FillMode.Point;
                                    break;
                                }

                            case Common.DrawType.Wireframe:
                                {
                                    d3dDevice.RenderState.FillMode = FillMode.WireFrame;
                                    break;
                                }

                            case Common.DrawType.Solid:
                                {
                                    d3dDevice.RenderState.FillMode = FillMode.Solid;
                                    break;
                                }
                            default:
                                {
                                    d3dDevice.RenderState.FillMode = FillMode.Solid;
                                    break;
                                }
                        }

                        d3dDevice.RenderState.AlphaBlendEnable = false;

                        // The cull mode is set through the raw integer form of SetRenderState
                        // instead of the typed RenderState property.
                        d3dDevice.SetRenderState(RenderStates.CullMode, 1);


                        // Only the render target is cleared, to the 2D background colour; the
                        // depth and stencil flags are not passed to Clear.
                        d3dDevice.Clear(ClearFlags.Target, Common.colorBackground_2D, 1.0f, 0);

                        // Display FVF flags
                        d3dDevice.VertexFormat = CustomVertex.TransformedTextured.Format;
                        // The filtered-data counter is reset before both filters run, and both
                        // filters run before BeginScene, so the drawing calls below see freshly
                        // filtered data on every frame.
                        datafiltered = 0;

                        FilterData();
                        FilterDataLowPass();

                        // Passing false makes DrawGrid rebuild its grid vertices on every frame
                        // instead of reusing ones set up earlier.
                        AlreadySetupGridVerticies = false;

                        d3dDevice.BeginScene();

                        // If the grid cannot be drawn, the scene is ended without Present, so
                        // nothing from this frame is shown.
                        if (!DrawGrid(AlreadySetupGridVerticies))
                        {
                            CurrentlyDrawing = false;
                            d3dDevice.EndScene();
                            return false;
                        }


                        // Area and line selections are drawn after the grid, so they appear on top
                        // of it.
                        DrawAreaSelection();

                        DrawLineSelection();


                        //Center outline around c-scan area, not around color scale.
                        CommonDirectX.DrawRectangle(ref d3dDevice, new RectangleF
                            (SurfaceRectsBorder.X, SurfaceRectsBorder.Y,
                             SurfaceRectsBorder.Width + 1f, SurfaceRectsBorder.Height),
                            Color.Black, 1, DirectXCommon.LineType.Dashed);


                        // Draw here

                        if (Common.CScan_Show_Scale)
                        {
                            // The masking is drawn before the scale text, so the scale labels land
                            // on a clean area.
                            Draw_Masking_Scales();
                            SetScaleIncrement();

                            // yScaleRect is a local copy that gets the vertical scroll offset and
                            // the border height. xAxisScaleRect, by contrast, is changed in place,
                            // so its new X persists into later frames and into
                            // DrawSurroundingBoarder.
                            RectangleF yScaleRect = yAxisScaleRect;
                            yScaleRect.Y = yGridOffsetScroll;
                            yScaleRect.Height = (int)SurfaceRectsBorder.Height;
                            xAxisScaleRect.X = xGridOffsetScroll;

                            decimal scaleIncrement = Increment;
                            // The increment passed to both axes follows the display unit:
                            // Increment normally, Increment_Inches when the display is in inches.
                            if (Common.MeasurmentDisplayType == Common.Measurment.Inches)
                            {
                                scaleIncrement = Increment_Inches;
                            }

                            DrawScale_NoBitmap(xAxisScaleRect, true, 0m, scaleIncrement, 0m, 1,
                                               Common.MeasurmentDisplayType);
                            DrawScale_NoBitmap(yScaleRect, false, 0m, scaleIncrement, 0m, numberOfRectangles,
                                               Common.MeasurmentDisplayType);
                        }


                        // The outline is skipped while the mouse button is held for zooming, so it
                        // is not drawn during a zoom drag.
                        if ((!Common.MouseDownForCscanZooming) && (Common.CScan_Show_Scale))
                        {
                            DrawSurroundingBoarder();
                        }

                        if (Common.CScan_Show_Scale)
                        {
                            Draw_Masking_Scales_BottomLeft();
                        }

                        // B-scan strips are drawn only when no data fetch is running, window
                        // states are not loading and the B-scan is enabled. In the rainbow
                        // X_and_Y_Axis mode neither axis branch matches, so only the rainbow
                        // crosshair and the border are drawn.
                        if ((!Common.GetDataFlag) && (!Common.LoadingWindowStates) && (Common.Show_BScan))
                        {
                            if (Common.Show_BScan_Rainbow)
                            {
                                DrawCrossHair_Rainbow();
                                if (Common.RainbowAxis == Common.RainbowBScan_Axis.X_Axis)
                                {
                                    // Each strip step that fails ends the scene and presents what
                                    // was drawn so far before returning false. The textures are
                                    // not disposed on this path.
                                    if (!Draw_Masking_BScan_Rainbow_X())
                                    {
                                        d3dDevice.EndScene();
                                        d3dDevice.Present();
                                        CurrentlyDrawing = false;
                                        return false;
                                    }

                                    if (!DrawX_BScan())
                                    {
                                        d3dDevice.EndScene();
                                        d3dDevice.Present();
                                        CurrentlyDrawing = false;
                                        return false;
                                    }
                                }

                                // For the rainbow Y axis the masking comes first, then the strip,
                                // then the rainbow Y mask. In the non-rainbow branch the rainbow Y
                                // mask is drawn before the Y strip.
                                if (Common.RainbowAxis == Common.RainbowBScan_Axis.Y_Axis)
                                {
                                    if (!Draw_Masking_BScan_Y())
                                    {
                                        d3dDevice.EndScene();
                                        d3dDevice.Present();
                                        CurrentlyDrawing = false;
                                        return false;
                                    }

                                    if (!DrawY_BScan())
                                    {
                                        d3dDevice.EndScene();
                                        d3dDevice.Present();
                                        CurrentlyDrawing = false;
                                        return false;
                                    }

                                    if (!Draw_Masking_BScan_Rainbow_Y())
                                    {
                                        d3dDevice.EndScene();
                                        d3dDevice.Present();
                                        CurrentlyDrawing = false;
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                if (!Draw_Masking_BScan_Rainbow_X())
                                {
                                    d3dDevice.EndScene();
                                    d3dDevice.Present();
                                    CurrentlyDrawing = false;
                                    return false;
                                }

                                if (!DrawX_BScan())
                                {
                                    d3dDevice.EndScene();
                                    d3dDevice.Present();
                                    CurrentlyDrawing = false;
                                    return false;
                                }

                                // In the non-rainbow view the plain Y B-scan masking is drawn only
                                // when scales are shown. The rainbow Y mask and the Y strip are
                                // drawn either way.
                                if (Common.CScan_Show_Scale)
                                {
                                    if (!Draw_Masking_BScan_Y())
                                    {
                                        d3dDevice.EndScene();
                                        d3dDevice.Present();
                                        CurrentlyDrawing = false;
                                        return false;
                                    }
                                }

                                if (!Draw_Masking_BScan_Rainbow_Y())
                                {
                                    d3dDevice.EndScene();
                                    d3dDevice.Present();
                                    CurrentlyDrawing = false;
                                    return false;
                                }

                                if (!DrawY_BScan())
                                {
                                    d3dDevice.EndScene();
                                    d3dDevice.Present();
                                    CurrentlyDrawing = false;
                                    return false;
                                }
                            }

                            // The border is drawn last, so it sits on top of both strips.
                            Draw_B_Scan_Border();
                        }

                        // The yellow crosshair stays on except in the rainbow view while idle or
                        // paused with the mouse over the strip for the active axis. In X mode that
                        // means above xAxisBScanRect.Bottom; in Y mode it means right of
                        // yAxisBScanRect.Left.
                        bool DrawYellowCross = true;
                        if (Common.MouseOver2DControl)
                        {
                            if (!Common.DoScan || Common.PauseScan)
                            {
                                if ((Common.Show_BScan) && (!Common.Show_BScan_Rainbow))
                                {
                                    if ((Common.CScanMousePosition.Y < xAxisBScanRect.Bottom)
                                        || (Common.CScanMousePosition.X > yAxisBScanRect.Left))
                                    {
                                        DrawYellowCross = true;
                                    }
                                }

                                if (Common.Show_BScan_Rainbow && Common.Show_BScan)
                                {
                                    switch (Common.RainbowAxis)
                                    {
                                        case Common.RainbowBScan_Axis.X_Axis:
                                            {
                                                if (Common.CScanMousePosition.Y < xAxisBScanRect.Bottom)
                                                {
                                                    DrawYellowCross = false;
                                                }
                                                break;
                                            }

                                        case Common.RainbowBScan_Axis.Y_Axis:
                                            {
                                                if (Common.CScanMousePosition.X > yAxisBScanRect.Left)
                                                {
                                                    DrawYellowCross = false;
                                                }
                                                break;
                                            }

                                        case Common.RainbowBScan_Axis.X_and_Y_Axis:
                                            {
                                                DrawYellowCross = true;
                                                break;
                                            }
                                    }
                                }
                            }
                        }


                        if (DrawYellowCross == true)
                        {
                            // In colour-line mode without the rainbow, the "Multiple" crosshair
                            // needs scanning to be stopped; pausing is not enough. In the other
                            // modes a paused scan also shows the crosshair.
                            if ((Common.BScan_ColourType == Common.BScanType.ColourLine) && (!Common.Show_BScan_Rainbow))
                            {
                                if ((Common.MouseOver2DControl) && (!Common.DoScan))
                                {
                                    DrawCrossHair(Common.colorLine, "Multiple");
                                }
                            }

                            else
                            {
                                if (Common.MouseOver2DControl)
                                {
                                    if (!Common.DoScan || Common.PauseScan)
                                        DrawCrossHair(Common.colorLine, "");
                                }
                            }
                        }


                        if (!Common.DoScan)
                        {
                            // The crosshair is drawn at the control centre by swapping the centre
                            // into the mouse and hover positions. The thickness reading and the
                            // text use the saved hover point. All three swapped values are
                            // restored after DrawCrossHairText, in that order, so later steps of
                            // the frame see the real mouse state.
                            if ((Common.LockOnThisAScan) || (Common.DrawCScanCentreGuideLine))
                            {
                                PointF TempPointF = new PointF();

                                TempPointF.X = Common.CScanMousePosition.X;
                                TempPointF.Y = Common.CScanMousePosition.Y;
                                Common.CScanMousePosition = PositionOfControlCentre;



                                PointF savedHoverPosition = new PointF();
                                savedHoverPosition = tempCScanMouseOverPosition;
                                tempCScanMouseOverPosition = Common.CScanMousePosition;
                                // The measurement value is saved here and written back at the end
                                // of this block, so whatever the drawing calls leave in it is
                                // reverted.
                                float tempfloat = Common.CScanMeasurmentFromPosition;
                                DrawCrossHair(Color.Red, "Locked");

                                GetThicknessReading(savedHoverPosition, Common.CurrentCScanLayer_2D);

                                Common.CScanMousePosition_X = savedHoverPosition.X;
                                Common.CScanMousePosition_Y = savedHoverPosition.Y;
                                tempCScanMouseOverPosition.X = Common.CScanMousePosition_X;
                                tempCScanMouseOverPosition.Y = Common.CScanMousePosition_Y;

                                DrawCrossHairText();

                                tempCScanMouseOverPosition = savedHoverPosition;
                                Common.CScanMousePosition = TempPointF;
                                Common.CScanMeasurmentFromPosition = tempfloat;
                            }
                            else if ((Common.Show_BScan_Rainbow) && (Common.Show_BScan) && (!Common.DoScan))
                            {
                                DrawCrossHairOnSelectedPosition(Common.Rainbow_PositionInMM, Color.Blue, "B-Scan");
                            }
                        }


                        // The C-scan position is recomputed from the mouse while idle or paused,
                        // unless an A-scan is locked.
                        if ((!Common.DoScan) || (Common.PauseScan))
                        {
                            if (!Common.LockOnThisAScan)
                            {
                                CScanXYPositionFromMouse(true, false, false);
                            }
                        }

                        if ((!Common.DoScan) || (Common.PauseScan))
                        {
                            if (!Common.LockOnThisAScan)
                            {
                                // While the mouse button is held for scrolling, the position is
                                // recomputed a second time in the same frame.
                                if (Common.MouseDownForCscanScolling)
                                {
                                    CScanXYPositionFromMouse(true, false, false);
                                }

                                if ((Common.Show_BScan_Rainbow) && (Common.Show_BScan))
                                {
                                    switch (Common.RainbowAxis)
                                    {
                                        // The crosshair text appears only when the mouse is on the
                                        // C-scan side of the strip. The over-rainbow crosshair at
                                        // the next switch covers the strip side. Example: with
                                        // xAxisBScanRect.Bottom = 120, Y = 150 gets text, Y = 90
                                        // gets the rainbow crosshair, and Y = 120 exactly gets
                                        // neither.
                                        case Common.RainbowBScan_Axis.X_Axis:
                                            {
                                                if (Common.CScanMousePosition.Y > xAxisBScanRect.Bottom)
                                                {
                                                    DrawCrossHairText();
                                                }
                                                break;
                                            }

                                        case Common.RainbowBScan_Axis.Y_Axis:
                                            {
                                                if (Common.CScanMousePosition.X < yAxisBScanRect.Left)
                                                {
                                                    DrawCrossHairText();
                                                }

                                                break;
                                            }

                                        case Common.RainbowBScan_Axis.X_and_Y_Axis:
                                            {
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    if (DrawYellowCross == true)
                                    {
                                        DrawCrossHairText();
                                    }
                                }
                            }
                        }

                         
                        // This runs regardless of scan state, unlike the text above, so the
                        // crosshair over the rainbow strip is also drawn while scanning.
                        if (Common.Show_BScan_Rainbow && Common.Show_BScan)
                        {
                            switch (Common.RainbowAxis)
                            {
                                case Common.RainbowBScan_Axis.X_and_Y_Axis:
                                    {
                                        break;
                                    }

                                case Common.RainbowBScan_Axis.X_Axis:
                                    {
                                        if (Common.CScanMousePosition.Y < xAxisBScanRect.Bottom)
                                        {
                                            DrawCrossHair_OverRainbow(Common.colorLine);
                                        }

                                        break;
                                    }

                                case Common.RainbowBScan_Axis.Y_Axis:
                                    {
                                        if (Common.CScanMousePosition.X > yAxisBScanRect.Left)
                                        {
                                            DrawCrossHair_OverRainbow(Common.colorLine);
                                        }

                                        break;
                                    }
                            }
                        }


                        // Caution, gate settings have been modified. To update the color scan press the update button.
                        if ((!Common.GetDataFlag) && (Common.CScanDrawChangeMessage))
                        {
                            // The warning is drawn only while no data fetch runs, the change
                            // message is enabled and at least one of the two settings flags is
                            // set.
                            if (uT_Settings1_has_Changed || Gate_Settings1_has_Changed)
                            {
                                Draw_AScanSettingChanged_Message();
                            }
                        }

                        d3dDevice.EndScene();
                        d3dDevice.Present();
                        // The ordinate is reset after every presented frame, so it stays 0 unless
                        // a rainbow branch below sets it for this frame.
                        Common.AScanOrdinatePosition = 0;

                        // Because && binds tighter than ||, this runs when neither scrolling nor
                        // analysis start is active, or whenever the scan is paused.
                        if ((Common.MouseDownForCscanScolling == false) && (Common.BeginDoScan_Analyse == false)
                            || (Common.PauseScan))
                        {
                            // Any exception from the A-scan update is swallowed, so the textures
                            // are still disposed and Render still returns true.
                            try
                            {
                                if (Common.Show_BScan_Rainbow && Common.Show_BScan)
                                {
                                    switch (Common.RainbowAxis)
                                    {
                                        case Common.RainbowBScan_Axis.X_Axis:
                                            {
                                                // A mouse position with X or Y exactly 0 is treated
                                                // as no position, and no A-scan is shown for it.
                                                if ((Common.CScanMousePosition.Y != 0) && (Common.CScanMousePosition.X != 0))
                                                {
                                                    if (Common.CScanMousePosition.Y < xAxisBScanRect.Bottom)
                                                    {
                                                        // The hover and mouse positions are saved because
                                                        // CScanXYPositionFromMouse overwrites the hover
                                                        // position. Both are restored after showAScan.
                                                        PointF tmpCScanMouseOverPosition2 = new PointF();
                                                        tmpCScanMouseOverPosition2 = tempCScanMouseOverPosition;
                                                        PointF tmpCScanMousePosition2 = Common.CScanMousePosition;
                                                        CScanXYPositionFromMouse(true, true, false);

                                                        // X comes from the freshly recomputed hover point. Y
                                                        // is the stored rainbow line moved back by half of
                                                        // one vertical increment.
                                                        RainbowOnCScanPosition = new PointF(
                                                            tempCScanMouseOverPosition.X,
                                                            Common.Rainbow_PositionInMM.Y -
                                                            Common.CScan_VerticalIncrement / 2F);

                                                        GetThicknessReading(RainbowOnCScanPosition,
                                                                            Common.CurrentCScanLayer_2D);
                                                        // The ordinate is the mouse height as a fraction of
                                                        // the strip height, clamped to 0..1. Example: bottom
                                                        // 120 and Y 30 give 0.25; a negative Y is clamped to
                                                        // 0.
                                                        Common.AScanOrdinatePosition =
                                                            ((double)Common.CScanMousePosition.Y / (double)xAxisBScanRect.Bottom);

                                                        if (Common.AScanOrdinatePosition < 0)
                                                        {
                                                            Common.AScanOrdinatePosition = 0;
                                                        }

                                                        if (Common.AScanOrdinatePosition > 1)
                                                        {
                                                            Common.AScanOrdinatePosition = 1;
                                                        }

                                                        showAScan(RainbowOnCScanPosition, true);
                                                        tempCScanMouseOverPosition = tmpCScanMouseOverPosition2;
                                                        Common.CScanMousePosition = tmpCScanMousePosition2;
                                                    }
                                                    else
                                                    {
                                                        // Off the strip, the A-scan follows the hover point
                                                        // unless the context menu is open while an A-scan is
                                                        // locked and an animation is in progress.
                                                        if ((!(Program.ParentForm.ChildForm_CScanForm.drawCscan1.contextMenuStrip1.Visible &&
                                                            Common.LockOnThisAScan &&
                                                            Common.CScan_AnimationInProgress)) && (Common.Show_BScan))
                                                        {
                                                            showAScan(tempCScanMouseOverPosition, true);
                                                            tempCScanMouseOverPositionPrevious = tempCScanMouseOverPosition;
                                                        }
                                                    }
                                                }

                                                break;
                                            }

                                        case Common.RainbowBScan_Axis.Y_Axis:
                                            {
                                                if (Common.CScanMousePosition.X > yAxisBScanRect.Left)
                                                {
                                                    PointF tmpCScanMouseOverPosition2 = new PointF();
                                                    tmpCScanMouseOverPosition2 = tempCScanMouseOverPosition;
                                                    PointF tmpCScanMousePosition2 = Common.CScanMousePosition;
                                                    CScanXYPositionFromMouse(true, true, false);

                                                    RainbowOnCScanPosition =
                                                        new PointF(
                                                            Common.Rainbow_PositionInMM.X +
                                                            Common.CScan_SaveEveryPosition / 2,
                                                            tempCScanMouseOverPosition.Y);
                                                    // This second assignment replaces the first, so the
                                                    // reading uses the rainbow X moved back by half of
                                                    // CScan_SaveEveryPosition, with the hover Y.
                                                    RainbowOnCScanPosition =
                                                        new PointF(
                                                            Common.Rainbow_PositionInMM.X -
                                                            Common.CScan_SaveEveryPosition / 2,
                                                            tempCScanMouseOverPosition.Y);
                                                    GetThicknessReading(RainbowOnCScanPosition,
                                                                        Common.CurrentCScanLayer_2D);

                                                    // The ordinate is the mouse offset into the Y strip
                                                    // divided by its width plus 3, clamped to 0..1.
                                                    // Example: Left 400, Width 97 and X 450 give 50 /
                                                    // 100 = 0.5.
                                                    Common.AScanOrdinatePosition =
                                                        (double)(Common.CScanMousePosition.X - yAxisBScanRect.Left) /
                                                        (double)(yAxisBScanRect.Width + 3F);

                                                    if (Common.AScanOrdinatePosition < 0)
                                                    {
                                                        Common.AScanOrdinatePosition = 0;
                                                    }

                                                    if (Common.AScanOrdinatePosition > 1)
                                                    {
                                                        Common.AScanOrdinatePosition = 1;
                                                    }

                                                    showAScan(RainbowOnCScanPosition, true);
                                                    tempCScanMouseOverPosition = tmpCScanMouseOverPosition2;
                                                    Common.CScanMousePosition = tmpCScanMousePosition2;
                                                }
                                                else
                                                {
                                                    showAScan(tempCScanMouseOverPosition, true);
                                                    tempCScanMouseOverPositionPrevious = tempCScanMouseOverPosition;
                                                }
                                                break;
                                            }
                                    }
                                }
                                else
                                {
                                    // Without the rainbow view, the A-scan simply follows the
                                    // hover point, and that point is kept as the previous one.
                                    showAScan(tempCScanMouseOverPosition, true);
                                    tempCScanMouseOverPositionPrevious = tempCScanMouseOverPosition;
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }


                        ScaleTex_BScan.Dispose();
                        ScaleTex.Dispose();
                    }
                    // This point is reached both after a presented frame and when DeviceLostFlag
                    // skipped drawing.
                    CurrentlyDrawing = false;
                    return true;
                }
                catch (Exception)
                {
                    // The device is disposed and set to null, so the next Render call takes the
                    // recovery branch at the top instead of reusing a broken device.
                    if (d3dDevice != null)
                    {
                        d3dDevice.Dispose();
                        d3dDevice = null;
                    }

                    CurrentlyDrawing = false;
                    return true;
                }
            }
        }

        /// <summary>
        /// Draws the dashed dividing lines, width 1, in colorLine between the B-scan strips and the
        /// C-scan, reusing the two-point lineVectors array for each segment. The rainbow Y mode
        /// gets one vertical line at the strip's left edge, running from the top to the control
        /// height. The other rainbow modes get one horizontal line at the X strip's bottom, from 0
        /// to the Y strip's right edge. The plain view gets an L shape: a horizontal segment to
        /// yAxisBScanRect.Left + 1, then a vertical one down from that same point, so the two
        /// segments meet.
        /// </summary>
        private void Draw_B_Scan_Border()
        {
            // Draw thick yellow line boarding BSCAN

            if (Common.Show_BScan_Rainbow)
            {
                if (Common.RainbowAxis == Common.RainbowBScan_Axis.Y_Axis)
                {
                    lineVectors[0].X = yAxisBScanRect.Left;
                    lineVectors[0].Y = 0;
                    lineVectors[1].X = yAxisBScanRect.Left;
                    lineVectors[1].Y = currentControl.Height;
                    CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors,
                        ref colorLine, 1, DirectXCommon.LineType.Dashed);
                }
                else
                {
                    lineVectors[0].X = 0;
                    lineVectors[0].Y = xAxisBScanRect.Bottom;
                    lineVectors[1].X = yAxisBScanRect.Right;
                    lineVectors[1].Y = xAxisBScanRect.Bottom;
                    CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors,
                        ref colorLine, 1, DirectXCommon.LineType.Dashed);
                }
            }
            else
            {
                lineVectors[0].X = 0;
                lineVectors[0].Y = xAxisBScanRect.Bottom;
                lineVectors[1].X = yAxisBScanRect.Left+1;
                lineVectors[1].Y = xAxisBScanRect.Bottom;
                CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors,
                    ref colorLine, 1, DirectXCommon.LineType.Dashed);

                lineVectors[0].X = yAxisBScanRect.Left + 1;
                lineVectors[0].Y = xAxisBScanRect.Bottom;
                lineVectors[1].X = yAxisBScanRect.Left + 1;
                lineVectors[1].Y = currentControl.Height;
                CommonDirectX.DrawLine(ref d3dDevice, ref lineVectors,
                    ref colorLine, 1, DirectXCommon.LineType.Dashed);
            }
        }

        /// <summary>
        /// Draws a red banner across the top of the control saying which settings changed, and
        /// returns true when it drew or skipped normally. While data is being fetched or the
        /// message is disabled, both change flags are cleared and it returns false without drawing.
        /// While scanning, the flags are cleared without drawing. A font is created on each call
        /// and disposed on every exit path. Example: with both flags set, the text reads "Gate
        /// settings and UT settings have been modified." above the re-analysis hint.
        /// </summary>
        private bool Draw_AScanSettingChanged_Message()
        {
            if (Common.GetDataFlag)
            {
                Common.CScanDrawChangeMessage = false;
            }

            if (!Common.CScanDrawChangeMessage)
            {
                Gate_Settings1_has_Changed = false;
                uT_Settings1_has_Changed = false;

                return false;
            }

            Microsoft.DirectX.Direct3D.Font customFont = new Microsoft.DirectX.Direct3D.Font(d3dDevice,
                                                                                             localFontMouseShadow);

            try
            {
                if (!Common.DoScan)
                {
                    const int RectBordersThickness = 2;

                    string messageToUse = (Common.CrLf + "CAUTION!" + Common.CrLf);

                    if (Gate_Settings1_has_Changed)
                    {
                        messageToUse += "Gate settings";
                    }

                    if (Gate_Settings1_has_Changed && uT_Settings1_has_Changed)
                    {
                        messageToUse += " and ";
                    }

                    if (uT_Settings1_has_Changed)
                    {
                        messageToUse += "UT settings";
                    }

                    messageToUse += ((" have been modified." + Common.CrLf) +
                                     "To update C-Scan, use the C-Scan re-analysis option in the A-Scan window.");

                    SizeF messageSizeNow = CommonDirectX.MeasureString(("AA" + messageToUse), fontToUseLarge);

                    tempRectFloat.X = 0;
                    tempRectFloat.Y = 0;
                    // The banner is six lines of the normal font tall and spans the control width
                    // minus 1. RectBordersThickness / 2 is integer division, so 2 / 2 = 1.
                    tempRectFloat.Height = (fontToUse.Height*6);
                    tempRectFloat.Width = (ControlWidth - (RectBordersThickness/2));

                    // The fill comes first and the 2-pixel border second, so the border stays
                    // visible around the filled area.
                    CommonDirectX.FillRectangle_PS
                        (ref d3dDevice, currentControl, tempRectFloat, Color.Red);

                    CommonDirectX.DrawRectangle(ref d3dDevice,
                        tempRectFloat, Color.Red, RectBordersThickness,
                        DirectXCommon.LineType.Dashed);


                    Rectangle MGTextRectF;
                    MGTextRectF = new Rectangle();

                    MGTextRectF.X = (int) tempRectFloat.X;
                    MGTextRectF.Y = (int) tempRectFloat.Y;
                    MGTextRectF.Width = (int) tempRectFloat.Width;
                    MGTextRectF.Height = (int) tempRectFloat.Height;

                    // The text is drawn last, centred in white over the red fill, with no sprite
                    // batching.
                    customFont.DrawText((Sprite) null, messageToUse, MGTextRectF,
                                        DrawTextFormat.Center, Color.White);
                }
                else
                {
                    Gate_Settings1_has_Changed = false;
                    uT_Settings1_has_Changed = false;
                }


                customFont.Dispose();

                return true;
            }
            catch (Exception)
            {
                vBuffer.Dispose();
                customFont.Dispose();
                return false;
            }
        }

        /// <summary>
        /// Computes the outline rectangle of the C-scan data area, stores it in CScanWindowOutline
        /// and draws it as a dashed black line. With the B-scan shown, the top moves below the X
        /// strip and the width loses twice the Y strip width. The rainbow Y mode drops the top
        /// offset and uses the Y scale width plus the strip width minus 1. The other rainbow modes
        /// keep the top offset and drop the width offset. Example: strip height 100 and
        /// xAxisScaleRect.Y = 500 give Y = 99 and height 401, so the bottom edge sits at the x-axis
        /// scale.
        /// </summary>
        private void DrawSurroundingBoarder()
        {
            float heightOffset = 0;
            float widthOffset = 0;
            float topOffset = 0;

            if (!Common.GetDataFlag)
            {
                if (Common.Show_BScan)
                {
                    widthOffset = yAxisBScanRect.Width + yAxisBScanRect.Width;
                    heightOffset = xAxisBScanRect.Height;
                }

                if (Common.Show_BScan && Common.Show_BScan_Rainbow)
                {
                    if (Common.RainbowAxis == Common.RainbowBScan_Axis.Y_Axis)
                    {
                        heightOffset = 0;
                        widthOffset = yAxisScaleRect.Width + yAxisBScanRect.Width - 1;
                    }
                    else
                    {
                        widthOffset = 0;
                    }
                }
            }

            // The left edge starts just right of the y-axis scale. topOffset stays 0 here, so it
            // adds nothing.
            var tmpLeft = yAxisScaleRect.X + yAxisScaleRect.Width + topOffset;

            // Show data width
            var tmpWidth = ControlWidth - widthOffset - 1;
            // The -1 on Y and the +1 on height move the top edge up one pixel while keeping the
            // bottom edge on xAxisScaleRect.Y.
            var tmpY = heightOffset - 1;

            var tmpHeight = xAxisScaleRect.Y - heightOffset + 1;

            CScanWindowOutline.X = tmpLeft;
            CScanWindowOutline.Y = tmpY;
            CScanWindowOutline.Height = tmpHeight;
            CScanWindowOutline.Width = tmpWidth;

            CommonDirectX.DrawRectangle(ref d3dDevice, CScanWindowOutline, Color.Black,
                1, DirectXCommon.LineType.Dashed);
        }
    }
}
