namespace RMS_UI
{
    /// <summary>
    /// Singleton class <c>RMS_Gravity_Orientation</c> to determine the screen type
    /// of the RMS Unit changes between horizontal and vertical modes
    /// </summary>
    /// <para>This class is the singleton reference of the RMS unit's screen mode</para>
    public class RMS_Gravity_Orientation
    {

        /// <summary>
        /// The instance is created lazily without locking, so first access is meant to come from
        /// the UI thread.
        /// </summary>
        private static RMS_Gravity_Orientation m_Instance = null;
        public static RMS_Gravity_Orientation Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new RMS_Gravity_Orientation();

                return m_Instance;
            }
        }

        public enum RMSGravityOrientation
        {
            None = 0,
            Horizontal,
            /// <summary>
            /// Vertical is used when raster scanning with shear active.
            /// </summary>
            Vertical,//When raster scanning and shear is active
        }
        /// <summary>
        /// The default is Horizontal, not None.
        /// </summary>
        public RMSGravityOrientation Orientation { get; set; } = RMSGravityOrientation.Horizontal;

        public RMS_Gravity_Orientation()
        {

        }
    }
}
