/*
 * Controls the crawler unit on channel "A" through the RMSbase handshake. Motion and mode commands
 * are single verified bytes, while scans, speeds, tractor steps and acceleration send payloads
 * that are echoed back and confirmed. Joystick commands send their payload without reading an
 * echo. Scanline and DoZeroReset first block in WaitReady, and several methods read or change
 * shared RMS_UI.Common state such as Direction and RMSinUSE.
 */
using System;
using System.Text;

namespace FTDI_USB
{
    /// <summary>
    /// Summary description for RMScrawler.
    /// </summary>
    public class RMSCrawler : FTDI_USB.RMSbase
    {
        #region Routine variables
        private const byte CMDScanline = 54;
        private const byte CMDLeft = 60;
        private const byte CMDRight = 62;



        private const byte CMDTracktorForward = 102;
        private const byte CMDTracktorBackward = 103;
        private const byte CMDLimitON = 79;
        private const byte CMDLimitOFF = 80;


        private const byte CMDNudgeDistance = 86;
        private const byte CMDNudge = 87;

        private const byte CMDScanFullLength = 90;
        private const byte CMDHeadCalibrate = 99;
        private const byte CMDHeadZero = 100;

        private const byte CMDContiniousScan = 104;

        private const byte CMDJoystickSingle = 106;
        private const byte CMDJoystickDual = 84;
        private const byte CMDJoystickXY = 118;


        private const byte CMDSetBridgeSpeed = 107;
        private const byte CMDSetTractorSpeed = 108;
        private const byte CMDGetNumberOfPulses = 110;
        private const byte CMDGetPulsesPerMM = 111;

        private const byte CMDReset = 114;
        private const byte CMDNudgeStop = 119;

        private const byte CMDScanDataValid_SetToFalse = 56;
        private const byte CMDScanDataValid_SetToTrue = 57;

        private const byte CMDScanBridgeMove = 121;
        private const byte CMDScanBridgeMove1mm = 122;

        private const byte CMDEnableAccelerationDeceleration = 85;

        #endregion

        public bool Resethead()
        {
            return VerifySingleCommand(CMDReset);
        }

        public bool ScanBridgeMove()
        {
            return VerifySingleCommand(CMDScanBridgeMove);
        }
        public bool ScanBridgeMove1mm()
        {
            return VerifySingleCommand(CMDScanBridgeMove1mm);
        }



        #region  Perform a test to see if the device is physically connected
        /// <summary>
        /// Reused buffer for JoystickV1. WriteData_DontVerify does not modify it.
        /// </summary>
        private byte[] data_Joy_V1 = new byte[2];
        /// <summary>
        /// Connects on construction. A failed open is not reported here; it shows up later as
        /// IsConnected returning false.
        /// </summary>
        public RMSCrawler()
        {
            Reconnect();
        }

        public void Reconnect()
        {
            Channel = "A";

            Connect(Channel);
        }
        #endregion

        #region Send commands and data to and from the hardware device.

        /// <summary>
        /// Uses the Scanline command. Run's a scanline using the parameters supplied.
        /// </summary>
        /// <param name="highTime">Time in microseconds for the high part of the pulse train.</param>
        /// <param name="lowTime">Time in microseconds for the low part of the pulse train.</param>
        /// <param name="pulsesInMM">Number of pulses per MM of travel.</param>
        /// <param name="resolution">The number of mm between each scan of data.</param>
        /// <returns>Boolean represnting success or failure to write the command to the device.</returns>
        public bool Scanline(int highTime, int lowTime, int pulsesInMM, float resolution, bool left, bool useLimit, byte offset)
        {
            // Waits for the crawler to leave Busy, but sends the scanline whatever WaitReady
            // returns.
            this.WaitReady();
            // Payload layout, 19 bytes: highTime at 0–3, lowTime at 4–7, pulsesInMM at 8–11 and
            // resolution as a 4-byte float at 12–15, then direction, limit flag and offset. left =
            // true puts the CMDRight byte at 16, and the limit flag reuses the ACK and NAK values.
            var byteOut = new byte[19];
            Buffer.BlockCopy(BitConverter.GetBytes(highTime), 0, byteOut, 0, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(lowTime), 0, byteOut, 4, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(pulsesInMM), 0, byteOut, 8, 4);
            Buffer.BlockCopy(BitConverter.GetBytes(resolution), 0, byteOut, 12, 4);
            byteOut[16] = left ? CMDRight : CMDLeft;
            byteOut[17] = useLimit ? ACK : NAK;
            byteOut[18] = offset;

            foreach (var b in byteOut)
            {
                RMS_UI.Program.LogDebugText(b.ToString("D3") + " ");
            }
            RMS_UI.Program.LogDebugLine("");
            // The UT data is cleared before the command is sent, so it is cleared even if
            // WriteData then fails.
            RMS_UI.CommonDevices.UTDevice.clearUTData();
            
            return WriteData(CMDScanline, byteOut);
        }

   
        /// <summary>
        /// Positive steps move forward, and zero or negative steps move backward with the magnitude
        /// sent, so -250 sends 250 with the backward command. int.MinValue makes Math.Abs throw
        /// OverflowException.
        /// </summary>
        public bool Tractor(int steps)
        {
            
            var direction = steps > 0 ? CMDTracktorForward : CMDTracktorBackward;
            return WriteInt(direction, Math.Abs(steps));
        }

