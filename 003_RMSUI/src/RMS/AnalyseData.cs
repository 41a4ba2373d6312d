using System;
using RMS_UI;

namespace RMS
{
    /// <summary>
    /// Holds the analysed C-scan: one layer per gate after the first, each a row-major array of
    /// CScanLinearWidth points per scan line. The filtered copies are what the views show.
    /// </summary>
    public class AnalyseData
    {
        #region C-scan buffers
        public static float[][] cScanBuffer = new float[0][];
        public static float[][] cScanBufferFiltered = new float[0][];
        public static float[][] cScanBufferFilteredTemp = new float[0][];
        #endregion

        /// <summary>
        /// Sizes the layers to the scan settings in Common: one layer per gate after the first,
        /// CScanWidth / CScan_SaveEveryPosition points per line and CScanLength /
        /// CScan_VerticalIncrement lines. Layers of the right size keep their data unless
        /// _ClearData is set.
        /// </summary>
        public void applyAllSettings(bool _ClearData)
        {
            int width = (int)(Common.CScanWidth / Common.CScan_SaveEveryPosition);
            Common.CScanLinearWidth = width;
            int lines = (int)Math.Ceiling(Common.CScanLength / Common.CScan_VerticalIncrement);
            int layers = Math.Max(1, (Common.GateList == null ? 0 : Common.GateList.Length) - 1);
            int length = Math.Max(0, width * lines);
            if (!_ClearData && cScanBuffer.Length == layers && Array.TrueForAll(cScanBuffer, l => l != null && l.Length == length))
            {
                return;
            }
            cScanBuffer = new float[layers][];
            cScanBufferFiltered = new float[layers][];
            cScanBufferFilteredTemp = new float[layers][];
            for (int i = 0; i < layers; i++)
            {
                cScanBuffer[i] = new float[length];
                cScanBufferFiltered[i] = new float[length];
                cScanBufferFilteredTemp[i] = new float[length];
            }
        }

        /// <summary>
        /// Empties the scan: the layers are sized to the present settings and every value is zero.
        /// </summary>
        public void ClearAllData()
        {
            applyAllSettings(true);
        }

        /// <summary>
        /// Mirrors every scan line of every layer, so the first point of a line becomes its last.
        /// </summary>
        public void FlipDataHorizontally()
        {
            int width = (int)Common.CScanLinearWidth;
            if (width <= 0) { return; }
            foreach (float[][] buffer in new[] { cScanBuffer, cScanBufferFiltered, cScanBufferFilteredTemp })
            {
                foreach (float[] layer in buffer)
                {
                    for (int line = 0; layer != null && line + width <= layer.Length; line += width)
                    {
                        Array.Reverse(layer, line, width);
                    }
                }
            }
        }
    }
}
