/*
 * Tracks device sessions handed over by a session initiator, forwards their incoming messages to a
 * per-session message broker, and sends commands to each session's handler. When the initiator
 * raises SessionStarted, the session is registered, its messages are published to the broker, and
 * a background heartbeat loop starts that repeatedly sends a heartbeat command and waits for its
 * response. SendCommandAndAwaitResponseAsync matches replies to requests by command id,
 * subscribing to the broker before sending and polling until a response, cancellation or timeout.
 * A failed, cancelled or throwing heartbeat raises DeviceSessionLost and publishes a disconnect
 * message; Shutdown cancels pending waits and heartbeats and then shuts down every handler.
 */
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;

#endregion

namespace Milabex.Devices.Common
{
  public class DeviceManager
  {
    /// <summary>
    /// Raised by NotifyDeviceSessionLost, which the heartbeat loop calls from its background task,
    /// so handlers run off the caller's thread.
    /// </summary>
    public event EventHandler<DeviceSessionEventArgs> DeviceSessionLost;

    /// <summary>
    /// Milliseconds a heartbeat may wait for its response before the session is treated as lost.
    /// </summary>
    const int HEARTBEAT_TIMEOUT_DURATION = 2500;
    /// <summary>
    /// Pause in milliseconds after a successful heartbeat before the next one is sent.
    /// </summary>
    const int HEARTBEAT_UPDATE_DURATION = 1000;
    /// <summary>
    /// Polling interval for response waits, so a reply is noticed, and a timeout detected, up to
    /// 100 ms late.
    /// </summary>
    const int COMMAND_RESPONSE_WAIT_UPDATE_DURATION = 100;

    readonly ISessionInitiator m_sessionInitiator;
    public DeviceManager(ISessionInitiator _sessionInitiator)
    {
      m_sessionInitiator = _sessionInitiator;
      m_sessionInitiator.SessionStarted += SessionInitiator_SessionStarted;
    }

    Dictionary<Guid, ISessionHandler> m_activeSessions = new Dictionary<Guid, ISessionHandler>();
    /// <summary>
    /// One entry per in-flight SendCommandAndAwaitResponseAsync call, removed in its finally block;
    /// a second concurrent call with the same command id makes Add throw.
    /// </summary>
    Dictionary<Guid, CancellationTokenSource> m_commandCancellationTokens = new Dictionary<Guid, CancellationTokenSource>();
    /// <summary>
    /// One state per session; StartSessionHeartbeat throws if an entry exists, and the heartbeat
    /// loop removes its own entry when it ends.
    /// </summary>
    Dictionary<Guid, SessionHeartbeatState> m_sessionHeartbeatStates = new Dictionary<Guid, SessionHeartbeatState>();

    /// <summary>
    /// Shared by all sessions: each new session resets it to 0 and every session's successful
    /// heartbeat increments it.
    /// </summary>
    public int HearbeatCounter { get; private set; }

    public DeviceMessageBroker MessageBroker { get; } = new DeviceMessageBroker();

    /// <summary>
    /// Holds the lock so no awaiting call adds or removes its token mid-enumeration; each cancelled
    /// wait notices on its next poll and returns a CommandCancelled response.
    /// </summary>
    public void CancelAllCommands()
    {
      lock (m_commandCancellationTokens)
      {
        foreach (var commandId in m_commandCancellationTokens.Keys)
        {
          CancelCommand(commandId);
        }
      }
    }

    /// <summary>
    /// Unknown or finished ids are ignored; commands sent only through SendCommand have no token
    /// and cannot be cancelled here.
    /// </summary>
    public void CancelCommand(Guid _commandId)
    {
      if (m_commandCancellationTokens.ContainsKey(_commandId))
      {
        m_commandCancellationTokens[_commandId].Cancel();
      }
    }

    /// <summary>
    /// Throws KeyNotFoundException for an id that is not an active session.
    /// </summary>
    public ISessionHandler GetDevice(Guid _sessionId)
    {
      return m_activeSessions[_sessionId];
    }

    public List<ISessionHandler> ListDevices()
    {
      return m_activeSessions.Values.ToList();
    }