        /// <summary>
        /// Both return -1 when the read fails, because ReadInt sets that before reading; the 0
        /// assigned here is replaced.
        /// </summary>
        public int GetNumberOfPulses_Calibration()
        {
            int pulses = 0;
            ReadInt(CMDGetNumberOfPulses, out pulses);
            return pulses;
        }
        public int GetPulsesPerMM_Calibration()
        {
            int pulses = 0;
            ReadInt(CMDGetPulsesPerMM, out pulses);
            return pulses;
        }

        public bool SetScanDataValid_SetToFalsed()
        {
            return VerifySingleCommand(CMDScanDataValid_SetToFalse);
        }

        public bool SetScanDataValid_SetToTrue()
        {
            return VerifySingleCommand(CMDScanDataValid_SetToTrue);
        }
        /// <summary>
        /// Speed goes through WriteData with a single handshake attempt, while SetBridgeSpeed uses
        /// VerifyCommand, which retries the handshake up to 10 times.
        /// </summary>
        public bool SetTractorSpeed(int speed)
        {
            var byteOut = new byte[4];
            Buffer.BlockCopy(BitConverter.GetBytes(speed), 0, byteOut, 0, 4);
            return this.WriteData(CMDSetTractorSpeed, byteOut);
        }

        public bool SetBridgeSpeed(int speed)
        {
            return VerifyCommand(CMDSetBridgeSpeed, speed);
        }

        /// <summary>
        /// Payload: byte 0 is 1 or 0 for the flag, bytes 1–2 hold Accel in BitConverter order, and
        /// byte 3 stays 0. With Enable set, Accel 300 gives 1, 44, 1, 0.
        /// </summary>
        public bool SetAccelerationEnableDisable(bool Enable, UInt16 Accel)
        {
            byte[] byteOut = new byte[4];
            if (Enable)
            {
                byteOut[0] = 0x01;
            }
            else
            {
                byteOut[0] = 0x00;
            }
            Buffer.BlockCopy(BitConverter.GetBytes(Accel), 0, byteOut, 1, 2);
            return WriteData(CMDEnableAccelerationDeceleration, byteOut);

        }


        public bool RMS_NudgeScanHead_Stop()
        {
            return VerifySingleCommand(CMDNudgeStop);
        }


        /// <summary>
        /// Sends CMDRight for RightToLeft and CMDLeft for any other direction value.
        /// </summary>
        public bool ApplyDirection()
        {
            if (RMS_UI.Common.Direction == RMS_UI.Common.ScanDirection.RightToLeft)
            {
                return VerifySingleCommand(CMDRight);
            }
            return VerifySingleCommand(CMDLeft);
        
        }
        public bool NudgeDistance()
        {
            return VerifySingleCommand(CMDNudgeDistance);
        }

        public bool Nudge()
        {
            return VerifySingleCommand(CMDNudge);
        }

        public bool UseLimitSwitches(bool limit)
        {
            var command = limit ? CMDLimitON : CMDLimitOFF;
            return VerifySingleCommand(command);
        }

