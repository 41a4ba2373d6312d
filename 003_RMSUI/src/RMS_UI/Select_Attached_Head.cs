/*
 * Keeps a record of which crawler head is attached in one lazily created shared instance.
 */
namespace RMS_UI
{
    public class Select_Attached_Head
    {
        public enum CrawlerHead
        {
            None,
            Auto,
            RMS_300,
            RMS_450,
            RMS_600,
            RMS_ARC_24_36,
            RMS_ARC_36_48,
            RMS_MSKIP,
            Scorpion2
        }

        static Select_Attached_Head m_Instance;
        /// <summary>
        /// The first access creates the instance, and every later access returns that same object.
        /// </summary>
        public static Select_Attached_Head Instance
        {
            get
            {
                if (m_Instance == null)
                    m_Instance = new Select_Attached_Head();

                return m_Instance;
            }

        }

        /// <summary>
        /// Starts as None, the enum's first and zero value, until something assigns it.
        /// </summary>
        public Select_Attached_Head.CrawlerHead ConnectedHead { get; set; }
    }
}