    /// <summary>
    /// Event subscribers run before the broker receives the DeviceDisconnectedMessage.
    /// </summary>
    public void NotifyDeviceSessionLost(Guid _sessionId)
    {
      DeviceSessionLost?.Invoke(this, new DeviceSessionEventArgs(_sessionId));
      MessageBroker.Publish(_sessionId, new DeviceDisconnectedMessage());
    }

    /// <summary>
    /// Any exception from lookup or send, including an unknown session id, is swallowed; cancelling
    /// the session's heartbeat token makes its loop report the session lost after the current pass.
    /// </summary>
    public void SendCommand(Guid _sessionId, IDeviceCommand _command)
    {
      if (_command.CommandId == Guid.Empty)
      {
        _command.CommandId = Guid.NewGuid();
      }

      try
      {
        GetHandlerForSession(_sessionId).SendCommand(_command);
      }
      catch (Exception)
      {
        if (m_sessionHeartbeatStates.ContainsKey(_sessionId))
        {
          m_sessionHeartbeatStates[_sessionId].CancellationToken.Cancel();
        }
      }
    }

    /// <summary>
    /// Cancellation and timeout come back as unsuccessful responses, not exceptions; _timeout 0
    /// waits without limit. Example: with _timeout 2500 and no reply, about 25 polls of 100 ms pass
    /// before CommandResponseTimeout is returned.
    /// </summary>
    public async Task<DeviceCommandResponseMessage> SendCommandAndAwaitResponseAsync(Guid _sessionId, IDeviceCommand _command, int _timeout)
    {
      if (_command.CommandType != DeviceCommandType.RequestHeartbeat)
      {
        Console.WriteLine("Send command and await response [{0}] : {1}", _sessionId, _command);
      }

      if (_command.CommandId == Guid.Empty)
      {
        _command.CommandId = Guid.NewGuid();
      }

      // Registered before sending so CancelCommand and CancelAllCommands can reach this call while
      // it waits.
      var commandCancellationToken = new CancellationTokenSource();
      lock (m_commandCancellationTokens)
      {
        m_commandCancellationTokens.Add(_command.CommandId, commandCancellationToken);
      }

      object responseLock = new object();
      DeviceCommandResponseMessage response = null;
      // Runs on whichever thread publishes; replies to other commands on the same session are
      // ignored, and a later matching reply overwrites an earlier unpolled one.
      Action<Guid, IDeviceMessage> messageResponseHandler = (guid, message) =>
      {
        if (message.MessageType == DeviceMessageType.DeviceCommandResponse && message.CommandId == _command.CommandId)
        {
          lock (responseLock)
          {
            response = (DeviceCommandResponseMessage)message;
          }
        }
      };

      try
      {
        // Subscribing before the send means a fast reply cannot be published before anyone
        // listens.
        MessageBroker.Subscribe(_sessionId, DeviceMessageType.DeviceCommandResponse, messageResponseHandler);
        var timedOut = false;
        var responseReceived = false;
        var commandCancelled = false;
        // The loop sleeps on a pool thread, keeping the caller free but occupying that thread for
        // the whole wait.
        await Task.Factory.StartNew(() =>
        {
          var startTime = DateTime.Now;
          SendCommand(_sessionId, _command);
          while (!timedOut && !responseReceived && !commandCancelled)
          {
            lock (responseLock)
            {
              if (response != null)
              {
                responseReceived = true;
              }
            }

            // A received response takes precedence: cancellation and timeout are checked only
            // while none has been seen.
            if (!responseReceived)
            {
              if (commandCancellationToken.Token.IsCancellationRequested)
              {
                commandCancelled = true;
              }
              else if (_timeout != 0)
              {
                // The clock starts before SendCommand, so send time counts toward the timeout.
                if ((DateTime.Now - startTime).TotalMilliseconds > _timeout)
                {
                  timedOut = true;
                }
              }
            }

            Thread.Sleep(COMMAND_RESPONSE_WAIT_UPDATE_DURATION);
          }
        });

        if (commandCancelled)
        {
          return new DeviceCommandResponseMessage()
          {
            Success = false,
            DeviceErrorType = DeviceErrorType.CommandCancelled
          };
        }

        if (timedOut)
        {
          return new DeviceCommandResponseMessage()
          {
            Success = false,
            DeviceErrorType = DeviceErrorType.CommandResponseTimeout
          };
        }

        if (responseReceived)
        {
          return response;
        }

        throw new Exception("Should not be possible to get here");
      }
      finally
      {
        // Runs on every exit path so neither the subscription nor the token entry outlives the
        // call.
        MessageBroker.Unsubscribe(_sessionId, DeviceMessageType.DeviceCommandResponse, messageResponseHandler);
        lock (m_commandCancellationTokens)
        {
          m_commandCancellationTokens.Remove(_command.CommandId);
        }
      }
    }

