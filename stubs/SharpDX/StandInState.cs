// Stand-in for SharpDX.DirectInput / SharpDX.XInput: the input device that the stand-in reports.
// Its state is the text file named by SHARPDX_JOYSTICK_STATE (default "joystick.state" in the
// working directory), one "key=value" a line; no file means no device:
//   device=Gamepad | Joystick        name=Stand-in Pad        guid=<Guid, else made from the name>
//   X= Y= Z= RotationX= RotationY= RotationZ=   (0..65535, centre 32767; a missing axis reads 0)
//   Buttons=1 9                      (indices of the pressed buttons)
//   POV=9000                         (hundredths of a degree, -1 when centred or missing)
//   XInput=A DPadRight               (an XInput controller in slot One, with these buttons pressed)
//   LeftTrigger= RightTrigger=       (XInput triggers, 0..255)
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SharpDX.DirectInput
{
    /// <summary>
    /// Reads the state file again whenever its write time or length changes.
    /// </summary>
    internal static class StandInState
    {
        private static readonly object m_Lock = new object();
        private static string m_Path;
        private static DateTime m_WriteTime;
        private static long m_Length = -1;
        private static Dictionary<string, string> m_Values = new Dictionary<string, string>();

        public static Dictionary<string, string> Read()
        {
            string path = Environment.GetEnvironmentVariable("SHARPDX_JOYSTICK_STATE") ?? "joystick.state";
            lock (m_Lock)
            {
                var info = new FileInfo(path);
                if (!info.Exists)
                {
                    m_Length = -1;
                    m_Values = new Dictionary<string, string>();
                }
                else if (path != m_Path || info.LastWriteTimeUtc != m_WriteTime || info.Length != m_Length)
                {
                    var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (var line in File.ReadAllLines(path))
                    {
                        int split = line.IndexOf('=');
                        if (split > 0 && !line.StartsWith("#"))
                        {
                            values[line.Substring(0, split).Trim()] = line.Substring(split + 1).Trim();
                        }
                    }
                    m_Values = values;
                    m_WriteTime = info.LastWriteTimeUtc;
                    m_Length = info.Length;
                }
                m_Path = path;
                return m_Values;
            }
        }

        public static string Text(Dictionary<string, string> _values, string _key, string _default)
        {
            string value;
            return _values.TryGetValue(_key, out value) ? value : _default;
        }

        public static int Number(Dictionary<string, string> _values, string _key, int _default)
        {
            return int.Parse(Text(_values, _key, _default.ToString()));
        }

        /// <summary>
        /// The attached device, or null when the file names none.
        /// </summary>
        public static DeviceInstance Device(Dictionary<string, string> _values)
        {
            string type = Text(_values, "device", null);
            if (type == null)
            {
                return null;
            }
            string name = Text(_values, "name", "Stand-in " + type);
            string guid = Text(_values, "guid", null);
            return new DeviceInstance
            {
                Type = (DeviceType)Enum.Parse(typeof(DeviceType), type, true),
                InstanceName = name,
                InstanceGuid = guid != null ? new Guid(guid) : new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(name))),
            };
        }
    }
}
