/*
 * Holds per-arc-model geometry constants in millimetres as parallel static arrays. Each array is
 * indexed by the integer value of ArcModel, so slot 0 is _36To48 and slot 1 is _24To36.
 */
namespace RMS_UI
{
    class RMSArc
    {
        public RMSArc()
        {
        }

        public enum ArcModel
        {
            _36To48 = 0,
            _24To36 = 1
        }

        public static double PipeOffset = -0.098;

        public static double[] _Arc_Diameters_in_mm = { 1373.558, 959.46 };
        public static double[] _Arc_DesignPipeDiameter_in_mm = { 1219.1999999999998, 914.4 };
        public static double[] _Arc_Tractor_Offset_in_mm = { 55, 55 };
        public static double[] _Arc_HorizontalOffsetBetweenTractors_in_mm = { 510, 435 };
        public static double[] _Arc_BaseOffset_tractors_and_travel_arc_in_mm = { 80, 80 };
    }
}
