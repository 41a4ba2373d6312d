namespace RMS_UI
{
    public static partial class Program
    {
        /// <summary>
        /// The window that hosts the paint-brush probe control; null while it is closed. Both
        /// names are the one window: the scanner's joystick reaches it as the PELNOTOR host, the
        /// Scorpion2's joystick and the joystick buttons as the M2M host.
        /// </summary>
        public static RMSPaintBrushProbeForm RMSPaintBrushProbeMantisGekkoM2M;
        public static RMSPaintBrushProbeForm RMSPaintBrushProbeMantisGekkoPELNOTOR;
    }
}
