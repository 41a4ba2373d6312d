/*
 * Pairs a heartbeat's cancellation source with a flag showing whether it runs.
 */
using System.Threading;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;

namespace Milabex.Devices
{
    public struct SessionHeartbeatState
    {
        public CancellationTokenSource CancellationToken;
        public bool HeartbeatRunning;
    }
}
