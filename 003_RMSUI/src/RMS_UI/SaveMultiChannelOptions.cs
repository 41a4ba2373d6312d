/*
 * Saves and loads the shared Common.MultiChannelConfig_Current_Settings as an XML file with
 * XmlSerializer, and uses the SaveData dialogs to pick the file. After a load, the file is read
 * again as plain text. Each listed setting whose name doesn't appear in it is reset to its Common
 * default, so a file missing those elements still gives known values. A load also clears
 * Common.AddGate.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;

namespace RMS_UI
{
    class SaveMultiChannelOptions : SaveData
    {
        public SaveMultiChannelOptions()
            : base()
        {
        }
        /// <summary>
        /// An empty name, as from a cancelled dialog, writes nothing. FileMode.Create overwrites an
        /// existing file.
        /// </summary>
        public void SaveMultiChannelConfig(string saveName)
        {
            if (saveName != "")
            {
                XmlSerializer SerializerObj = new XmlSerializer(typeof(CommonEnums.MultiChannelConfig));
                FileStream writer = new FileStream(saveName, FileMode.Create);
                SerializerObj.Serialize(writer, Common.MultiChannelConfig_Current_Settings);
                writer.Close();
            }
        }
        /// <summary>
        /// Builds one line per child of the root element: the element name with its first letter
        /// upper-cased, a space, then its inner text. Example: a child &lt;abc&gt;5&lt;/abc&gt;
        /// becomes the line "Abc 5". The resolver is set to null, so references in the file are not
        /// fetched.
        /// </summary>
        private string XMLdataToStrings(string filename)
        {
            var values = new XmlDocument();
            values.XmlResolver = null;
            values.Load(filename);
            StringBuilder sb = new StringBuilder();
            foreach (XmlNode node in values.DocumentElement.ChildNodes)
            {
                sb.Append(Char.ToUpper(node.Name[0]));
                sb.Append(node.Name.Substring(1));
                sb.Append(' ');
                sb.AppendLine(node.InnerText);
            }

            return sb.ToString();
        }
        /// <summary>
        /// An empty or missing file name leaves the settings untouched. A failed deserialization is
        /// swallowed, which keeps the previous settings object, and the default checks below still
        /// run on it.
        /// </summary>
        public void LoadMultiChannelConfig(string saveName)
        {
            if (saveName != "" && File.Exists(saveName))
            {
                FileStream fs = new FileStream(saveName, FileMode.Open);
                try
                {
                    XmlSerializer SerializerObj = new XmlSerializer(typeof(CommonEnums.MultiChannelConfig));
                    Common.MultiChannelConfig_Current_Settings = (CommonEnums.MultiChannelConfig)SerializerObj.Deserialize(fs);
                }
                catch (Exception)
                {
                }
                // The stream is closed before XMLdataToStrings opens the same file again, so that
                // read isn't blocked by this handle.
                fs.Close();
                try
                {
                    string data = XMLdataToStrings(saveName);
                    // These are substring tests on the whole text, names and values alike. A key
                    // counts as present if it appears anywhere, for instance inside a longer
                    // element name.
                    if (!data.Contains("RMS_GravityStep_in_mm"))
                    {
                        Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_in_mm = Common.default_RMS_GravityStep_in_mm;
                    }
                    if (!data.Contains("RMS_Vertical_Length_in_mm_PA"))
                    {
                        Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_PA = Common.default_RMS_Vertical_Length_in_mm_PA;

                    }
                    if (!data.Contains("RMS_Vertical_Length_in_mm_SC"))
                    {
                        Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Length_in_mm_SC = Common.default_RMS_Vertical_Length_in_mm_SC;

                    }
                    if (!data.Contains("RMS_Vertical_Increment_in_mm"))
                    {
                        Common.MultiChannelConfig_Current_Settings.RMS_Vertical_Increment_in_mm = Common.default_RMS_Vertical_Increment_in_mm;

                    }

                    if (!data.Contains("RMS_Drive_Distance_Y_in_mm"))
                    {
                        Common.MultiChannelConfig_Current_Settings.RMS_Drive_Distance_Y_in_mm = Common.default_RMS_Drive_Distance_Y_in_mm;

                    }
                    if (!data.Contains("RMS_Manual_Move_To_Position_in_mm"))
                    {
                        Common.MultiChannelConfig_Current_Settings.RMS_Manual_Move_To_Position_in_mm = Common.default_RMS_Manual_Move_To_Position_in_mm;

                    }
                    if (!data.Contains("RMS_ManualSpeed_in_mm"))
                    {
                        Common.MultiChannelConfig_Current_Settings.RMS_ManualSpeed_in_mm = Common.default_RMS_speed_in_mm;

                    }
                    if (!data.Contains("RMS_GravityStep_Enabled"))
                    {
                        Common.MultiChannelConfig_Current_Settings.RMS_GravityStep_Enabled = Common.default_RMS_GravityStep_Enabled;

                    }
                }
                catch (Exception)
                {
                }
                // Runs whenever the file exists, even when both parses failed.
                Common.AddGate = false;
            }
        }
        /// <summary>
        /// Passing "" makes the dialog start in the default auto-save directory. On cancel the
        /// empty name means nothing is written.
        /// </summary>
        public void Save_with_DialogSettings()
        {
            string saveName = SaveFileDialogBoxShow(Common.MultiChannelConfigFilenameFilter, "");
            SaveMultiChannelConfig(saveName);
        }
        public void Load_with_DialogSettings()
        {
            string loadName = LoadFileDialogBoxShow(Common.MultiChannelConfigFilenameFilter);
            LoadMultiChannelConfig(loadName);
        }

    }
}
