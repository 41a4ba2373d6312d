/*
 * Checks the broker's dispatch order to session and global subscribers, and how unsubscribing
 * changes it. The second fact drives a TestDevice through the in-process DeviceHostService, from
 * start to end of a session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Milabex.Devices;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using Selrodex.SIMS.DeviceManager;
using Xunit;

namespace Tests.Devices
{
    public class BrokerAndHostServiceTests
    {
        [Fact]
        public void TheBrokerCallsSessionThenGlobalSubscribersUntilTheyUnsubscribe()
        {
            var broker = new DeviceMessageBroker();
            var mine = Guid.NewGuid();
            var calls = new List<string>();
            Action<Guid, IDeviceMessage> session = (_sessionId, _message) => calls.Add("session");
            // A global subscriber sees every session's messages; it logs whether the session is
            // the one watched.
            broker.Subscribe(DeviceMessageType.BatteryStatus, (_sessionId, _message) => calls.Add("global " + (_sessionId == mine)));
            broker.Subscribe(mine, DeviceMessageType.BatteryStatus, session);
            broker.Subscribe(mine, DeviceMessageType.EmergencyStop, (_sessionId, _message) => calls.Add("stop"));

            broker.Publish(mine, new BatteryStatusMessage());
            broker.Publish(Guid.NewGuid(), new BatteryStatusMessage());
            broker.Unsubscribe(mine, DeviceMessageType.BatteryStatus, session);
            broker.Publish(mine, new BatteryStatusMessage());
            broker.UnsubscribeAll(mine);
            broker.Publish(mine, new EmergencyStopMessage());
            broker.Publish(mine, new BatteryStatusMessage());

            // Trace of the calls: mine's battery reaches session then global (True), another
            // session reaches only global (False). Once session is unsubscribed, only global runs
            // (True). After UnsubscribeAll(mine) the stop message reaches nobody, while global,
            // not tied to mine, still runs (True).
            Assert.Equal(new[] { "session", "global True", "global False", "global True", "global True" }, calls);
        }

        [Fact]
        public async Task TheInProcessHostServiceRunsADeviceSession()
        {
            var service = new DeviceHostService();
            service.Load();
            var device = new TestDevice();
            var sessionId = Guid.NewGuid();
            service.StartSession(sessionId, device);

            service.SendCommand(sessionId, new InitialiseDeviceCommand());
            // Waits until the worker records the first command before sending the next.
            Wait.Until(() => device.Received().Length == 1, "the command");
            var reply = await service.SendCommandAndAwaitResponseAsync(sessionId, new GetDeviceCalibrationCommand(), 3000);
            // TestDevice never answers a stop command, so the 200 ms limit ends in a timeout
            // result.
            var silent = await service.SendCommandAndAwaitResponseAsync(sessionId, new StopDeviceCommand(), 200);
            service.EndSession(sessionId);
            service.SendCommand(sessionId, new ResetDeviceCommand());

            Assert.Equal((true, 1000.0), (reply.Success, reply.ResultData[0]));
            Assert.Equal((false, DeviceErrorType.CommandResponseTimeout), (silent.Success, silent.DeviceErrorType));
            // Gives any late delivery of the reset command time to show up before counting.
            await Task.Delay(100);
            // Only initialise, calibration and stop arrive; the reset sent after EndSession is not
            // delivered.
            Assert.Equal(3, device.Received().Length);
            Assert.Empty(service.DeviceSessions);
        }
    }
}
