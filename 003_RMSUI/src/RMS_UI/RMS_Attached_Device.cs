namespace RMS_UI
{
    /// <summary>
    /// uses the singleton design pattern to reference the device type that's attached to the RMS
    /// </summary>
    public class RMS_Attached_Device
    {
        /// <summary>
        /// The instance is lazily created without locking. ConnectedModelType starts as NotSelected
        /// until some caller sets the attached head.
        /// </summary>
        private static RMS_Attached_Device m_Instance = null;

        /// <summary>
        /// RMS Head Limitations and differences
        /// Under WMS a lot of functions had to be disabled / enabled when the scan head type was different.
        /// The solution here is to use this singleton structure to define what device type is connected to the RMS. This way it can be easily accessed and used to determine things like if the software is in shear mode, selecting bscans/two_point etc.
        /// </summary>
        public enum RMSHead
        {
            /// <summary>
            /// NotSelected is 0, which is the enum default, so an unset value reads as no head
            /// selected.
            /// </summary>
            NotSelected=0,
            RMS,
            RMS_ARC,
            RMS_Lyncs,
            RMS_MSkip,
            Scorpion2
        }

        public RMSHead ConnectedModelType { get; set; } = RMSHead.NotSelected;

        /// <summary>
        /// Static instance used in the singleton pattern to access attached device
        /// </summary>
        public static RMS_Attached_Device Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new RMS_Attached_Device();

                return m_Instance;
            }
        }
    }
}
