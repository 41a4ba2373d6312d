/*
 * Maps a ratio between 0 and 1 to a colour. The ratio picks a zone from ColourZones, each zone
 * holding a start and end colour across a start and end ratio. The colour is then blended channel
 * by channel between that zone's two colours. Ratios out of range, and ratios above Common's
 * threshold when it is enabled, give Common's background colour instead. The working values are
 * instance fields, so each call overwrites those of the one before.
 */
using System;
using System.Collections;
using System.Drawing;

namespace RMS_UI
{
    [Serializable]
    public class ColourGradient
    {
        /// <summary>
        /// Holds boxed ColorZone values; findZone and getColourValue cast each entry back to
        /// ColorZone.
        /// </summary>
        public ArrayList ColourZones;

        [Serializable]
        public struct ColorZone
        {
            public Color ColourStart;
            public Color ColourEnd;
            public float Height;
            public float startRatio;
            public float endRatio;
            public string TextColourStart;
            public string TextColourEnd;
        }

        double internalRatio;
        ColorZone cz;
        int region;

        byte[] RGBstart = new byte[4];
        byte[] RGBend = new byte[4];
        byte[] RGBfound = new byte[4];

        int numberOfColourDivisions = 1;
        public object lockColour=new Object();

        public ColourGradient()
        {
            ColourZones = new ArrayList();
        }

        public int NumberOfColourDivisions
        {
            get { return numberOfColourDivisions; }
            set { numberOfColourDivisions = value; }
        }

        public Color getColourValue(double ratio) // 0 - 1
        {
            if (double.IsNaN(ratio))
                ratio = 0d;

            // NaN has just been turned into 0, so it also returns the background, as does exactly
            // 0; exactly 1 is still coloured.
            if (ratio <= 0)
            {
                ratio = 0;
                return Common.colorBackground_2D;
            }
            if (ratio > 1)
            {
                return Common.colorBackground_2D;
            }

            if (Common.MeasurmentShowThreshold_Enabled == true)
            {
                if (ratio > Common.MeasurmentShowThresholdRatio)
                    return Common.colorBackground_2D;
            }

            try
            {
                region = findZone(ratio);

                // A ratio no zone covers gives white, not the background colour.
                if (region < 0)
                    return Color.White;

                cz = (ColorZone)ColourZones[region];
               
            }
            catch (Exception er)
            {
                ratio = 0;
            }


            // Position inside the zone: for a zone from 0.2 to 0.6, a ratio of 0.5 gives 0.3 / 0.4
            // = 0.75.
            internalRatio = ((float)ratio - cz.startRatio) / (cz.endRatio - cz.startRatio);

            // The channels are stored in A, R, G, B order to match the Color.FromArgb call below.
            RGBstart[0] = cz.ColourStart.A;
            RGBstart[1] = cz.ColourStart.R;
            RGBstart[2] = cz.ColourStart.G;
            RGBstart[3] = cz.ColourStart.B;

            RGBend[0] = cz.ColourEnd.A;
            RGBend[1] = cz.ColourEnd.R;
            RGBend[2] = cz.ColourEnd.G;
            RGBend[3] = cz.ColourEnd.B;

            RGBfound[0] = ColorRatioCalc(RGBstart[0], RGBend[0], internalRatio);
            RGBfound[1] = ColorRatioCalc(RGBstart[1], RGBend[1], internalRatio);
            RGBfound[2] = ColorRatioCalc(RGBstart[2], RGBend[2], internalRatio);
            RGBfound[3] = ColorRatioCalc(RGBstart[3], RGBend[3], internalRatio);

            return Color.FromArgb(RGBfound[0], RGBfound[1], RGBfound[2], RGBfound[3]);
        }

        private int findZone(double ratio)
        {
            int noZones = ColourZones.Count;

            int i;
            int zoneFound=-1;
            // The loop never stops early, so where zones overlap or share a boundary, the last
            // matching zone in list order wins.
            for (i = 0; i < noZones; i++)
            {
                ColorZone cz = (ColorZone)ColourZones[i];

                if (ratio >= cz.startRatio && ratio <= cz.endRatio)
                    zoneFound = i;
            }
            return zoneFound;
        }

        private byte ColorRatioCalc(byte startColor, byte endColour, double ratio)
        {
            // Both branches equal start plus (end minus start) times ratio. With start 200, end
            // 100 and ratio 0.75 the else branch gives 100 × 0.25 + 100 = 125. The byte cast drops
            // any fraction.
            if (endColour > startColor)
                return (byte)(((endColour - startColor) * ratio) + startColor);
            else
                return (byte)(((startColor - endColour) * (1 - ratio)) + endColour);
        }

    }

}
