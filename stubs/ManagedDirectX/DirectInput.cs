// Stand-in for Managed DirectX 1.1 DirectInput (Microsoft.DirectX.DirectInput.dll): the game controller
// calls of the desktop program's joystick panel. It lists the joysticks of the Linux joystick interface
// (/dev/input/js*, named in /sys/class/input/js*/device/name) and reads their axes and buttons from it;
// a run or a test plugs in a joystick by making /dev/input/jsN a FIFO and writing js_event records to it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Microsoft.DirectX.DirectInput
{
    public enum DeviceClass { GameControl = 4 }

    public enum EnumDevicesFlags { AttachedOnly = 1 }

    public enum DeviceDataFormat { Joystick = 2 }

    [Flags]
    public enum DeviceObjectTypeFlags { AbsoluteAxis = 2, Axis = 3 }

    public enum ParameterHow { ById = 1 }

    [Flags]
    public enum CooperativeLevelFlags { NonExclusive = 2, Background = 8 }

    public class DeviceInstance
    {
        public Guid InstanceGuid { get; internal set; }
        public string ProductName { get; internal set; }
        internal string NodePath;
    }

    public class DeviceObjectInstance
    {
        public int ObjectId { get; internal set; }
    }

    public struct InputRange
    {
        public int Min;
        public int Max;

        public InputRange(int min, int max)
        {
            Min = min;
            Max = max;
        }
    }

    public class DeviceProperties
    {
        internal InputRange m_Range = new InputRange(0, 65535);

        public bool AxisModeAbsolute { get; set; }

        public void SetRange(ParameterHow how, int objectId, InputRange range)
        {
            m_Range = range;
        }
    }

    public struct DeviceCaps
    {
        public int NumberAxes { get; internal set; }
    }

    /// <summary>The axes (in the range set on the device) and the buttons (128 pressed, 0 released).</summary>
    public struct JoystickState
    {
        internal int[] m_Axes;
        internal byte[] m_Buttons;

        public int X { get { return m_Axes[0]; } }
        public int Y { get { return m_Axes[1]; } }
        public int Z { get { return m_Axes[2]; } }
        public int Rx { get { return m_Axes[3]; } }
        public int Ry { get { return m_Axes[4]; } }
        public int Rz { get { return m_Axes[5]; } }

        public byte[] GetButtons()
        {
            return (byte[])m_Buttons.Clone();
        }
    }

    public static class Manager
    {
        /// <summary>The joysticks that the kernel offers now.</summary>
        public static IEnumerable GetDevices(DeviceClass deviceClass, EnumDevicesFlags flags)
        {
            List<DeviceInstance> devices = new List<DeviceInstance>();
            if (!Directory.Exists("/dev/input")) { return devices; }
            foreach (string node in Directory.GetFiles("/dev/input", "js*"))
            {
                string name = Path.GetFileName(node);
                string nameFile = "/sys/class/input/" + name + "/device/name";
                int index = int.Parse(name.Substring(2));
                devices.Add(new DeviceInstance
                {
                    InstanceGuid = new Guid(index, 0, 0, new byte[8]),
                    ProductName = File.Exists(nameFile) ? File.ReadAllText(nameFile).Trim() : name,
                    NodePath = node
                });
            }
            return devices;
        }
    }

    /// <summary>
    /// A joystick read from its js node by a background thread (8-byte js_event records). Every
    /// Device opened on one node shares that node's reader, so each of them sees every event, as
    /// each open of a kernel js node does (and as a FIFO that a run or a test writes to cannot).
    /// </summary>
    public class Device : IDisposable
    {
        private const int AxisCount = 6;
        private static readonly Dictionary<string, Node> s_Nodes = new Dictionary<string, Node>();
        private readonly Node m_Node;
        private WaitHandle m_Notify;
        private bool m_Disposed;

        /// <summary>One open js node: its axes and buttons and the devices that read them.</summary>
        private class Node
        {
            public FileStream Stream;
            public string Path;
            public readonly int[] RawAxes = new int[AxisCount];
            public readonly byte[] Buttons = new byte[32];
            public readonly HashSet<int> AxesSeen = new HashSet<int>();
            public readonly List<Device> Devices = new List<Device>();
        }

        public Device(Guid instanceGuid)
        {
            foreach (DeviceInstance di in Manager.GetDevices(DeviceClass.GameControl, EnumDevicesFlags.AttachedOnly))
            {
                if (di.InstanceGuid != instanceGuid) { continue; }
                lock (s_Nodes)
                {
                    if (!s_Nodes.TryGetValue(di.NodePath, out m_Node))
                    {
                        m_Node = new Node { Stream = new FileStream(di.NodePath, FileMode.Open, FileAccess.Read), Path = di.NodePath };
                        s_Nodes[di.NodePath] = m_Node;
                        Node node = m_Node;
                        new Thread(() => ReadEvents(node)) { IsBackground = true }.Start();
                    }
                    m_Node.Devices.Add(this);
                }
            }
            if (m_Node == null) { throw new ArgumentException("No such device", "instanceGuid"); }
        }

        public DeviceProperties Properties { get; } = new DeviceProperties();

        public IEnumerable Objects
        {
            get
            {
                List<DeviceObjectInstance> objects = new List<DeviceObjectInstance>();
                for (int i = 0; i < AxisCount; i++) { objects.Add(new DeviceObjectInstance { ObjectId = (i << 8) | (int)DeviceObjectTypeFlags.AbsoluteAxis }); }
                return objects;
            }
        }

        public DeviceCaps Caps
        {
            get { lock (m_Node) { return new DeviceCaps { NumberAxes = m_Node.AxesSeen.Count }; } }
        }

        public JoystickState CurrentJoystickState
        {
            get
            {
                if (m_Disposed) { throw new ObjectDisposedException("Device"); }
                InputRange r = Properties.m_Range;
                JoystickState state = new JoystickState { m_Axes = new int[AxisCount] };
                lock (m_Node)
                {
                    for (int i = 0; i < AxisCount; i++)
                    {
                        state.m_Axes[i] = r.Min + (int)((long)(m_Node.RawAxes[i] + 32767) * (r.Max - r.Min) / 65534);
                    }
                    state.m_Buttons = (byte[])m_Node.Buttons.Clone();
                }
                return state;
            }
        }

        public void SetDataFormat(DeviceDataFormat format) { }

        public void SetEventNotification(WaitHandle deviceEvent)
        {
            m_Notify = deviceEvent;
        }

        public void SetCooperativeLevel(IntPtr parent, CooperativeLevelFlags flags) { }

        public void Acquire() { }

        private static void ReadEvents(Node node)
        {
            byte[] e = new byte[8];
            try
            {
                while (node.Stream.Read(e, 0, 8) == 8)
                {
                    short value = BitConverter.ToInt16(e, 4);
                    int type = e[6] & 0x7f, number = e[7];
                    Device[] devices;
                    lock (node)
                    {
                        if (type == 2 && number < AxisCount) { node.RawAxes[number] = value; node.AxesSeen.Add(number); }
                        if (type == 1 && number < node.Buttons.Length) { node.Buttons[number] = (byte)(value != 0 ? 128 : 0); }
                        devices = node.Devices.ToArray();
                    }
                    foreach (Device device in devices) { (device.m_Notify as EventWaitHandle)?.Set(); }
                }
            }
            catch (Exception) { }
            lock (s_Nodes)
            {
                if (s_Nodes.TryGetValue(node.Path, out Node open) && open == node) { s_Nodes.Remove(node.Path); }
            }
        }

        /// <summary>Lets the node go, the last device on it closing it; a disposed device signals nothing more and is not read.</summary>
        public void Dispose()
        {
            m_Disposed = true;
            m_Notify = null;
            lock (s_Nodes)
            {
                m_Node.Devices.Remove(this);
                if (m_Node.Devices.Count == 0)
                {
                    if (s_Nodes.TryGetValue(m_Node.Path, out Node open) && open == m_Node) { s_Nodes.Remove(m_Node.Path); }
                    m_Node.Stream.Dispose();
                }
            }
        }
    }
}