        /// <summary>
        /// Only the first byte of each short is sent, the low byte on little-endian machines, so x
        /// = 300 goes out as 44 and -1 as 255.
        /// </summary>
        public bool JoystickV1(short x, short y)
        {
            System.Buffer.BlockCopy(BitConverter.GetBytes(x), 0, data_Joy_V1, 0, 1);
            System.Buffer.BlockCopy(BitConverter.GetBytes(y), 0, data_Joy_V1, 1, 1);
            return WriteData_DontVerify(CMDJoystickXY, data_Joy_V1);
        }



        public bool JoystickV2(short left, short right)
        {
            return JoystickV2((float)left, (float)right);
             
        }

        /// <summary>
        /// Scales both sides by a factor that defaults to 19.424999…. With a positive motor ratio
        /// the factor becomes ratio × 19.425 rounded to the nearest ten, so ratio 1 gives 20 and
        /// ratio 2.6 gives 50.
        /// </summary>
        public bool JoystickV2(float left, float right)
        {
            double pulsesPerFoot = 19.424999237060547;
            if (RMS_UI.Common.MotorCalibration_MotorRatio > 0)
            {
                pulsesPerFoot = Math.Round(pulsesPerFoot * RMS_UI.Common.MotorCalibration_MotorRatio / 10.0, 0) * 10;
                
            }

            double l0 = left * pulsesPerFoot;
            double r0 = right * pulsesPerFoot;

            // Convert.ToInt16 throws OverflowException outside −32768 to 32767. With a factor of
            // 20, left 0.5 gives 10, while left 2000 gives 40000 and throws.
            short l = Convert.ToInt16(Math.Round(l0, 0));
            short r = Convert.ToInt16(Math.Round(r0, 0));

            var data = new byte[4];

            // The right value goes in bytes 0–1 and the left value in bytes 2–3.
            System.Buffer.BlockCopy(BitConverter.GetBytes(r), 0, data, 0, 2);
            System.Buffer.BlockCopy(BitConverter.GetBytes(l), 0, data, 2, 2);


            return WriteData_DontVerify(CMDJoystickDual, data);
        }



        /// <summary>
        /// Sets RMSinUSE for the duration, waits for ready, sends CMDHeadZero and waits again
        /// before clearing the flag. Both return paths clear it.
        /// </summary>
        public bool DoZeroReset()
        {
            RMS_UI.Common.RMSinUSE = true;
            RMS_UI.Program.LogDebugLine(" Common.RMSInUSE = " + RMS_UI.Common.RMSinUSE);
            this.WaitReady();
            if (VerifySingleCommand(CMDHeadZero))
            {
                System.Threading.Thread.Sleep(50);
                RMS_UI.Program.LogDebugLine("CMDHeadZero");
                RMS_UI.Program.LogDebugLine(" Common.RMSInUSE = " + RMS_UI.Common.RMSinUSE);
                this.WaitReady();
                RMS_UI.Program.LogDebugLine("CMDRight");
                RMS_UI.Common.RMSinUSE = false;
                return true;
            }
            RMS_UI.Common.RMSinUSE = false;
            return false;
        }
        public bool Calibrate()
        {
            bool success = false;
            // Up to 100 attempts, 100 ms apart. With each handshake timing out at 300 ms, this can
            // block for about 40 s.
            for (int i = 0; i < 100; i++)
            {
                success = VerifySingleCommand(CMDHeadCalibrate);
                if (success)
                    break;

                System.Threading.Thread.Sleep(100);
            }

            return success;
        }

        public bool ScanOverFullLength()
        {
            return this.VerifySingleCommand(CMDScanFullLength);
        }

        /// <summary>
        /// Toggles Common.Direction. Only the switch to LeftToRight may zero the head first, when
        /// doReset is set and sensors are not disengaged. Always returns 1.
        /// </summary>
        public int RMS_ChangeDirection(bool doReset)
        {
            if (RMS_UI.Common.Direction == RMS_UI.Common.ScanDirection.LeftToRight)
            {
                RMS_UI.Common.Direction = RMS_UI.Common.ScanDirection.RightToLeft;

            }
            else
            {

                if (doReset && !RMS_UI.Common.DisengageSensors)
                    DoZeroReset();
                RMS_UI.Common.Direction = RMS_UI.Common.ScanDirection.LeftToRight;
            }
            return 1;
        }
    }
    #endregion
}
