using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace RMS_UI
{
    /// <summary>
    /// Saves and loads the colour zones of the C-scan colour scale (CommonDevices.ColourClass) as
    /// XML: the colour side file of a scan. A zone's colours are kept as AARRGGBB text in
    /// TextColourStart and TextColourEnd, as XmlSerializer writes no value for a Color.
    /// </summary>
    class SaveColourSettings
    {
        public void Save(string FileName)
        {
            ColourGradient.ColorZone[] zones;
            lock (CommonDevices.ColourClass.lockColour)
            {
                zones = (ColourGradient.ColorZone[])CommonDevices.ColourClass.ColourZones.ToArray(typeof(ColourGradient.ColorZone));
            }
            for (int i = 0; i < zones.Length; i++)
            {
                zones[i].TextColourStart = zones[i].ColourStart.ToArgb().ToString("X8");
                zones[i].TextColourEnd = zones[i].ColourEnd.ToArgb().ToString("X8");
            }
            using (FileStream writer = new FileStream(FileName, FileMode.Create))
            {
                new XmlSerializer(typeof(ColourGradient.ColorZone[])).Serialize(writer, zones);
            }
        }

        /// <summary>
        /// Replaces the colour zones with the file's; with RefreshColourScale the colour scale is
        /// made again and the colour window redraws it. A missing or unreadable file leaves the
        /// present colours.
        /// </summary>
        public void Load(string FileName, bool RefreshColourScale)
        {
            if (!File.Exists(FileName))
                return;
            ColourGradient.ColorZone[] zones;
            try
            {
                using (FileStream reader = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    zones = (ColourGradient.ColorZone[])new XmlSerializer(typeof(ColourGradient.ColorZone[])).Deserialize(reader);
                }
                for (int i = 0; i < zones.Length; i++)
                {
                    zones[i].ColourStart = Color.FromArgb(int.Parse(zones[i].TextColourStart, NumberStyles.HexNumber));
                    zones[i].ColourEnd = Color.FromArgb(int.Parse(zones[i].TextColourEnd, NumberStyles.HexNumber));
                }
            }
            catch (Exception)
            {
                return;
            }
            lock (CommonDevices.ColourClass.lockColour)
            {
                CommonDevices.ColourClass.ColourZones = new ArrayList(zones);
            }
            Common.RefreshCScan = true;
            if (!RefreshColourScale)
                return;
            // The scale bitmaps that the views draw with are made again from the loaded zones.
            Common.ColourScale = null;
            ColourPanel.SetDefaultColourScale();
            if (Program.ParentForm != null && Program.ParentForm.ChildForm_ColourForm != null)
                Program.ParentForm.ChildForm_ColourForm.colourPanel1.ColourScaleBitmapRefresh(true);
        }
    }
}
