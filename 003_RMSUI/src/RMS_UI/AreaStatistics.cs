using System.Collections.Generic;

namespace RMS_UI
{
    /// <summary>
    /// Statistics of the C-scan (whole scan or selected area): the limits in display units and
    /// the places found below the minimum and above the maximum limit.
    /// </summary>
    public class AreaStatistics
    {
        public float MinimumLimit;
        public float MaximumLimit;
        public List<Common.defect> MinimumList = new List<Common.defect>();
        public List<Common.defect> MaximumList = new List<Common.defect>();

        /// <summary>Empties both lists; the limits stay.</summary>
        public void ClearStatistics()
        {
            MinimumList.Clear();
            MaximumList.Clear();
        }
    }
}
