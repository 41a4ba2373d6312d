using System;
using System.Globalization;
using System.IO;
using System.Xml.Linq;

namespace RMS_UI
{
    /// <summary>
    /// Keeps the settings that outlive a session, the motor calibration ratio, in
    /// DefaultSettings.config beside RMS_UI.exe; the program reads them back at start.
    /// </summary>
    public class SaveDefaultSettings
    {
        public static string FileName = Path.Combine(Common.Path_of_Application_Executable, "DefaultSettings.config");

        public void SaveSettings()
        {
            new XElement("DefaultSettings",
                new XElement("MotorCalibration_MotorRatio", Common.MotorCalibration_MotorRatio.ToString("R", CultureInfo.InvariantCulture))).Save(FileName);
        }

        /// <summary>Reads the saved settings; a missing or unreadable file leaves the defaults.</summary>
        public static void LoadSettings()
        {
            try
            {
                XElement settings = XElement.Load(FileName);
                Common.MotorCalibration_MotorRatio = double.Parse(settings.Element("MotorCalibration_MotorRatio").Value, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
            }
        }
    }
}
