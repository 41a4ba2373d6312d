using System;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;

namespace RMS_UI
{
    /// <summary>
    /// Saves and loads the gates (Common.GateList) as XML: the gates side file of a scan. A gate's
    /// colour is kept through ColourARGB, as XmlSerializer writes no value for a Color.
    /// </summary>
    class SaveGateSettings
    {
        public void SerializeGateSettings(string FileName)
        {
            CommonEnums.Gate[] gates = (CommonEnums.Gate[])Common.GateList.Clone();
            for (int i = 0; i < gates.Length; i++)
            {
                gates[i].ColourARGB = gates[i].Colour.ToArgb();
            }
            using (FileStream writer = new FileStream(FileName, FileMode.Create))
            {
                new XmlSerializer(typeof(CommonEnums.Gate[])).Serialize(writer, gates);
            }
        }

        /// <summary>
        /// Replaces Common.GateList with the file's gates. A missing or unreadable file leaves the
        /// present gates.
        /// </summary>
        public void LoadGateSettings(string FileName)
        {
            if (!File.Exists(FileName))
                return;
            CommonEnums.Gate[] gates;
            try
            {
                using (FileStream reader = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                {
                    gates = (CommonEnums.Gate[])new XmlSerializer(typeof(CommonEnums.Gate[])).Deserialize(reader);
                }
            }
            catch (InvalidOperationException)
            {
                return;
            }
            for (int i = 0; i < gates.Length; i++)
            {
                gates[i].Colour = Color.FromArgb(gates[i].ColourARGB);
            }
            Common.GateList = gates;
        }
    }
}
