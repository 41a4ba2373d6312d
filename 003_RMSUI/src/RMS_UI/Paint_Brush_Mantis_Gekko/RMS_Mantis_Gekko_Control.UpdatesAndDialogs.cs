/*
 * Updates the machine software from a USB drive and handles several control events: the USB drive
 * and joystick radio buttons, the scan-path map overlay, the motor calibration dialog and
 * switching the joystick mode. The USB update takes the newest .rms archive on the drive and
 * extracts it to an "rms" folder under the temp path. It checks the signature on the package's XML
 * file and the SHA-512 checksum of its executable. It then writes a local copy of that XML,
 * pointed at the extracted files, and passes that copy to RunUpdater. The overlay and the
 * calibration dialog subscribe their handlers when opened and remove them when closed, so each
 * open must be matched by a close.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using System.Runtime.Serialization.Json;
using RMS_UI.Forms;
using RMS_UI.NumPad;
using System.Management;
using RMS_UI.Properties;
using System.IO.Compression;
using System.Xml.Schema;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;
using System.ServiceModel;
using RMS_UI.USB;
using RMS;
using RMS_UI.Map;
using System.Management.Instrumentation;
using System.Linq.Expressions;

namespace RMS_UI.Paint_Brush_Mantis_Gekko
{
    public partial class RMS_Mantis_Gekko_Control : System.Windows.Forms.UserControl
    {
        #region machine file updates

        /// <summary>
        /// Returns silently when no USB drive is known; every failure after the archive is chosen
        /// is reported through TouchMB dialogs rather than thrown.
        /// </summary>
        private void Update_Over_USB()
        {
            if (AvailableUSBDrive == null)
            {
                return;
            }

            string searchPattern = "*.rms";
            DirectoryInfo d = new DirectoryInfo(@AvailableUSBDrive.DriveName);
            // GetFiles searches only the top level of the drive for *.rms files, not subfolders.
            FileInfo[] Files = d.GetFiles(searchPattern);
            if (Files.Count() == 0)
            {
                TouchMB.ShowDialog("No file update available.  Please include an RMS update file on the USB drive to update.", "Update Error", MessageBoxButtons.OK);
                return;
            }

            try
            {
                // Picks the newest file by creation time, so a drive holding files created at
                // 09:00 and 10:00 updates from the 10:00 one.
                FileInfo Fi = (from x in Files orderby x.CreationTime descending select x).FirstOrDefault();
                // DoEvents on both sides of Show lets the wait message paint, because the rest of
                // the update runs on this thread.
                System.Windows.Forms.Application.DoEvents();
                TouchMB.Show("Please Wait." + System.Environment.NewLine + "Checking latest available file on USB." + System.Environment.NewLine + System.Environment.NewLine + Fi.Name.ToString(), "Update Check", false);
                System.Windows.Forms.Application.DoEvents();
                string FileToSearch = Fi.FullName;

                string updatesFolderName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "rms");

                if (System.IO.Directory.Exists(updatesFolderName))
                {
                    // Clears any earlier extraction first, because ExtractToDirectory without
                    // overwrite throws when a file it writes already exists.
                    System.IO.Directory.Delete(updatesFolderName, true);
                }

                using (ZipArchive archive = ZipFile.OpenRead(FileToSearch))
                {
                    string ExtractedPPath = updatesFolderName;
                    Directory.CreateDirectory(ExtractedPPath);
                    archive.ExtractToDirectory(ExtractedPPath);

                    string DowngradeFileName = "RMS-Downgrade-Upgrade.exe";
                    // The embedded upgrade tool is written next to the extracted files;
                    // WriteAllBytes replaces any archive entry with the same name.
                    System.IO.File.WriteAllBytes(System.IO.Path.Combine(ExtractedPPath, DowngradeFileName), Properties.Resources.RMS_Downgrade_Upgrade);

                    // UpdateCheck.xml is only ever produced below from the verified update information.
                    System.IO.File.Delete(System.IO.Path.Combine(ExtractedPPath, "UpdateCheck.xml"));

                    string XML_Checksum = "";
                    string XML_Checksum_Algorithm = "";
                    string RMS_EXE =  "";

                    string XML_Version = "";
                    string XML_Url = "";

                    XmlDocument xmlDoc = null;

                    // Loop through each file in the zip file
                    foreach (ZipArchiveEntry entry in archive.Entries)
                    {
                        // Each .xml entry is tried in archive order until one passes the signature
                        // check; an entry that fails leaves xmlDoc null, so the next .xml entry is
                        // tried.
                        if (xmlDoc == null && entry.FullName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
                        {
                            if (GetXMLDocument(entry, out xmlDoc))
                            {
                                // Missing version, url or checksum elements make the [0] lookups
                                // return null, and the resulting exception reaches the outer catch
                                // as "Update failed".
                                XML_Version = xmlDoc.GetElementsByTagName("version")[0].InnerText;
                                XML_Url = xmlDoc.GetElementsByTagName("url")[0].InnerText;

                                XmlElement checksum = (XmlElement)xmlDoc.GetElementsByTagName("checksum")[0];
                                XML_Checksum = checksum.InnerText;
                                XML_Checksum_Algorithm = checksum.GetAttribute("algorithm");
                            }
                        }

                        // When several .exe entries exist, the last one in archive order is used;
                        // Name drops any folder part of the entry's path.
                        if (entry.FullName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                        {
                            RMS_EXE = entry.Name;
                            TouchMB.Message = "Please Wait.. " + System.Environment.NewLine + System.Environment.NewLine + "Found :" + RMS_EXE;
                        }
                    }

                    // Reached when there was no .xml entry or none was signed correctly; nothing
                    // is handed to the updater.
                    if (xmlDoc == null)
                    {
                        TouchMB.Hide();
                        TouchMB.ShowDialog("Incompatiable update: No information in XML file", "Update Error", MessageBoxButtons.OK);
                        return;
                    }

                    //Now that we have the components of a correct update, verify the checksum:
                    using (FileStream ms = new FileStream(System.IO.Path.Combine(ExtractedPPath, RMS_EXE),FileMode.Open))
                    {
                        // Hashes the stream from its start to its end; only a matching SHA-512
                        // checksum leads to UpdateCheck.xml being written.
                        if (ValidateExecutable(ms, XML_Checksum, XML_Checksum_Algorithm))
                        {
                            // The stream is closed before the same file is opened again for
                            // hashing, because File.Open with only a mode asks for exclusive
                            // access and would fail while this handle is open.
                            ms.Close();
                            using (FileStream ms2 = new FileStream(System.IO.Path.Combine(ExtractedPPath, "UpdateCheck.xml"), FileMode.Create))
                            {
                                try
                                {
                                    using (XmlTextWriter xmlWriter = new XmlTextWriter(ms2, UnicodeEncoding.Unicode))
                                    {
                                        // Write your XML
                                        XmlElement xml_Url = (XmlElement)xmlDoc.GetElementsByTagName("url")[0];
                                        XmlElement xml_Checksum = (XmlElement)xmlDoc.GetElementsByTagName("checksum")[0];
                                        XmlElement xml_ChangelogUrl = (XmlElement)xmlDoc.GetElementsByTagName("changelog")[0];

                                        // The Signature element is removed because the url,
                                        // changelog and checksum edits below change the document
                                        // it signed.
                                        XmlNode remove_Signature = xmlDoc.GetElementsByTagName("Signature")[0];
                                        remove_Signature.ParentNode.RemoveChild(remove_Signature);


                                        xml_Url.InnerText = string.Format("file:///{0}/{1}", updatesFolderName.Replace('\\', '/'), RMS_EXE);
                                        string[] urlparts = xml_ChangelogUrl.InnerText.Split('/');
                                        // Keeps only the last two segments of the changelog URL; a
                                        // URL ending in /notes/v2.html becomes notes\v2.html, and
                                        // then notes/v2.html under the local rms folder.
                                        string changelog = System.IO.Path.Combine(urlparts[urlparts.Length - 2], urlparts[urlparts.Length - 1]);
                                        xml_ChangelogUrl.InnerText = string.Format("file:///{0}/{1}", updatesFolderName.Replace('\\', '/'), changelog.Replace('\\', '/'));


                                        // Writes the executable's SHA-512 again as two lowercase
                                        // hex digits per byte, so the updater reads the lowercase
                                        // form whatever case the package used.
                                        var stringBuilder = new System.Text.StringBuilder();
                                        using (var sha512 = System.Security.Cryptography.SHA512.Create())
                                        {
                                            using (var stream = System.IO.File.Open(System.IO.Path.Combine(ExtractedPPath, RMS_EXE), System.IO.FileMode.Open))
                                            {
                                                byte[] hash = sha512.ComputeHash(stream);
                                                foreach (var b in hash)
                                                {
                                                    stringBuilder.AppendFormat("{0:x2}", b);
                                                }
                                            }

                                        }
                                        xml_Checksum.InnerText = stringBuilder.ToString();

                                        xmlWriter.Formatting = Formatting.Indented;

                                        // WriteContentTo writes every child of the document
                                        // through the indented UTF-16 writer, including an XML
                                        // declaration if the source had one.
                                        xmlDoc.WriteContentTo(xmlWriter);

                                        xmlWriter.Flush();

                                        xmlWriter.Close();
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }

                        }
                    }

                    // Hands the updater a file URL for UpdateCheck.xml in the rms temp folder;
                    // this runs while the archive is still open.
                    RunUpdater(string.Format("file:///{0}", System.IO.Path.Combine(updatesFolderName, "UpdateCheck.xml").Replace('\\', '/')));

                }
                TouchMB.Hide();
            }
            catch (Exception ex)
            {
                TouchMB.Hide();
                TouchMB.ShowDialog("Update failed:" + System.Environment.NewLine + ex.Message, "Update Error", MessageBoxButtons.OK);
                return;
            }

            TouchMB.Hide();

        }

        /// <summary>
        /// The whole update, including its blocking dialogs, runs inside one InvokeUI call.
        /// </summary>
        private void button3D_USB_Update_Click(object sender, EventArgs e)
        {
            InvokeUI(() => { 
                Update_Over_USB(); 
            });
        }
        #endregion

        #region Executable check

        /// <summary>
        /// Accepts only algorithm names starting with "sha512" after lowercasing and trimming, so
        /// "SHA512" passes and any other algorithm returns false; the hex comparison ignores case
        /// and surrounding spaces.
        /// </summary>
        private bool ValidateExecutable(Stream ms, string xML_Checksum, string xML_Checksum_Algorithm)
        {
            if (xML_Checksum_Algorithm.ToLower().Trim().StartsWith("sha512"))
            {
                byte[] data = System.Security.Cryptography.SHA512.Create().ComputeHash(ms);
                StringBuilder sBuilder = new StringBuilder();
                foreach (byte b in data)
                {
                    sBuilder.AppendFormat("{0:x2}", b);
                    
                }
                
                if (xML_Checksum.ToLower().Trim() == sBuilder.ToString().ToLower().Trim()) return true;
            }

            return false;
        }

        /// <summary>
        /// With XmlResolver set to null, the document is loaded without fetching external DTDs or
        /// entities; load errors propagate to the caller, and a failed signature check returns
        /// false with a null document.
        /// </summary>
        private bool GetXMLDocument(ZipArchiveEntry entry, out XmlDocument readDocument)
        {
            XmlDocument returnDocument = new XmlDocument();
            returnDocument.XmlResolver = null;
            using (Stream xmlStream = entry.Open())
            {
                returnDocument.Load(xmlStream);
                if (ValidateXml(returnDocument))
                {
                    readDocument = returnDocument;
                    return true;
                }
            }
            readDocument = null;
            return false;
        }

        /// <summary>
        /// The RSA public key (as XML) of the key that signs update packages. The program carries
        /// none, so every package is refused until the maker's key is put here.
        /// </summary>
        private static string publicKey = null;

        /// <summary>
        /// Checks the first Signature element in the XML-DSig namespace against the RSA key read
        /// from publicKey; it returns true only when CheckSignature succeeds.
        /// </summary>
        private bool ValidateXml(XmlDocument xmlDoc)
        {
            RSACryptoServiceProvider key = new RSACryptoServiceProvider();
            key.FromXmlString(publicKey);

            SignedXml signedXml = new SignedXml(xmlDoc);
            XmlNode signatureElement = xmlDoc.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl)[0];

            signedXml.LoadXml((XmlElement)signatureElement);

            if (signedXml.CheckSignature(key))
            {
                return true;
            }
            
            else
            {
                Console.WriteLine("Bohoo - not signed correctly");
                return false;
            }
        }


        /// <summary>
        /// Returns the trimmed text of the first child node of the last element named TagName; the
        /// result is an empty string when no such element exists.
        /// </summary>
        private string GetXMLEntryValue(ZipArchiveEntry entry, string TagName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            int I = 0;
            string TValue = "";
            using (Stream stream = entry.Open())
            {
                if (stream != null)
                {
                    doc.Load(stream);
                    XmlNodeList LogList = doc.GetElementsByTagName(TagName);
                    for (I = 0; I <= LogList.Count - 1; I++)
                    {
                        LogList[I].ChildNodes.Item(0).InnerText.Trim();
                        TValue = LogList[I].ChildNodes.Item(0).InnerText.Trim();
                    }
                }
            }
            return TValue;
        }

        /// <summary>
        /// Returns the trimmed value of the first attribute of the last element named TagName that
        /// has attributes, or an empty string when none does.
        /// </summary>
        private string GetXMLEntryAtribute(ZipArchiveEntry entry, string TagName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            int I = 0;
            int II = 0;
            string TValue = "";
            using (Stream stream = entry.Open())
            {
                if (stream != null)
                {
                    doc.Load(stream);
                    XmlNodeList LogList = doc.GetElementsByTagName(TagName);
                    for (I = 0; I <= LogList.Count - 1; I++)
                    {
                        if (LogList[I].Attributes.Count > 0)
                        {
                            for (II = 0; II <= LogList[I].Attributes.Count - 1; II++)
                            {
                                TValue = LogList[I].Attributes.Item(0).Value.Trim();
                            }
                        }
                    }
                }
            }
            return TValue;
        }
        #endregion
        #region USB Drive


        /// <summary>
        /// Movement is stopped before the joystick check, and outside InvokeUI, so the machine
        /// halts as soon as the removal event arrives.
        /// </summary>
        private void _usbDrive_OnUSBRemoved_Event()
        {
            StopMovingRMS(joystickPanel1);

            InvokeUI(() =>
            {
                CheckJoystickConnected();
            });
        }

        private void _usbDrive_OnUSBInserted_Event()
        {
            InvokeUI(() =>
            {
                CheckJoystickConnected();
            });
        }

        /// <summary>
        /// When a joystick is available, both radio buttons are enabled and Enable is selected.
        /// Otherwise Disable is selected and the buttons' Enabled state is left as it was.
        /// </summary>
        private void CheckJoystickConnected()
        {
            if (JoystickEnable())
            {
                radioButton_JoyDisable.Enabled = true;
                radioButton_JoyEnable.Enabled = true;
                radioButton_JoyEnable.Checked = true;
                radioButton_JoyDisable.Checked = false;
            }
            else
            {
                radioButton_JoyEnable.Checked = false;
                radioButton_JoyDisable.Checked = true;
            }
        }

        #endregion

        #region Event Handlers

        #region Back and Exit 

        private void radioButton_Metric_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves before the main window is sent back, so current settings are stored when the
        /// control leaves the screen.
        /// </summary>
        public void SendMainWindowtoBack()
        {
            AutoSave();
            SendWpfWindowBack();
        }

        /// <summary>
        /// The same button serves as Back or as Exit depending on its caption; any caption other
        /// than "Back" closes the application.
        /// </summary>
        private void button3DArrow_Back_Click(object sender, EventArgs e)
        {
            if (button3DArrow_Back.Text_Button == "Back") SendMainWindowtoBack();
            else Application.Exit();
        }

        #endregion


        private void label30_Click(object sender, EventArgs e)
        {

        }

        private void radioButton_Imperial_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void label32_Click(object sender, EventArgs e)
        {
         
        }

        private void textBox_Y_Increment_TextChanged(object sender, EventArgs e)
        {

        }

        private void label33_Click(object sender, EventArgs e)
        {

        }

        private void button3D2_Click(object sender, EventArgs e)
        {
            StartScanViewMessageBox(button3D_ScanPathIllustration, this);
        }

        /// <summary>
        /// Reads the text boxes and prepares the config before the map receives it, so the overlay
        /// shows the values currently typed. It is centred on the parent; for example, a width of
        /// 1024 and an overlay width of 600 give Left = 512 - 300 = 212. Handlers are added on
        /// every open and removed only in ScanViewMessageBox_Hide, so an open without a close would
        /// make them fire twice.
        /// </summary>
        private void StartScanViewMessageBox(System.Windows.Forms.Control sender, System.Windows.Forms.ContainerControl ParentForm)
        {
            InvokeUI(() =>
            {
                GetTextBoxValues();
                ReadyConfigForSaving();
                SVMB.UpdateValues(Common.MultiChannelConfig_Current_Settings);

                SVMB.Visible = true;
                SVMB.Parent = ParentForm;
                SVMB.TitleLabel = "Phased Array Scan Path";
                SVMB.Left = ParentForm.Width / 2 - SVMB.Width / 2;
                SVMB.Top = ParentForm.Height / 2 - SVMB.Height / 2;
                SVMB.BringToFront();
                //Setup event handlers
                SVMB.OnCloseNumpadEvent += new ScanViewMessageBox.closeNumpadEvent(ScanViewMessageBox_OnCloseNumpadEvent);
                SVMB.OnSetupRegionMouseDown += new ScanViewMessageBox.SettingRegionPressed(SVMB_OnSetupRegionMouseDown);
                SVMB.OnScanWidthChangeRequired += new ScanViewMessageBox.SettingChanged(SVMB_OnScanWidthChangeRequired);
            });
        }

        private void SVMB_OnScanWidthChangeRequired(RMS_UI.Map.ScanMapControl.SettingSelected settingSelected, double NewValue)
        {
            // Ignores map requests while a TouchMB dialog is already showing; only the ScanWidth
            // setting triggers an adjustment.
            if (TouchMB.Visible) return;
            switch (settingSelected)
            {
                case ScanMapControl.SettingSelected.ScanWidth:
                    messageBox_ScanWidthNotMultipleOfProbeStep(NewValue);
                    break;
                case ScanMapControl.SettingSelected.ScanOffset:
                case ScanMapControl.SettingSelected.ProbeWidth:
                case ScanMapControl.SettingSelected.ProbeStep:
                    break;
                default:
                    break;
            }
             

        }

        private void messageBox_ScanWidthNotMultipleOfProbeStep(double NewValue)
        {
            TouchMB.Hide();

            // Converts the requested width with DisplayMesurment for the message; the old width is
            // read from RMS_Scan_Width_in_mm before that field is overwritten, so the message
            // shows old and new values.
            decimal m_Probe_Step_DeadZone_in_mm = Utilities.DisplayMesurment((decimal)NewValue, true, false);
            string Mesg = String.Format("The scan width has been modified from {0} {1} to {2} {1} to accomodate combination of active width of probe and probe step.", Utilities.DisplayMesurment((decimal)RMS_Scan_Width_in_mm, false, false), Common.MeasurmentCurrentString, m_Probe_Step_DeadZone_in_mm);

            // The map is given the new width before the dialog, whose showing repaints the map.
            RMS_Scan_Width_in_mm = (float)NewValue;
            ReadyConfigForSaving();
            SVMB.UpdateValues(Common.MultiChannelConfig_Current_Settings);
            TouchMB.ShowDialog(Mesg, "Scan Width Adjustment", MessageBoxButtons.OK);

            // Text boxes are refreshed after the dialog closes, from the width stored above.
            UpdateTextBoxValues();
        }

        /// <summary>
        /// Opens the keypad for the text box matching the touched map region, then checks the scan
        /// width and repaints the map with the result.
        /// </summary>
        private void SVMB_OnSetupRegionMouseDown(RMS_UI.Map.ScanMapControl.SettingSelected settingSelected)
        {
            switch (settingSelected)
            {

                case ScanMapControl.SettingSelected.ScanWidth:
                    textBox_Start_Keyboard_X_Scan_Width(textBox_X_Scan_Width, null);
                    break;

                case ScanMapControl.SettingSelected.ScanOffset:
                    textBox_Start_Keyboard_X_Probe_Start_Offset(textBox_X_Probe_Start_Offset, null);
                    break;

                case ScanMapControl.SettingSelected.ProbeStep:
                    textBox_Start_Keyboard_X_Probe_Step(textBox_X_Probe_Step, null);
                    break;

                case ScanMapControl.SettingSelected.ProbeWidth:
                    textBox_Start_Keyboard_X_Probe_Width(textBox_X_Probe_Width, null);
                    break;

                default:
                    break;
            }
            CheckAvailableScanWidth();

            SVMB.Repaint();
        }

        /// <summary>
        /// Removes the same three handlers StartScanViewMessageBox adds; removing a handler that
        /// was never added does nothing.
        /// </summary>
        private void ScanViewMessageBox_Hide()
        {
            InvokeUI(() =>
            {
                SVMB.Visible = false;
                BlurBackground(false);
                this.Refresh();
                Application.DoEvents();
                try
                {
                    SVMB.OnCloseNumpadEvent -= ScanViewMessageBox_OnCloseNumpadEvent;
                    SVMB.OnSetupRegionMouseDown -= SVMB_OnSetupRegionMouseDown;
                    SVMB.OnScanWidthChangeRequired -= SVMB_OnScanWidthChangeRequired;

                    Application.DoEvents();
                }
                catch (Exception ex) { }
            });
        }

        private void ScanViewMessageBox_OnCloseNumpadEvent()
        {
            ScanViewMessageBox_Hide();
        }

        private void textBox_X_Probe_Width_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Adds the close handler on every click; updateTractorStepsPerMMLabel removes it again,
        /// and a delegate built anew compares equal to the one added because it has the same target
        /// and method.
        /// </summary>
        private void button3D_MotorCal_Click(object sender, EventArgs e)
        {
            MCT.StartPosition = FormStartPosition.CenterParent;

            MCT.OnCloseNumpadEvent += new MotorCalibrationTouch.closeNumpadEvent(MCT_OnCloseNumpadEvent);
            MCT.ShowDialog("Crawler Motor Calibration", MessageBoxButtons.OK);
            
        }

        /// <summary>
        /// Closing the calibration dialog reruns ToggleMetric.
        /// </summary>
        private void MCT_OnCloseNumpadEvent()
        {
            ToggleMetric();
        }


        private void updateTractorStepsPerMMLabel(double Steps_Tractor)
        {
            // The ratio is shown with up to twelve decimals and no trailing zeros, so 1.25 prints
            // as "1.25" and 2 prints as "2".
            label_MotorCalRatiolabel_MotorCalRatio.Text = "Calibration Ratio : " + String.Format("{0:0.############}", Common.MotorCalibration_MotorRatio);
            // The per-unit label follows the Imperial radio button, showing steps per inch or per
            // millimetre.
            if (radioButton_Imperial.Checked)
            {
                label_MotorCalRatiolabel_MotorCalRatio2.Text = "Steps / " + Common.InchString + " : " + Steps_Tractor.ToString();
            }
            else
            {
                label_MotorCalRatiolabel_MotorCalRatio2.Text = "Steps / " + Common.MMString + "  : " + Steps_Tractor.ToString();
            }
            try
            {
                MCT.OnCloseNumpadEvent -= new MotorCalibrationTouch.closeNumpadEvent(MCT_OnCloseNumpadEvent);
            }
            catch (Exception ex) { }
        }


        #endregion //Event Handlers

        /// <summary>
        /// Toggle_JoystickMode mirrors the panel's mode and is what ChangeJoystickMode_RMS checks
        /// on the next switch.
        /// </summary>
        private void SelectSingleAxisJoystick(RMS.joystickPanel jP)
        {
            jP.JoystickMode = RMS.joystickPanel.JoystickModeType.SingleAxis;
            Toggle_JoystickMode = jP.JoystickMode;
            jP.joystickPanelDraw(100, 100, false);
        }

        private void SelectDualAxisJoystick(RMS.joystickPanel jP)
        {
            jP.JoystickMode = RMS.joystickPanel.JoystickModeType.DualAxis;
            Toggle_JoystickMode = jP.JoystickMode;
            jP.joystickPanelDraw(100, 100, false);
        }


        /// <summary>
        /// DualJoystickCapable is called before CanUseDualJoystick is read. Single axis switches to
        /// dual only when the panel allows it; every other case, including dual axis, returns to
        /// single axis.
        /// </summary>
        private void ChangeJoystickMode_RMS()
        {
            DualJoystickCapable();

            if ((Toggle_JoystickMode == RMS.joystickPanel.JoystickModeType.SingleAxis) && (joystickPanel1.CanUseDualJoystick))
            {
                SelectDualAxisJoystick(joystickPanel1);
                if (Toggle_JoystickMode == RMS.joystickPanel.JoystickModeType.DualAxis)
                    label28.Text = "Touch Panel Joystick: Independent Tractors";
            }
            else
            {
                SelectSingleAxisJoystick(joystickPanel1);
                label28.Text = "Touch Panel Joystick";
            }

        }

        private void Button3D_SwitchJoystickMode_Click(object sender, EventArgs e)
        {
            ChangeJoystickMode_RMS();
        }

        
    }
}
