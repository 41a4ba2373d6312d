using Selrodex.Core;
using NLog;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using static Selrodex.Core.Win32PInvoke;

namespace Selrodex.Core
{
    public class BluetoothManager : IDisposable
    {
        //--------------------------------------------------------------------------------------------------------------
        #region Handles
        private BluetoothAuthenticationCallbackEx   m_callbackEx;
        private static EventWaitHandle              WaitCallbackAuthentificationHandler         = new EventWaitHandle(false, EventResetMode.AutoReset);

        #endregion

        //--------------------------------------------------------------------------------------------------------------
        #region Enum & structure
        public enum Win32ErrorCodes
        {
            ERROR_SUCCESS = 0x0,
            ERROR_CANCELLED = 0x4C7,
            ERROR_DEVICE_NOT_CONNECTED = 0x48F,
            ERROR_INVALID_PARAMETER = 0x57,
            WAIT_TIMEOUT = 0x102,
            ERROR_NO_MORE_ITEMS = 0x103,
        };
        [Flags]
        public enum SupportedDeviceType
        {
            Unsupported = 0x00,
            Keyboard = 0x01
        }
        [Flags]
        public enum VerboseLevel
        {
            Silent              = 0x00,
            Error               = 0x01,
            ConnectionStage     = 0x02,
            DeviceInfo          = 0x08,
            DeviceList          = 0x10,

            ConnectionError     = ConnectionStage | Error,
            Minimalist          = Error,
            Fulll               = byte.MaxValue
        }
        public static VerboseLevel OutputVerboseLevel { get; set; }
        [Flags]
        private enum ClassOfDevices
        {
            Computer            = 0x0100,
            Desktop             = Computer + 0x0004,
            Laptop              = Computer + 0x000C,
            HandheldPC          = Computer + 0x0010,
            PalmSizePC          = Computer + 0x0014,
            WearableComputer    = Computer + 0x0018,

            Phone               = 0x200,
            SmartPhone          = Phone + 0x000C,
            Cellular            = Phone + 0x0004,

            LanNetwork          = 0x300,

            AudioVideo          = 0x400,
            Headset             = AudioVideo + 0x0004,
            Microphone          = AudioVideo + 0x0010,
            Headphones          = AudioVideo + 0x0018,
            VideoCamera         = AudioVideo + 0x0030,
            VideoMonitor        = AudioVideo + 0x0038,
            VideoConferencing   = AudioVideo + 0x0040,

            Peripheral          = 0x500,
            Keyboard            = Peripheral + 0x0040,
            Joystick            = Peripheral + 0x0004,
            Gamepad             = Peripheral + 0x0008,
            RemoteControl       = Peripheral + 0x000C,
            SensingDevice       = Peripheral + 0x0010,
            DigitizerTablet     = Peripheral + 0x0014,
            PointingDevice      = Peripheral + 0x0080,

            Imaging             = 0x600,
            Display             = Imaging + 0x0010,
            Camera              = Imaging + 0x0020,
            Scanner             = Imaging + 0x0040,
            Printer             = Imaging + 0x0080,

            Wearable            = 0x700,
            WristWatch          = Wearable + 0x0004,
            Pager               = Wearable + 0x0008,

            Toy                 = 0x800,
            Unknown             = 0xFFF
        }

        #endregion
        
        //--------------------------------------------------------------------------------------------------------------
        #region Member data
        private List<BluetoothDeviceInfo>   m_AllDevices        = new List<BluetoothDeviceInfo>(20);
        private BluetoothDeviceInfo         m_PairedDeviceInfo  = new BluetoothDeviceInfo();
        private IntPtr                      m_AuthenticationHandle = IntPtr.Zero;
        private IntPtr                      m_RadioHandle = IntPtr.Zero;
        private bool                        m_AskForPassCode = false; // Set to true to debug, in this case you will need to manually set the Bluetooth pass code to complete the pairing.
        private static bool                 m_KeepDebugMessageList = false;
        private static List<string>         m_DebugMessageList  = new List<string>();
        private static ILogger              m_Log               = LogManager.GetCurrentClassLogger();

        #endregion

