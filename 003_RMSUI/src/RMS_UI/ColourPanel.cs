/*
 * Builds and edits the colour scale. SetDefaultColourScale, which CScanForm also calls, gives each
 * empty gradient four zones, and SpreadZones gives them equal ratios. MakeScaleBitmaps samples
 * each gradient into a one-row bitmap in Common. The panel's buttons edit only
 * CommonDevices.ColourClass, respread or rewrite its zones, refill the list and rebuild both
 * bitmaps through ColourScaleBitmapRefresh. That method then asks the C-scan form, if one is
 * registered, to redraw. panelScale paints the C-scan bitmap upright with the colour range limits
 * beside it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// The colour scale of the C-scan: the zones of CommonDevices.ColourClass, each blending a
    /// start colour into an end colour over an equal part of the range, and the scale bitmaps
    /// (Common.ColourScale, Common.ColourScale_BScan) that the views draw with.
    /// </summary>
    public partial class ColourPanel : UserControl
    {
        /// <summary>
        /// Five colours make four zones: Blue to Cyan, Cyan to Lime, Lime to Yellow and Yellow to
        /// Red.
        /// </summary>
        private static readonly Color[] DefaultColourSteps = { Color.Blue, Color.Cyan, Color.Lime, Color.Yellow, Color.Red };
        /// <summary>
        /// Width in pixels of each one-row scale bitmap.
        /// </summary>
        private const int ScaleLength = 256;

        public ColourPanel()
        {
            InitializeComponent();
            // The list is filled after the defaults, so a new panel shows zones even when none
            // existed before.
            SetDefaultColourScale();
            FillZoneList();
        }

        /// <summary>
        /// Gives both gradients the default blue to red zones when they have none, and makes the
        /// scale bitmaps.
        /// </summary>
        public static void SetDefaultColourScale()
        {
            foreach (ColourGradient gradient in new[] { CommonDevices.ColourClass, CommonDevices.ColourClass_BScan })
            {
                // A gradient that already has zones is kept as it is.
                if (gradient.ColourZones.Count > 0)
                    continue;
                for (int i = 0; i + 1 < DefaultColourSteps.Length; i++)
                {
                    ColourGradient.ColorZone zone = new ColourGradient.ColorZone { ColourStart = DefaultColourSteps[i], ColourEnd = DefaultColourSteps[i + 1] };
                    gradient.ColourZones.Add(zone);
                }
                SpreadZones(gradient);
            }
            // Bitmaps are built here only the first time; later zone edits rebuild them through
            // ColourScaleBitmapRefresh.
            if (Common.ColourScale == null)
                MakeScaleBitmaps();
        }

        /// <summary>
        /// Each zone covers an equal part of the range 0 to 1, in order.
        /// </summary>
        private static void SpreadZones(ColourGradient Gradient)
        {
            for (int i = 0; i < Gradient.ColourZones.Count; i++)
            {
                ColourGradient.ColorZone zone = (ColourGradient.ColorZone)Gradient.ColourZones[i];
                // Zone i of n spans i/n to (i+1)/n. With four zones, zone 2 spans 0.5 to 0.75.
                zone.startRatio = (float)i / Gradient.ColourZones.Count;
                zone.endRatio = (float)(i + 1) / Gradient.ColourZones.Count;
                Gradient.ColourZones[i] = zone;
            }
            // The division count follows the zone count after every spread.
            Gradient.NumberOfColourDivisions = Gradient.ColourZones.Count;
        }

        private static Bitmap ScaleBitmap(ColourGradient Gradient)
        {
            Bitmap scale = new Bitmap(ScaleLength, 1);
            for (int i = 0; i < ScaleLength; i++)
                scale.SetPixel(i, 0, Gradient.getColourValue((i + 0.5) / ScaleLength));
            return scale;
        }

        private static void MakeScaleBitmaps()
        {
            Common.ColourScale = ScaleBitmap(CommonDevices.ColourClass);
            Common.ColourScale_BScan = ScaleBitmap(CommonDevices.ColourClass_BScan);
        }

        /// <summary>
        /// Makes the scale bitmaps again from the zones; RefreshViews also draws the C-scan views again.
        /// </summary>
        public void ColourScaleBitmapRefresh(bool RefreshViews)
        {
            MakeScaleBitmaps();
            panelScale.Invalidate();
            // This is a point-only 2-D redraw plus a 3-D rebuild, because only colours changed.
            if (RefreshViews && Program.ParentForm.ChildForm_CScanForm != null)
                Program.ParentForm.ChildForm_CScanForm.Refresh_Full(false, true, true);
        }

        private void FillZoneList()
        {
            listBoxZones.Items.Clear();
            // Example: a zone from 0.25 to 0.5 shows as "25-50 %: Cyan to Lime".
            foreach (ColourGradient.ColorZone zone in CommonDevices.ColourClass.ColourZones)
                listBoxZones.Items.Add(Math.Round(zone.startRatio * 100) + "-" + Math.Round(zone.endRatio * 100) + " %: " + zone.ColourStart.Name + " to " + zone.ColourEnd.Name);
        }

        private void ChangeZoneColour(bool StartColour)
        {
            int index = listBoxZones.SelectedIndex;
            // Does nothing when no zone is selected.
            if (index < 0)
                return;
            ColourGradient.ColorZone zone = (ColourGradient.ColorZone)CommonDevices.ColourClass.ColourZones[index];
            using (ColorDialog dialog = new ColorDialog { Color = StartColour ? zone.ColourStart : zone.ColourEnd })
            {
                // Cancelling the dialog leaves the zone unchanged.
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                if (StartColour)
                    zone.ColourStart = dialog.Color;
                else
                    zone.ColourEnd = dialog.Color;
            }
            // The zone is stored back by index. The selection is restored after the refill because
            // FillZoneList clears the list.
            CommonDevices.ColourClass.ColourZones[index] = zone;
            FillZoneList();
            listBoxZones.SelectedIndex = index;
            ColourScaleBitmapRefresh(true);
        }

        private void buttonStartColour_Click(object sender, EventArgs e)
        {
            ChangeZoneColour(true);
        }

        private void buttonEndColour_Click(object sender, EventArgs e)
        {
            ChangeZoneColour(false);
        }

        /// <summary>
        /// Adds a zone at the top of the scale, from the last end colour to white.
        /// </summary>
        private void buttonAddZone_Click(object sender, EventArgs e)
        {
            ColourGradient gradient = CommonDevices.ColourClass;
            // The new zone starts where the last one ended, or at black when there are none.
            Color start = gradient.ColourZones.Count > 0 ? ((ColourGradient.ColorZone)gradient.ColourZones[gradient.ColourZones.Count - 1]).ColourEnd : Color.Black;
            gradient.ColourZones.Add(new ColourGradient.ColorZone { ColourStart = start, ColourEnd = Color.White });
            // Respreading gives every zone an equal share again; a fifth zone makes each one 0.2
            // wide.
            SpreadZones(gradient);
            FillZoneList();
            ColourScaleBitmapRefresh(true);
        }

        private void buttonRemoveZone_Click(object sender, EventArgs e)
        {
            // At least one zone always remains.
            if (listBoxZones.SelectedIndex < 0 || CommonDevices.ColourClass.ColourZones.Count < 2)
                return;
            CommonDevices.ColourClass.ColourZones.RemoveAt(listBoxZones.SelectedIndex);
            SpreadZones(CommonDevices.ColourClass);
            FillZoneList();
            ColourScaleBitmapRefresh(true);
        }

        /// <summary>
        /// The scale runs from the colour range minimum at the bottom to the maximum at the top.
        /// </summary>
        private void panelScale_Paint(object sender, PaintEventArgs e)
        {
            if (Common.ColourScale == null)
                return;
            // Nearest-neighbour sampling keeps the 256 colour steps sharp when stretched to the
            // panel height.
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            Rectangle bar = new Rectangle(0, 0, 30, panelScale.Height);
            // Moving the origin to the bottom and rotating by -90 degrees makes the bitmap's x
            // axis run upwards, so pixel 0, the range minimum, sits at the bottom. The target is
            // panel height long and 30 wide.
            e.Graphics.TranslateTransform(0, panelScale.Height);
            e.Graphics.RotateTransform(-90);
            e.Graphics.DrawImage(Common.ColourScale, new Rectangle(0, 0, bar.Height, bar.Width));
            e.Graphics.ResetTransform();
            string unit = " " + Common.MeasurmentCurrentString;
            // The maximum is labelled at the top and the minimum at the bottom, both in the
            // current unit.
            e.Graphics.DrawString(Utilities.DisplayMesurment((decimal)Common.MeasurmentColourMax, true, false) + unit, Font, Brushes.Black, 34, 0);
            e.Graphics.DrawString(Utilities.DisplayMesurment((decimal)Common.MeasurmentColourMin, true, false) + unit, Font, Brushes.Black, 34, panelScale.Height - Font.Height);
        }
    }
}
