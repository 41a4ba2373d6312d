using System;
using System.Drawing;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// The frequency spectrum of the A-scan that the A-scan window shows (the UT settings' FFT
    /// button): magnitudes of the lower half of the FFT, which SignalAnalysis.FFT computes.
    /// </summary>
    public class FFT_Form : Form
    {
        private double[] m_Magnitudes = new double[0];

        public FFT_Form()
        {
            Text = "FFT of the A-scan";
            ClientSize = new Size(520, 300);
            BackColor = Color.Black;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            byte[] aScan = Program.ParentForm.ChildForm_AScanForm == null ? null : Program.ParentForm.ChildForm_AScanForm.DrawAscan1.AScan;
            if (aScan != null && aScan.Length > 1)
                m_Magnitudes = Spectrum(aScan);
        }

        /// <summary>
        /// The A-scan, less its mean and padded with zeros to a power of two, as interleaved real
        /// and imaginary values through the FFT; returns the magnitude of each frequency up to half
        /// the sampling rate.
        /// </summary>
        public static double[] Spectrum(byte[] AScan)
        {
            uint points = 1;
            while (points < AScan.Length)
                points <<= 1;
            double mean = 0;
            foreach (byte sample in AScan)
                mean += sample / (double)AScan.Length;
            double[] vector = new double[2 * points];
            for (int i = 0; i < AScan.Length; i++)
                vector[2 * i] = AScan[i] - mean;
            CommonDevices.FFT.FFTonSignal(ref vector, points, (uint)AScan.Length, 1, false, 0, 0);
            double[] magnitudes = new double[points / 2];
            for (int i = 0; i < magnitudes.Length; i++)
                magnitudes[i] = Math.Sqrt(vector[2 * i] * vector[2 * i] + vector[2 * i + 1] * vector[2 * i + 1]);
            return magnitudes;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Magnitudes.Length < 2)
            {
                e.Graphics.DrawString("No A-scan to transform", Font, Brushes.White, 4, 4);
                return;
            }
            double largest = 1e-9;
            foreach (double m in m_Magnitudes)
                largest = Math.Max(largest, m);
            PointF[] trace = new PointF[m_Magnitudes.Length];
            for (int i = 0; i < trace.Length; i++)
                trace[i] = new PointF(i * (ClientSize.Width - 1f) / (trace.Length - 1), (float)(ClientSize.Height - 1 - m_Magnitudes[i] / largest * (ClientSize.Height - 20)));
            e.Graphics.DrawLines(Pens.Lime, trace);
        }
    }
}
