namespace RMS_UI
{
    public static partial class Common
    {
        /// <summary>The distance (mm) along the head between the positions that a sweep saves.</summary>
        public static float HorizontalAxisScanResolution = 1;

        /// <summary>
        /// How far (on the joystick's 0-200 scale) the stick must move from the value last sent
        /// before a new drive command goes to the crawler: in the middle of its travel, and at
        /// its ends.
        /// </summary>
        public static int joystick_damping = 3;
        public static int joystick_damping_small = 1;
    }
}