        //--------------------------------------------------------------------------------------------------------------
        #region Properties
        public static bool  KeepDebugMessageList
        {
            get => m_KeepDebugMessageList;
            set
            {
                if (value != m_KeepDebugMessageList)
                {
                    m_DebugMessageList.Clear();
                    m_KeepDebugMessageList = value;
                }
            }
        }
        public void ResetDebugMessageList()
        {
            m_DebugMessageList.Clear();
        }
        public static List<string>  DebugMessageList { get => m_DebugMessageList; }
        public static void AddDebugMessage(string _message)
        {
            if (m_KeepDebugMessageList)
            {
                m_DebugMessageList.Add(_message);
                OnDebugMessageListUpdate();
            }
        }
        public static event EventHandler<EventArgs>  DebugMessageListUpdate;

        #endregion

        //--------------------------------------------------------------------------------------------------------------
        #region Constructor/Destructor
        public BluetoothManager()
        {
            // Initialize
            KeepDebugMessageList = false;

            // Init manager's verbose level
            OutputVerboseLevel = VerboseLevel.Fulll;
        }

        public void Dispose()
        {
            // Clear the debug message list to free the memory used
            KeepDebugMessageList = false;
            m_DebugMessageList.Clear();
            
            // Dispose
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        //--------------------------------------------------------------------------------------------------------------
        #region Public Events

        //------------------------------------------------------
        /// <summary>
        /// Event raised after a pairing attempt on the device
        /// </summary>
        public event EventHandler<NewValueEventArgs<string>> DeviceStateChanged;
        #endregion

        //--------------------------------------------------------------------------------------------------------------
        #region Public member methods
        ////////////////////////////////////////////// 
        /// <summary>
        /// This method make a pairing.
        /// </summary>
        /// <param name="_deviceName">Name of the Bluetooth device to pair.</param>
        /// <returns>Return True if the pairing has success.</returns>
        public bool Pairing(string _deviceName)
        {
            if (_deviceName.Count() > 0 && UpdateDeviceInfo(_deviceName))
            {    
                // Found device for pairing
                OutputMessage("Found device for pairing: " + m_PairedDeviceInfo.Name, VerboseLevel.ConnectionStage);

                // Check device type
                SupportedDeviceType  deviceType = GetDeviceType(m_PairedDeviceInfo);
                if (deviceType != SupportedDeviceType.Unsupported)
                {
                    // Is the device already paired
                    if (!m_PairedDeviceInfo.IsAuthenticated)
                    {
                        OutputMessage("Pairing...", VerboseLevel.ConnectionStage);

                        // Initiate device pairing
                        if (!InternalDevicePairing())
                        {
                            OnDeviceStateChanged(new NewValueEventArgs<string>(_deviceName));
                            return false;
                        }

                        // Change the device service to get the bluetooth stack to notice the differences. 
                        Thread.Sleep(100);                                              
                        ChangeServiceState(deviceType, true);
                    }
                    else if (!m_PairedDeviceInfo.IsConnected)
                    {
                        // We are here when the device is paired but the driver is not active! 
                        // Change the device service to fix the driver/bluetooth stack state
                        ChangeServiceState(deviceType, true);
                    }
                    else
                    {
                        //when we are here the device is already connected
                        OutputMessage("Error: The device is already connected", VerboseLevel.ConnectionError);
                    }                   

                    OnDeviceStateChanged(new NewValueEventArgs<string>(_deviceName));

                    return true;
                }
                else
                {
                    OutputMessage("Error: attempt to pair to an unsupported device type.", VerboseLevel.ConnectionError);
                }
            }
            
            OnDeviceStateChanged(new NewValueEventArgs<string>(_deviceName));

            return false;
        }
        #endregion

        //--------------------------------------------------------------------------------------------------------------
        #region Protected member methods
        ////////////////////////////////////////////// 
        /// <param name="_eventArgs">Event arguments.</param>
        protected virtual void OnDeviceStateChanged(NewValueEventArgs<string> _eventArgs)
        {
            DeviceStateChanged.SafeRaiseEvent(this, _eventArgs);
        }
        protected static void OnDebugMessageListUpdate()
        {
            DebugMessageListUpdate.SafeRaiseEvent(null, EventArgs.Empty);
        }

        #endregion

        //--------------------------------------------------------------------------------------------------------------
        #region Public member methods
        ////////////////////////////////////////////// 
        /// <summary>
        /// Remove the device of the paired Bluetooth devices.
        /// </summary>
        /// <param name="_deviceName">Name of the device to delete.</param>
        /// <returns>Return true if the device is removed, else return false.</returns>
        public bool RemoveDevice(string _deviceName)
        {
            OutputMessage("Remove paired Bluetooth device", VerboseLevel.ConnectionStage);

            // Check if there are validity of caches state.
            if (!m_PairedDeviceInfo.IsValid() && _deviceName.Count() > 0)
            {
                // The cash isn't valid. Update the cashes containing all devices and the one that we need.
                if (!UpdateDeviceInfo(_deviceName))
                    OutputMessage("Error, device not found.", VerboseLevel.ConnectionError);
            }

            // Check again validity of caches state to avoid fail on begining.
            if (m_PairedDeviceInfo.IsValid() && _deviceName.Count() > 0)
            {
                // If the device is paired, delete it.
                if (m_PairedDeviceInfo.IsAuthenticated && BluetoothRemoveDevice(ref m_PairedDeviceInfo.Address) == 0)
                {
                    OutputMessage("Paired Bluetooth device removed successfully", VerboseLevel.ConnectionStage);
                    UpdateDeviceRecord();
                    return true;
                }
                OutputMessage("Error : the device was not already paired.", VerboseLevel.ConnectionError);
            }
            else
            {
                OutputMessage("Error : paired Bluetooth device cannot be removed", VerboseLevel.ConnectionError);
            }

            return false;
        }
        ////////////////////////////////////////////// 
        /// <summary>
        /// Check if a device is connected
        /// </summary>
        /// <param name="_deviceName">Name of the device to test.</param>
        /// <returns>Return true if the device is connected to the Bluetooth network, else return false.</returns>
        public bool IsConnected(string _deviceName)
        {
            // Check if cashes state.
            if (!m_PairedDeviceInfo.IsValid() && _deviceName.Count() > 0)
            {
                if (!UpdateDeviceInfo(_deviceName))
                    OutputMessage("Error, device not found.", VerboseLevel.ConnectionError);
            }
            
            // Check that cashes are valid and test if the device is connected.
            if (m_PairedDeviceInfo.IsValid() && m_PairedDeviceInfo.IsAuthenticated)
            {
                // Update local radio handle
                UpdateRadio(_deviceName, false);

                return    m_RadioHandle     != IntPtr.Zero 
                       && m_PairedDeviceInfo.IsConnected;
            }            
            return false;
        }
        ////////////////////////////////////////////// 
        /// <summary>
        /// Allow knowing if Bluetooth is found on the device.
        /// </summary>
        /// <returns>Return true if there is a Bluetooth radio, else return false.</returns>
        public bool HasBluetoothSupport()
        {
            // If the radio handle is invalid.
            if (m_RadioHandle == IntPtr.Zero)
            {
                // Setup the find params structure
                IntPtr hRadio = IntPtr.Zero;
                BluetoothRadioFindParams findParams = new BluetoothRadioFindParams();
                findParams.Initialize();

                // Find the first radio in the system
                IntPtr hFindRadio = BluetoothFindFirstRadio(ref findParams, out hRadio);
                if (hFindRadio != IntPtr.Zero)
                {
                    // Don't need to check any other radios; close the handles
                    if (hRadio != IntPtr.Zero)
                        CloseHandle(hRadio);
                    BluetoothFindRadioClose(hFindRadio);
                    return true;
                }
                else
                    return false;
            }
            // The radio handle is valid
            return true;
        }
        ////////////////////////////////////////////// 
        /// <summary>
        /// Check if a device is paired.
        /// </summary>
        /// <param name="_deviceName">Name of the device to test.</param>
        /// <returns>Return true if the device is paired but not connected.</returns>
        public bool IsPaired(string _deviceName)
        {
            // Check if cashes state.
            if (!m_PairedDeviceInfo.IsValid() && _deviceName.Count() > 0)
            {
                if (!UpdateDeviceInfo(_deviceName))
                    OutputMessage("Error, device not found.", VerboseLevel.ConnectionError);
            }
            
            // Check that cashes are valid and test if the device is paired.
            if (m_PairedDeviceInfo.IsValid() && m_PairedDeviceInfo.IsAuthenticated)
            {
                // Check cashes state : we need radio handle to be valid to get the device state.
                UpdateRadio(_deviceName, false);

                return    m_RadioHandle        != IntPtr.Zero 
                       && false == m_PairedDeviceInfo.IsConnected;
            }
            return false;
        }
        ////////////////////////////////////////////// 
        /// <summary>
        /// Method implementing the dispose method.
        /// </summary>
        /// <param name="disposing">To determined from where the method is called.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clear the authentication hanlde.
                if (m_AuthenticationHandle != IntPtr.Zero)
                {
                    BluetoothUnregisterAuthentication(m_AuthenticationHandle);
                    m_AuthenticationHandle = IntPtr.Zero;
                }

                // Clear the radio hanlde.
                if (m_RadioHandle != IntPtr.Zero)
                {
                    CloseHandle(m_RadioHandle);
                    m_RadioHandle = IntPtr.Zero;
                }
            }
        }
        #endregion