    /// <summary>
    /// Reads the whole package into memory, hashes it with SHA-1 and sends it with the versions
    /// from the Version.info entry inside the same zip; unlike SendCommand, lookup or send failures
    /// reach the caller.
    /// </summary>
    public void SendFirmwareUpdate(Guid _sessionId, string _firmwarePackagePath)
    {
      using (FileStream fs = File.OpenRead(_firmwarePackagePath))
      {
        using (BinaryReader br = new BinaryReader(fs))
        {
          byte[] firmwarePackage = br.ReadBytes((int)fs.Length);
          var sessionHandler = GetHandlerForSession(_sessionId);
          byte[] hashCode = SHA1.Create().ComputeHash(firmwarePackage);
          sessionHandler.SendCommand(new UpdateFirmwareCommand()
          {
            FirmwarePayload = firmwarePackage,
            FirmwarePackageSHA1Hash = hashCode,
            FirmwareVersions = Firmware.FirmwareVersionHelper.ReadFirmwareVersionsFromZipFile(_firmwarePackagePath).ToList()
          });
        }
      }
    }

    /// <summary>
    /// Pending waits and heartbeat tokens are cancelled before handlers are shut down and the table
    /// cleared.
    /// </summary>
    public void Shutdown()
    {
      CancelAllCommands();
      StopAllSessionHeartbeats();
      StopAllSessions();
    }

    /// <summary>
    /// Detaches the message handler, drops the session's broker subscriptions and cancels its
    /// heartbeat; the entry stays in the active table.
    /// </summary>
    void CloseSession(Guid _sessionId)
    {
      if (m_activeSessions.ContainsKey(_sessionId))
      {
        Console.WriteLine($"Closing session {_sessionId}");
        m_activeSessions[_sessionId].MessageReceived -= SessionHandler_MessageReceived;
        MessageBroker.UnsubscribeAll(_sessionId);
        StopSessionHeartbeat(_sessionId);
      }
    }

    /// <summary>
    /// Duplicate ids are ignored and an empty id is only logged; exceptions thrown while publishing
    /// DeviceConnectedMessage are discarded.
    /// </summary>
    void CreateSession(ISessionHandler _sessionHandler)
    {
      if (!m_activeSessions.ContainsKey(_sessionHandler.SessionId))
      {
        Console.WriteLine($"Creating session {_sessionHandler.SessionId}");
        if (_sessionHandler.SessionId == Guid.Empty)
        {
          Console.WriteLine($"Broken session");
        }

        m_activeSessions.Add(_sessionHandler.SessionId, _sessionHandler);
        _sessionHandler.MessageReceived += SessionHandler_MessageReceived;
        StartSessionHeartbeat(_sessionHandler.SessionId);

        try
        {
          MessageBroker.Publish(_sessionHandler.SessionId, new DeviceConnectedMessage()
          {
            SessionId = _sessionHandler.SessionId,
            DeviceSpecification = _sessionHandler.DeviceSpecification
          });
        }
        catch (Exception) { }
      }
    }

    ISessionHandler GetHandlerForSession(Guid _sessionId)
    {
      return m_activeSessions[_sessionId];
    }

    /// <summary>
    /// Sends a handler's parameter change back to that same session, through SendCommand so send
    /// failures are swallowed.
    /// </summary>
    void SessionHandler_DeviceParameterChanged(object _sender, DeviceParameterChangedEventArgs _e)
    {
      var sessionHandler = _sender as ISessionHandler;
      SendCommand(sessionHandler.SessionId, new SetDeviceParameterCommand()
      {
        DeviceParameter = _e.Parameter
      });
    }

