using System;
using System.IO;
using System.Xml.Serialization;

namespace RMS_UI
{
    /// <summary>
    /// Saves and loads the inspection details (Common.InspectionDetails) as XML: the inspection
    /// details side file of a scan.
    /// </summary>
    class SaveInspectionDetails
    {
        public void SerializeInspectionDetails(string FileName)
        {
            using (FileStream writer = new FileStream(FileName, FileMode.Create))
            {
                new XmlSerializer(typeof(CommonEnums.InspectionDetails)).Serialize(writer, Common.InspectionDetails);
            }
        }

        /// <summary>
        /// Takes the file's details into Common.InspectionDetails. A missing or unreadable file
        /// leaves the present details.
        /// </summary>
        public void LoadInspectionDetailsByFilename(string FileName)
        {
            if (!File.Exists(FileName))
                return;
            try
            {
                using (FileStream reader = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    Common.InspectionDetails = (CommonEnums.InspectionDetails)new XmlSerializer(typeof(CommonEnums.InspectionDetails)).Deserialize(reader);
                }
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
}