        //--------------------------------------------------------------------------------------------------------------
        #region Private member methods
        private bool UpdateDeviceInfo(string _deviceName)
        {
            UpdateRadio(_deviceName,true);
            return m_RadioHandle != IntPtr.Zero && m_PairedDeviceInfo.IsValid();
        }

        private void UpdateRadio(string _deviceName, bool _forceUpdate)
        {
            IntPtr hRadio = IntPtr.Zero;

            // release the cached radio component
            if (_forceUpdate && m_RadioHandle != IntPtr.Zero)
            {
                CloseHandle(m_RadioHandle);
                m_RadioHandle = IntPtr.Zero;
            }

            if (m_RadioHandle == IntPtr.Zero || _forceUpdate)
            {
                // Setup the find params structure
                BluetoothRadioFindParams findParams = new BluetoothRadioFindParams();
                findParams.Initialize();

                // Find the first radio in the system
                IntPtr hFindRadio = BluetoothFindFirstRadio(ref findParams, out hRadio);

                BluetoothRadioInfo radioInfo = new BluetoothRadioInfo();
                radioInfo.Initialize();

                do
                {
                    if (BluetoothGetRadioInfo(hRadio, ref radioInfo) == 0)
                        if (RadioHasRequestedDevice(hRadio, _deviceName))
                        {
                            m_RadioHandle = hRadio;
                            break;
                        }
                        else
                        {
                            // Couldn't find the requested bluetooth device on this radio
                            m_RadioHandle = IntPtr.Zero;
                            if (hRadio != IntPtr.Zero)
                                CloseHandle(hRadio);
                        }
                }
                while (BluetoothFindNextRadio(hFindRadio, out hRadio)); // Look through all the bluetooth radios for the device

                if (hFindRadio != IntPtr.Zero)
                    BluetoothFindRadioClose(hFindRadio);
            }
            else
            {
                // check that the cached component still contains the requested device. It might have been re-paired with the other laptop
                if (false == RadioHasRequestedDevice(m_RadioHandle, _deviceName))
                    m_PairedDeviceInfo.Initialize();
            }
        }