    void SessionHandler_MessageReceived(object _sender, MessageReceivedEventArgs _e)
    {
      if (_e.Message.MessageType != DeviceMessageType.DeviceCommandResponse)
      {
        Console.WriteLine("Got message [{0}] : {1}", _e.SessionId, _e.Message);
      }
      MessageBroker.Publish(_e.SessionId, _e.Message);
    }

    /// <summary>
    /// The parameter hook is added before CreateSession, so a handler with an already registered id
    /// still gets it.
    /// </summary>
    void SessionInitiator_SessionStarted(object _sender, SessionStartedEventArgs _e)
    {
      var sessionHandler = _e.SessionHandler;
      sessionHandler.DeviceParameterChanged += SessionHandler_DeviceParameterChanged;
      CreateSession(sessionHandler);
    }

    /// <summary>
    /// Each pass sends a heartbeat and waits up to 2500 ms; success increments HearbeatCounter and
    /// sleeps 1000 ms, while failure cancels pending commands on every session and stops the loop.
    /// </summary>
    void StartSessionHeartbeat(Guid _sessionId)
    {
      HearbeatCounter = 0;
      if (!m_sessionHeartbeatStates.ContainsKey(_sessionId))
      {
        var sessionHeartbeatState = new SessionHeartbeatState()
        {
          CancellationToken = new CancellationTokenSource(),
          HeartbeatRunning = true
        };
        m_sessionHeartbeatStates.Add(_sessionId, sessionHeartbeatState);

        // StartNew with an async lambda returns an unawaited Task<Task>, so errors surface only
        // through the loop's own catch; the token only affects whether the task starts.
        Task.Factory.StartNew(async () =>
        {
          while (sessionHeartbeatState.HeartbeatRunning)
          {
            try
            {
              var heartbeatCommand = new RequestHeartbeatCommand();
              var response = await SendCommandAndAwaitResponseAsync(_sessionId, heartbeatCommand, HEARTBEAT_TIMEOUT_DURATION);
              if (!response.Success)
              {
                CancelAllCommands();
                sessionHeartbeatState.HeartbeatRunning = false;
              }
              else
              {
                HearbeatCounter++;
                Thread.Sleep(HEARTBEAT_UPDATE_DURATION);
              }

              // Example: after StopSessionHeartbeat, the current pass still finishes, up to 2.5 s
              // wait plus 1 s sleep, before this check ends the loop.
              if (sessionHeartbeatState.CancellationToken.IsCancellationRequested
                || !sessionHeartbeatState.HeartbeatRunning)
              {
                sessionHeartbeatState.HeartbeatRunning = false;
                NotifyDeviceSessionLost(_sessionId);
                lock (m_sessionHeartbeatStates)
                {
                  m_sessionHeartbeatStates.Remove(_sessionId);
                }
              }
            }
            catch (Exception)
            {
              sessionHeartbeatState.HeartbeatRunning = false;
              NotifyDeviceSessionLost(_sessionId);
              lock (m_sessionHeartbeatStates)
              {
                m_sessionHeartbeatStates.Remove(_sessionId);
              }
            }
          }
        }, sessionHeartbeatState.CancellationToken.Token);
      }
      else
      {
        throw new DeviceManagerException("Device manager session heartbeat already running");
      }
    }

    /// <summary>
    /// Loops ending meanwhile block on this lock to remove their entries until enumeration
    /// finishes.
    /// </summary>
    void StopAllSessionHeartbeats()
    {
      lock (m_sessionHeartbeatStates)
      {
        foreach (var sessionId in m_sessionHeartbeatStates.Keys)
        {
          StopSessionHeartbeat(sessionId);
        }
      }
    }

    void StopAllSessions()
    {
      foreach (var s in m_activeSessions.Select(s => s.Value))
      {
        s.Shutdown();
      }

      m_activeSessions.Clear();
    }

    /// <summary>
    /// Only requests cancellation; throws KeyNotFoundException if the loop already ended and
    /// removed its state.
    /// </summary>
    void StopSessionHeartbeat(Guid _sessionId)
    {
      m_sessionHeartbeatStates[_sessionId].CancellationToken.Cancel();
    }
  }
}
