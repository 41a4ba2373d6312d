/*
 * Runs scan-head calibration and maps a measured length to a scan-head model. CalibrateDevice sets
 * the shared RMSinUSE flag while RMSProcedures calibrates, keeps the resulting model's name in
 * CalibrationString, then clears RMSinUSE and StillCalibrating. DecideScanHeadSize is a standalone
 * range lookup.
 */
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;
using RMS_UI;
using static RMS_UI.CommonDevices;

namespace RMS
{
    class Calibration
    {
        public string CalibrationString;
        private byte[] ScanHeadLengthByPulses = new byte[4],ScanHeadPulsesPerMM = new byte[4], data_clearBuffer = new byte[1];
        private int numberOfBytesToClear = 0;
        public string CalibrateDevice( bool TouchMessageBox)
        {
            // Set before the procedure runs and cleared only after it returns.
            Common.RMSinUSE = true;
            Common.ScanHeadModel CalibrationResults = RMS_UI.CommonDevices.RMSProcedures.CalibrateDevice(TouchMessageBox);
            CalibrationString = CalibrationResults.ToString();
            Common.RMSinUSE = false;
            Common.StillCalibrating = false;

            return CalibrationString;
        }

        public bool CheckIfSameRMS()
        {
            // The result is whatever RMSProcedures.CheckIfCalibrated reports.
            return RMS_UI.CommonDevices.RMSProcedures.CheckIfCalibrated();
        }

        #region CalibrationLength newScheme
        public static Common.ScanHeadModel DecideScanHeadSize(int TotalLength)
        {
            // Ranges are tested in order and leave gaps. Values of 200 or less, 701 to 749, 951 to
            // 999, and above 1150 all fall through to ScanHead_NOTFOUND. For example, 720 gives
            // NOTFOUND, 500 gives RMS_450, and 501 gives RMS_600.
            if (TotalLength > 200 && TotalLength < 400)
            {
                return Common.ScanHeadModel.RMS_300;
            }
            else if (TotalLength >= 400 && TotalLength <= 500)
            {
                return Common.ScanHeadModel.RMS_450;
            }
            else if (TotalLength > 500 && TotalLength <= 700)
            {
                return Common.ScanHeadModel.RMS_600;
            }
            if (TotalLength >= 750 && TotalLength <= 950)
            {
                return Common.ScanHeadModel.RMS_ARC_24_36;
            }
            if (TotalLength >= 1000 && TotalLength <= 1150)
            {
                return Common.ScanHeadModel.RMS_ARC_36_48;
            }
            return Common.ScanHeadModel.ScanHead_NOTFOUND;
        }
        #endregion
    }
}