        private bool ChangeServiceState(SupportedDeviceType _deviceType, bool _enableService)
        {
            Win32ErrorCodes returnValue = Win32ErrorCodes.ERROR_CANCELLED;

            if (_deviceType == SupportedDeviceType.Keyboard)
            {
                if (m_PairedDeviceInfo.IsAuthenticated && (_enableService ? !m_PairedDeviceInfo.IsConnected : m_PairedDeviceInfo.IsConnected))
                {
                    Guid serviceGuid = new Guid("{00001124-0000-1000-8000-00805F9B34FB}");
                    returnValue = (Win32ErrorCodes)BluetoothSetServiceState(IntPtr.Zero, ref m_PairedDeviceInfo, ref serviceGuid, _enableService ? BLUETOOTH_SERVICE_ENABLE : BLUETOOTH_SERVICE_DISABLE);
                    if (returnValue != Win32ErrorCodes.ERROR_SUCCESS)
                    {
                        OutputMessage(String.Format("Error ( {0} ), the Keyboard device cannot be {1}.", returnValue, _enableService ? "enable" : "disable"), VerboseLevel.ConnectionError);
                    }
                    else
                    {
                        OutputMessage(String.Format("The Keyboard device has been successfully {0}", _enableService ? "enable" : "disable"), VerboseLevel.ConnectionStage);
                    }
                }
                else
                {
                    OutputMessage(String.Format("The Keyboard device {0}",_enableService ? "is already enabled" : "is already disable"), VerboseLevel.ConnectionStage);
                }
            }
            else
            {
                OutputMessage(String.Format("Error, the requested device is not yet supported, it cannot be {0}.", _enableService ? "enable" : "disable"), VerboseLevel.ConnectionError);
            }
            return returnValue == Win32ErrorCodes.ERROR_SUCCESS;
        }

        private int GetDeviceIndex(List<BluetoothDeviceInfo> _deviceList, String _deviceName)
        {                    
            int i = 0;
            foreach (BluetoothDeviceInfo deviceInfo in _deviceList)
            {
                if (deviceInfo.Name == _deviceName)
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

        private bool RadioHasRequestedDevice(IntPtr _radioHandle, string _deviceName)
        {
            bool                    ret           = false;
            if (_radioHandle != IntPtr.Zero )
            {
                m_AllDevices.Clear();                                                                               

                // 1- Make a quick attempt to find the device
                m_AllDevices = UpdateDeviceList(true,_radioHandle);

                // 1.2 - Check if the device is found
                int i = GetDeviceIndex(m_AllDevices, _deviceName);
                
                if (i >= 0)
                {
                    OutputMessage(String.Format("Fast search found the requested device ({0}).", _deviceName), VerboseLevel.DeviceList);
                    ret = true;
                    m_PairedDeviceInfo = m_AllDevices[i];
                }
                else
                {
                    OutputMessage(String.Format("Fast search did not find the requested device ({0}), try one more time.", _deviceName), VerboseLevel.DeviceList);
                    
                    // 2- If we are here, the first search failed, make a longer search
                    m_AllDevices.Clear();
                    m_AllDevices = UpdateDeviceList(false,_radioHandle);

                    // 2.2 - Check again if the device is found
                    i = GetDeviceIndex(m_AllDevices, _deviceName);

                    if (i >= 0)
                    {
                        ret = true;
                        m_PairedDeviceInfo = m_AllDevices[i];
                    }
                }
            }
            return ret;
        }

        private BluetoothDeviceInfo GetBluetoothDeviceInfo(string _deviceName)
        {
            if (m_AllDevices.Count > 0)
            {
                int i = GetDeviceIndex(m_AllDevices, _deviceName);
                if (i >= 0)
                    return m_AllDevices[i];
            }
            return new BluetoothDeviceInfo();
        }

        private bool InternalDevicePairing()
        {
            if (m_PairedDeviceInfo.IsValid())
            {
                // Register a delegate method to handle the authentitcation processing
                OutputMessage("Register device for Authentication", VerboseLevel.ConnectionStage);
                m_callbackEx = new BluetoothAuthenticationCallbackEx(DeviceAuthenticationCallback);

                // Setup the appopriate settings to enable authenitcation of the required device
                Win32ErrorCodes ret = (Win32ErrorCodes)BluetoothRegisterForAuthenticationEx(ref m_PairedDeviceInfo, out m_AuthenticationHandle, m_callbackEx, IntPtr.Zero);
                UpdateDeviceRecord();

                // If we can't setup the proper authentication mode, so fail...
                if (ret != Win32ErrorCodes.ERROR_SUCCESS)
                {
                    OutputMessage(String.Format("Cannot register device for Authentication, error: {0}", ret), VerboseLevel.Error);
                    return false;
                }
                else
                {
                    bool authenticated;

                    // Flag to set if or not to automatically emit the passcode using the 
                    // authentication callback (better support on some device using non HID communication)
                    if (m_AskForPassCode)
                    {
                        // There is no need for the authentication callback to intercept the 
                        // the pairing process. This will let user type the passcode...
                        BluetoothUnregisterAuthentication(m_AuthenticationHandle);
                        m_AuthenticationHandle = IntPtr.Zero;

                        // Try to authenticate the device; this will popup a
                        // window asking to enter the pass code to be able to pair
                        OutputMessage("Do not set the Bluetooth passcode automatically, let the user do it", VerboseLevel.ConnectionStage);
                        authenticated = AuthenticateDevice();
                    }
                    else
                    {
                        // Authenticate the device; our own authentication callback has been registered and will answer.
                        OutputMessage("Set the Bluetooth passcode automatically: provide our own AuthenticationCallback", VerboseLevel.ConnectionStage);
                        WaitCallbackAuthentificationHandler.Reset();
                        authenticated = AuthenticateDevice();

                        // Wait until the callback is done
                        OutputMessage("Wait until the AuthenticationCallback complete it's task.", VerboseLevel.ConnectionStage);
                        if (authenticated)
                            WaitCallbackAuthentificationHandler.WaitOne();

                        // The callback won't be used anymore, so release it to let the Bluetooth device enter in relaxing mode
                        OutputMessage("The AuthenticationCallback won't be required anymore, unregister it", VerboseLevel.ConnectionStage);
                        BluetoothUnregisterAuthentication(m_AuthenticationHandle);
                        m_AuthenticationHandle = IntPtr.Zero;
                    }
                    return authenticated;
                }
            }
            return false;
        }

        private bool UpdateDeviceRecord()
        {
            if (m_PairedDeviceInfo.IsValid())
            {
                return BluetoothUpdateDeviceRecord(ref m_PairedDeviceInfo) == 0;
            }
            return false;
        }

        public SupportedDeviceType GetDeviceType(BluetoothDeviceInfo _deviceInfo)
        {
            // Define if the bluetooth device is a keyboard.
            if ((_deviceInfo.ClassOfDevice & (uint)BluetoothManager.ClassOfDevices.Keyboard) == (uint)BluetoothManager.ClassOfDevices.Keyboard)
            {
                return    SupportedDeviceType.Keyboard;
            }

            return    SupportedDeviceType.Unsupported;            
        }
        public bool IsSupportedDevice(
            BluetoothDeviceInfo _deviceInfo)
        {
            return    SupportedDeviceType.Unsupported != GetDeviceType(_deviceInfo);            
        }

        private bool AuthenticateDevice()
        {
            Win32ErrorCodes  ret = Win32ErrorCodes.ERROR_CANCELLED;

            // Attempt to pair the device only if needed
            if (m_PairedDeviceInfo.IsConnected == false)
            {
                ret = (Win32ErrorCodes)BluetoothAuthenticateDeviceEx(IntPtr.Zero, IntPtr.Zero, ref m_PairedDeviceInfo, null, (int)AuthenticationRequirements.MITMProtectionNotRequired);

                switch (ret)
                {
                    case Win32ErrorCodes.ERROR_SUCCESS:
                        OutputMessage("AuthenticateBluetoothDevice: the device has been paired successfully", VerboseLevel.ConnectionStage);
                        break;

                    case Win32ErrorCodes.ERROR_CANCELLED:
                        OutputMessage("AuthenticateBluetoothDevice: error canceled, the device cannot be paired", VerboseLevel.ConnectionError);
                        break;

                    case Win32ErrorCodes.ERROR_DEVICE_NOT_CONNECTED:
                        OutputMessage("AuthenticateBluetoothDevice: error canceled, the device is not connected", VerboseLevel.ConnectionError);
                        break;

                    case Win32ErrorCodes.ERROR_INVALID_PARAMETER:
                        OutputMessage("AuthenticateBluetoothDevice: error invalid parameter, the device cannot be paired", VerboseLevel.ConnectionError);
                        break;

                    case Win32ErrorCodes.WAIT_TIMEOUT:
                        OutputMessage("AuthenticateBluetoothDevice: error time out occurred while waiting for the authorization code", VerboseLevel.ConnectionError);
                        break;

                    case Win32ErrorCodes.ERROR_NO_MORE_ITEMS:
                        OutputMessage("AuthenticateBluetoothDevice: error device appears already paired", VerboseLevel.ConnectionError);
                        break;

                    default:
                        OutputMessage(String.Format("AuthenticateBluetoothDevice: error {0}, the device cannot be paired", ret), VerboseLevel.ConnectionError);
                        break;
                }
            }
            return ret == Win32ErrorCodes.ERROR_SUCCESS;
        }

        private static void OutputMessage(
            string _message, 
            VerboseLevel _verboseLevel)
        {
            if(BluetoothManager.OutputVerboseLevel!=VerboseLevel.Silent)
                if ((BluetoothManager.OutputVerboseLevel & _verboseLevel) != 0)
                {
                    // Output to the debug window the message
                    Debug.WriteLine(_message);
                    if (KeepDebugMessageList && _message.Length > 1)
                    {
                        m_DebugMessageList.Add(_message);
                        OnDebugMessageListUpdate();
                    }
                }

            // Output to the log
            if (!KeepDebugMessageList
             && _verboseLevel != VerboseLevel.DeviceList)
            {
                if ((_verboseLevel & VerboseLevel.Error) == VerboseLevel.Error)
                    m_Log.Error(_message);
                else if (OutputVerboseLevel != VerboseLevel.Silent)
                    m_Log.Info(_message);
            }
        }

        private void OutputDeviceConnectionStatus(BluetoothDeviceInfo _deviceInfo)
        {
            if ((OutputVerboseLevel & VerboseLevel.DeviceList) != 0)
            {
                // Connection status conversion
                string deviceState;
                if (_deviceInfo.IsConnected)
                    deviceState = " ( Connected )";
                else if (_deviceInfo.IsAuthenticated)
                    deviceState = " ( Paired )";
                else
                    deviceState = " ( Ready to pair )";

                // Output to the debug window the message
                if (_deviceInfo.Name.Length == 0)
                    OutputMessage("  * Unknown" + deviceState, VerboseLevel.DeviceList);
                else
                    OutputMessage("  * " + _deviceInfo.Name + deviceState, VerboseLevel.DeviceList);
            }
        }

        private static bool DeviceAuthenticationCallback(
            IntPtr _param,
            ref BluetoothAuthenticatedParams _authCallbackParams)
        {
            BluetoothAuthenticatedResponse response = new BluetoothAuthenticatedResponse();
            IntPtr radioHandle = _param;

            // Setup the response structure sent back to Windows OS
            response.Initialize();
            response.AddressRemote = _authCallbackParams.DeviceInfo.Address;
            response.AuthenticationMethod = _authCallbackParams.AuthenticationMethod;

            // Ideally we should come up with a random pin and display it to the user along with the peer id so we can 
            // check if the numbers match, but for now we just set both numeric value and positive response to validate the pairing...
            response.ResponseCode.NumericValue = _authCallbackParams.NumericValue;
            response.NegativeResponse = 0;

            int ret = BluetoothSendAuthenticationResponseEx(radioHandle, ref response);

            if (ret != 0)
            {
                OutputMessage(string.Format("BluetoothSendAuthenticationResponseEx error: {0}", ret), VerboseLevel.Error);
                WaitCallbackAuthentificationHandler.Set();
                return false;
            }
            else
            {
                bool success = false;

                // Enable incoming connection is that the devind can connect to the peer
                if (BluetoothIsConnectable(radioHandle))
                {
                    success = BluetoothEnableIncomingConnections(radioHandle, true);
                    if(success)
                        OutputMessage("Succeed: BluetoothEnableIncomingConnections", VerboseLevel.DeviceInfo);
                    else
                        OutputMessage("Failed: BluetoothEnableIncomingConnections cannot be set", VerboseLevel.Error);
                }
                else
                {
                    // Strange, the device is not connectable: cannot set it first in the callback (got it...)
                    OutputMessage("Error: BluetoothIsConnectable is NOT connectable", VerboseLevel.Error);
                }

                OutputMessage("Authentication callback done", VerboseLevel.ConnectionStage);
                WaitCallbackAuthentificationHandler.Set();
                return success;
            }
        }

        private static bool EnableBluetoothConnection(IntPtr _radioHandle)
        {
            bool success = false;

            // Enable incoming connections to the device
            if (BluetoothIsConnectable(_radioHandle))
            {
                success = BluetoothEnableIncomingConnections(_radioHandle, true);
                if (success)
                    OutputMessage("Succeed: BluetoothEnableIncomingConnections", VerboseLevel.DeviceInfo);
                else
                    OutputMessage("Failed: BluetoothEnableIncomingConnections cannot be set", VerboseLevel.Error);
            }
            else
            {
                // Strange, the device is not connectable: cannot set it first in the callback
                OutputMessage("Error: BluetoothIsConnectable is NOT connectable", VerboseLevel.Error);
            }

            OutputMessage("Authentication callback done", VerboseLevel.ConnectionStage);
            return success;
        }

        private static void VerboseAuthenticationParams(BluetoothAuthenticatedParams _authCallbackParams)
        {
            if ((OutputVerboseLevel & VerboseLevel.DeviceInfo) == VerboseLevel.DeviceInfo)
            {
                // Output the authentication mode
                switch (_authCallbackParams.AuthenticationMethod)
                {
                    case (int)BluetoothAuthenticationMethod.Legacy:
                        OutputMessage("Authentication method: Legacy", VerboseLevel.DeviceInfo);
                        break;

                    case (int)BluetoothAuthenticationMethod.OOB:
                        OutputMessage("Authentication method: OOB", VerboseLevel.DeviceInfo);
                        break;

                    case (int)BluetoothAuthenticationMethod.NumericComparison:
                        OutputMessage("Authentication method: Numeric comparison", VerboseLevel.DeviceInfo);
                        break;

                    case (int)BluetoothAuthenticationMethod.PasskeyNotification:
                        OutputMessage("Authentication method: Passkey Notification", VerboseLevel.DeviceInfo);
                        break;

                    case (int)BluetoothAuthenticationMethod.Passkey:
                        OutputMessage("Authentication method: Passkey", VerboseLevel.DeviceInfo);
                        break;
                }

                // Output the input/output capabilities of the peer 
                if (_authCallbackParams.IOCapability == 255)
                    OutputMessage("The input/output capabilities for the Bluetooth device are undefined.", VerboseLevel.DeviceInfo);
                else
                {
                    if ((_authCallbackParams.IOCapability & (int)BluetoothIoCapability.KeyboardOnly) == 2)
                        OutputMessage("The Bluetooth device is capable of input via keyboard.", VerboseLevel.DeviceInfo);
                }
            }
        }

        public List<BluetoothDeviceInfo> UpdateDeviceList(bool _quickSearch, IntPtr _radioHandle)
        {            
            BluetoothDeviceSearchParams deviceSearchParams = new BluetoothDeviceSearchParams();

            // Initialize final list
            List<BluetoothDeviceInfo>   ret = new List<BluetoothDeviceInfo>(20);

            // Setup search parameters for remote device discovery
            deviceSearchParams.Initialize();
            deviceSearchParams.ReturnAuthenticated                = true;
            deviceSearchParams.ReturnRemembered                   = true;
            deviceSearchParams.ReturnUnknown                      = true;
            deviceSearchParams.ReturnConnected                    = true;
            deviceSearchParams.IssueInquiry                       = true;
            deviceSearchParams.TimeoutMultiplier                  = _quickSearch ? (byte)4 : (byte)6;
            deviceSearchParams.RadioHandle                        = _radioHandle;

            BluetoothDeviceInfo bluetoothDeviceInfo = new BluetoothDeviceInfo();
            bluetoothDeviceInfo.Initialize();

            IntPtr hFindDevice = BluetoothFindFirstDevice(ref deviceSearchParams, ref bluetoothDeviceInfo);
            OutputMessage("List Bluetooth devices: ", VerboseLevel.DeviceList);
            if (hFindDevice != IntPtr.Zero)
            {
                do
                {
                    // Output the device status
                    OutputDeviceConnectionStatus(bluetoothDeviceInfo);

                    ret.Add(bluetoothDeviceInfo);
                }
                while (BluetoothFindNextDevice(hFindDevice, ref bluetoothDeviceInfo));

                // Close the enumeration handle
                BluetoothFindDeviceClose(hFindDevice);
            }
            OutputMessage(" ", VerboseLevel.DeviceList);
            return ret;
        }
        #endregion
        
    }
}
