/*
 * Joins a network session to one acquisition device and holds the protobuf contracts that describe
 * device parameters and controls. DeviceHost wires itself to the session client's and device's
 * events. Heartbeat requests get an answer at once, and other commands go into a queue that a
 * dedicated thread drains into the device. Device messages go straight back over the session. A
 * disconnect shuts the device down and reconnects with the settings from the last Connect.
 * DeviceMessageBroker fans published messages out to per-session and global subscribers. The node
 * classes form protobuf-serializable trees whose property setters raise PropertyChanged only when
 * a value actually changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using ZENRITIX.Devices;
using Milabex.Core;
using Milabex.Devices.DeviceCommands;
using Milabex.Devices.DeviceMessages;
using System.Threading;
using System.Linq.Expressions;
using ProtoBuf;
using System.Collections;
using System.Net.Sockets;
using System.Threading.Tasks;

/// <summary>
/// Provides utility functions for Determining device names.
/// </summary>
namespace ZENRITIX.Devices
{
  public static class DeviceNameProvider
  {
    /// <summary>
    /// Returns the DescriptionAttribute text when the enum member has exactly one such attribute,
    /// and the plain ToString otherwise; a value outside the enum, such as (DeviceType)999, gets a
    /// null name from Enum.GetName and comes back as "999".
    /// </summary>
    public static string GetDeviceName (DeviceType _deviceType)
    {
      Type type = _deviceType.GetType ();
      string enumName = Enum.GetName (typeof (DeviceType), _deviceType);
      if (enumName == null)
      {
        return _deviceType.ToString ();
      }
      Array enumValues = Enum.GetValues (typeof (DeviceType));
      MemberInfo [] members = type.GetMember (enumName ?? string.Empty);
      // An enum field name gives one member; anything else, or a member without exactly one
      // description, falls through to ToString.
      if (members.Length == 1)
      {
        object [] attributes = members [0].GetCustomAttributes (typeof (DescriptionAttribute), false);
        if (attributes.Length == 1)
        {
          return ((DescriptionAttribute)attributes [0]).Description;
        }
      }
      return _deviceType.ToString ();
    }
  }
}

namespace Milabex.Devices
{
  public class DeviceConnectedEventArgs : EventArgs
  {
    #region Construction
    /// <summary>
    /// The session id is passed in by the raiser, which reads it from the session client at the
    /// moment the session connects.
    /// </summary>
    public DeviceConnectedEventArgs (Guid _sessionId, IAcquisitionDevice _device)
    {
      SessionId = _sessionId;
      Device = _device;
    }
    #endregion

    #region Public Fields
    public IAcquisitionDevice Device { get; private set; }

    public Guid SessionId { get; private set; }
    #endregion
  }
}

namespace Milabex.Devices
{
  public class DeviceDisconnectedEventArgs : EventArgs
  {
    #region Construction
    public DeviceDisconnectedEventArgs (IAcquisitionDevice _device)
    {
      Device = _device;
    }
    #endregion

    #region Public Fields
    public IAcquisitionDevice Device { get; private set; }
    #endregion
  }
}

namespace Milabex.Devices
{
  /// <summary>
  /// Bridges one ISessionClient and one IAcquisitionDevice; all wiring happens in the constructor,
  /// so commands that arrive before Connect are queued and run only once Connect starts the worker
  /// thread.
  /// </summary>
  public class DeviceHost
  {
    #region Fields

    /// <summary>
    /// Default communication port for ZENRITIX server.
    /// </summary>
    public const int DEVICE_HOST_PORT = 18745;

    /// <summary>
    /// Address of the zenritix server we connect to.
    /// </summary>
    private string m_zenritixHost;

    /// <summary>
    /// Created by StartCommandProcessing and joined by StopCommandProcessing, so Stop expects
    /// Connect to have run first; otherwise this is still null.
    /// </summary>
    private Thread m_commandProcessingThread;

    /// <summary>
    /// Pending commands in arrival order, filled by the session callback thread and drained by the
    /// worker; touched only under m_commandQueueLock.
    /// </summary>
    private Queue<IDeviceCommand> m_commandQueue = new Queue<IDeviceCommand>();

    private object m_commandQueueLock = new object ();

    /// <summary>
    /// Serializes device.ProcessCommand between the worker thread and the shutdown sent on
    /// disconnect, so the two never run on the device at the same time.
    /// </summary>
    private object m_deviceCommandLock = new object ();

    private IAcquisitionDevice m_device;

    /// <summary>
    /// Component used to discover available zenritix servers on the network.
    /// </summary>
    private IDiscoveryClient m_discoveryClient;

    /// <summary>
    /// Indicates whether we're currently processing commands.
    /// </summary>
    private bool m_isProcessingCommands;

    /// <summary>
    /// Retry count and delay are kept, with the host address, so SessionClient_SessionDisconnected
    /// can reconnect with exactly the arguments of the last Connect.
    /// </summary>
    private int m_numberOfRetries;

    private TimeSpan m_retryDelay;

    private ISessionClient m_sessionClient;
    #endregion

    #region Construction
    public DeviceHost (
      ISessionClient _sessionClient,
      IDiscoveryClient _discoveryClient,
      IAcquisitionDevice _device)
    {
      m_sessionClient = _sessionClient;
      m_sessionClient.CommandReceived += SessionClient_CommandReceived;
      m_sessionClient.SessionConnected += SessionClient_SessionConnected;
      m_sessionClient.SessionDisconnected += SessionClient_SessionDisconnected;

      m_discoveryClient = _discoveryClient;

      m_device = _device;
      m_device.OnDeviceMessage += Device_OnDeviceMessage;
    }
    #endregion

    #region Events
    public event EventHandler<DeviceConnectedEventArgs> DeviceConnected;

    public event EventHandler<DeviceDisconnectedEventArgs> DeviceDisconnected;
    #endregion

    #region Public Properties
    public IAcquisitionDevice Device
    {
      get { return m_device; }
    }

    public bool IsConnected { get; private set; }
    #endregion

    #region Public Methods
    /// <summary>
    /// Stores the reconnect settings, starts the worker only if it is not already running (a second
    /// Connect does not spawn a second thread), then connects; on success the SessionConnected
    /// handler raises DeviceConnected and sends the introduction.
    /// </summary>
    public void Connect (string _clientAddress, int _numberOfRetries, TimeSpan _retryDelay)
    {
      m_zenritixHost = _clientAddress;
      m_numberOfRetries = _numberOfRetries;
      m_retryDelay = _retryDelay;

      if (!m_isProcessingCommands)
      {
        StartCommandProcessing ();
      }

      m_sessionClient.Connect (_clientAddress, _numberOfRetries, _retryDelay);
    }

    public async Task<IEnumerable<string>> GetAvailableZENRITIXHosts ()
    {
      return await m_discoveryClient.Discover ();
    }

    /// <summary>
    /// The worker is joined first, so no queued command can reach the device after the shutdown
    /// command sent next; the session client is stopped last.
    /// </summary>
    public void Stop ()
    {
      StopCommandProcessing ();
      m_device.ProcessCommand (new ShutdownDeviceCommand ());
      m_sessionClient.Stop ();
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Device messages bypass the queue and are sent on whichever thread the device raised the
    /// event.
    /// </summary>
    private void Device_OnDeviceMessage (object _sender, DeviceMessageEventArgs _e)
    {
      m_sessionClient.SendMessage (_e.DeviceMessage);
    }

    /// <summary>
    /// Caller must already hold m_commandQueueLock. Drops every queued SetJoystickPosition command
    /// and keeps the rest in order, e.g. [A, J1, B, J2] becomes [A, B].
    /// </summary>
    private void FlushCommandQueue ()
    {
      var remainingCommands = (from c in m_commandQueue
                               where c.CommandType != DeviceCommandType.SetJoystickPosition
                               select c).ToList ();
      m_commandQueue.Clear ();
      foreach (IDeviceCommand command in remainingCommands)
      {
        m_commandQueue.Enqueue (command);
      }
    }

    /// <summary>
    /// A new joystick position replaces any stale ones before it is appended, so at most one
    /// SetJoystickPosition waits in the queue; e.g. [A, J1, B] plus J2 gives [A, B, J2].
    /// </summary>
    private void PushCommand (IDeviceCommand _command)
    {
      lock (m_commandQueueLock)
      {
        if (_command.CommandType == DeviceCommandType.SetJoystickPosition)
        {
          FlushCommandQueue ();
        }
        m_commandQueue.Enqueue (_command);
      }
    }

    /// <summary>
    /// The session id is read from the session client at raise time, not from the value seen at
    /// Connect.
    /// </summary>
    private void RaiseDeviceConnected ()
    {
      if (DeviceConnected != null)
      {
        DeviceConnected (this, new DeviceConnectedEventArgs (m_sessionClient.SessionId, m_device));
      }
    }

    private void RaiseDeviceDisconnected ()
    {
      if (DeviceDisconnected != null)
      {
        DeviceDisconnected (this, new DeviceDisconnectedEventArgs (m_device));
      }
    }

    /// <summary>
    /// Sent right after the session connects, pairing the current session id with the device's
    /// specification.
    /// </summary>
    private void SendIntroduction ()
    {
      DeviceIntroductionMessage deviceIntroduction = new DeviceIntroductionMessage
      {
        SessionId = m_sessionClient.SessionId,
        DeviceSpecification = m_device.DeviceSpecification
      };
      m_sessionClient.SendMessage (deviceIntroduction);
    }

    /// <summary>
    /// Heartbeats are answered immediately on the receiving thread with a success response that
    /// echoes the CommandId, so a backlog in the queue cannot delay them; every other command type
    /// is queued for the worker.
    /// </summary>
    private void SessionClient_CommandReceived (object _sender, DeviceCommandReceivedEventArgs _e)
    {
      if (_e.Command.CommandType == DeviceCommandType.RequestHeartbeat)
      {
        DeviceCommandResponseMessage commandResponseMessage = new DeviceCommandResponseMessage
        {
          CommandId = _e.Command.CommandId,
          Success = true
        };
        m_sessionClient.SendMessage (commandResponseMessage);
      }
      else
      {
        PushCommand (_e.Command);
      }
    }

    /// <summary>
    /// DeviceConnected handlers run before the introduction message is sent.
    /// </summary>
    private void SessionClient_SessionConnected (object _sender, System.EventArgs _e)
    {
      RaiseDeviceConnected ();
      SendIntroduction ();
    }

    /// <summary>
    /// Raises DeviceDisconnected, shuts the device down under the device lock so it cannot
    /// interleave with a command the worker is running, then starts a new connection with the
    /// stored settings; the queue and worker are left running.
    /// </summary>
    private void SessionClient_SessionDisconnected (object _sender, System.EventArgs _e)
    {
      RaiseDeviceDisconnected ();
      lock (m_deviceCommandLock)
      {
        m_device.ProcessCommand (new ShutdownDeviceCommand ());
      }
      m_sessionClient.Connect (m_zenritixHost, m_numberOfRetries, m_retryDelay);
    }

    /// <summary>
    /// The flag is set before Start so the loop does not see false and exit at once; the thread
    /// runs at highest priority and polls the queue rather than waiting on a signal.
    /// </summary>
    private void StartCommandProcessing ()
    {
      m_isProcessingCommands = true;
      m_commandProcessingThread = new Thread (() =>
      {
        IDeviceCommand command = null;
        while (m_isProcessingCommands)
        {
          // TryPopCommand can return true with a null item if null was enqueued, hence the extra
          // check.
          if (TryPopCommand (out command) && command != null)
          {
            lock (m_deviceCommandLock)
            {
              m_device.ProcessCommand (command);
            }
          }
          // Each pass handles at most one command and then sleeps, so an empty queue costs one
          // short sleep per iteration instead of a busy spin.
          Thread.Sleep (1);
        }
      });
      m_commandProcessingThread.Priority = ThreadPriority.Highest;
      m_commandProcessingThread.Start ();
    }

    /// <summary>
    /// Clears the flag and blocks until the loop notices it and exits, including finishing any
    /// command it is running.
    /// </summary>
    private void StopCommandProcessing ()
    {
      m_isProcessingCommands = false;
      m_commandProcessingThread.Join ();
    }

    /// <summary>
    /// Non-blocking: returns false with a null command when the queue is empty instead of waiting.
    /// </summary>
    private bool TryPopCommand (out IDeviceCommand _command)
    {
      lock (m_commandQueueLock)
      {
        if (m_commandQueue.Count > 0)
        {
          _command = m_commandQueue.Dequeue ();
          return true;
        }
        else
        {
          _command = null;
          return false;
        }
      }
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  public class DeviceManagerException : Exception
  {
    public DeviceManagerException (string _message)
      : base (_message)
    {
    }
  }
}

namespace Milabex.Devices
{
  /// <summary>
  /// Keeps two independent tables under separate locks: per-session subscriptions keyed by session
  /// id and then message type, and global subscriptions keyed by message type only.
  /// </summary>
  public class DeviceMessageBroker
  {
    #region Fields
    private object m_globalSubscriptionLock = new object ();
    private Dictionary<DeviceMessageType, List<Action<Guid, IDeviceMessage>>> m_globalSubscriptions = new Dictionary<DeviceMessageType, List<Action<Guid, IDeviceMessage>>> ();
    private object m_subscriptionLock = new object ();
    private Dictionary<Guid, Dictionary<DeviceMessageType, List<Action<Guid, IDeviceMessage>>>> m_subscriptions = new Dictionary<Guid, Dictionary<DeviceMessageType, List<Action<Guid, IDeviceMessage>>>> ();
    #endregion

    #region Public Methods
    /// <summary>
    /// Publish the message to all the subscribers.
    /// </summary>
    public void Publish (Guid _sessionId, IDeviceMessage _message)
    {
      // Perform subscriber invocations OUTSIDE of the lock!
      var sub = new List<Action<Guid, IDeviceMessage>> ();
      // Copying the matching actions under the lock lets callbacks subscribe or unsubscribe
      // without deadlocking or changing a list while it is being enumerated.
      lock (m_subscriptionLock)
      {
        if (m_subscriptions.ContainsKey (_sessionId))
        {
          var deviceSubscriptions = m_subscriptions [_sessionId];
          if (deviceSubscriptions.ContainsKey (_message.MessageType))
          {
            sub.AddRange (deviceSubscriptions [_message.MessageType]);
          }
        }
      }

      // CALLBACKS
      foreach (var action in sub)
      {
        // Session subscribers run before global ones; an exception from any callback leaves
        // Publish and skips the remaining callbacks.
        action.Invoke (_sessionId, _message);
      }

      var subscribers = new List<Action<Guid, IDeviceMessage>> ();
      lock (m_globalSubscriptionLock)
      {
        if (m_globalSubscriptions.ContainsKey (_message.MessageType))
        {
          subscribers.AddRange (m_globalSubscriptions [_message.MessageType]);
        }
      }

      // CALLBACK
      foreach (var action in subscribers)
      {
        action.Invoke (_sessionId, _message);
      }
    }

    /// <summary>
    /// Subscribe to messages of the specified type.  We specify the action to be invoked when a message
    /// is available.
    /// </summary>
    public void Subscribe (DeviceMessageType _messageType, Action<Guid, IDeviceMessage> _action)
    {
      // Duplicates are not checked, so adding the same action twice makes it run twice per
      // matching message.
      lock (m_globalSubscriptionLock)
      {
        if (!m_globalSubscriptions.ContainsKey (_messageType))
        {
          m_globalSubscriptions.Add (_messageType, new List<Action<Guid, IDeviceMessage>> ());
        }
        m_globalSubscriptions [_messageType].Add (_action);
      }
    }

    /// <summary>
    /// The per-session dictionary and the per-type list are both created lazily on first use.
    /// </summary>
    public void Subscribe (Guid _sessionId, DeviceMessageType _messageType, Action<Guid, IDeviceMessage> _action)
    {
      lock (m_subscriptionLock)
      {
        if (!m_subscriptions.ContainsKey (_sessionId))
        {
          m_subscriptions.Add (_sessionId, new Dictionary<DeviceMessageType, List<Action<Guid, IDeviceMessage>>> ());
        }
        var subscriptions = m_subscriptions [_sessionId];
        if (!subscriptions.ContainsKey (_messageType))
        {
          subscriptions.Add (_messageType, new List<Action<Guid, IDeviceMessage>> ());
        }
        subscriptions [_messageType].Add (_action);
      }
    }

    /// <summary>
    /// Remove as subscriber.
    /// </summary>
    public void Unsubscribe (Guid _sessionId, DeviceMessageType _messageType, Action<Guid, IDeviceMessage> _action)
    {
      // List.Remove uses delegate equality and removes only the first match; emptied lists and
      // session entries stay in the tables.
      lock (m_subscriptionLock)
      {
        if (m_subscriptions.ContainsKey (_sessionId))
        {
          var subscriptions = m_subscriptions [_sessionId];
          if (subscriptions.ContainsKey (_messageType))
          {
            var actions = subscriptions [_messageType];
            if (actions.Contains (_action))
            {
              actions.Remove (_action);
            }
          }
        }
      }
    }

    /// <summary>
    /// Drops every per-session subscription for the id in one step; global subscriptions are not
    /// affected.
    /// </summary>
    public void UnsubscribeAll (Guid _sessionId)
    {
      lock (m_subscriptionLock)
      {
        if (m_subscriptions.ContainsKey (_sessionId))
        {
          m_subscriptions.Remove (_sessionId);
        }
      }
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  /// <summary>
  /// Children may hold nested groups or analogue controls; protobuf-net resolves the concrete type
  /// through the ProtoInclude tags on DeviceControlNode.
  /// </summary>
  [ProtoContract]
  public class DeviceControlGroup : DeviceControlNode
  {
    #region Public Properties
    [ProtoMember (2)]
    public IEnumerable<DeviceControlNode> Children
    {
      get;
      set;
    }

    [ProtoMember (1)]
    public string Name
    {
      get;
      set;
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  /// <summary>
  /// Tags 100 and 101 identify the concrete subtype on the wire, so changing them breaks reading
  /// data serialized earlier.
  /// </summary>
  [ProtoContract]
  [ProtoInclude (100, typeof (DeviceControlGroup))]
  [ProtoInclude (101, typeof (DeviceOutputAnalogueControl))]
  public abstract class DeviceControlNode : INotifyPropertyChanged
  {
    #region Events
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion

    #region Public Methods
    /// <summary>
    /// The expression is only turned into a name when at least one handler is attached.
    /// </summary>
    public void RaisePropertyChanged<T> (Expression<Func<T>> _propertyExpression)
    {
      if (PropertyChanged != null)
      {
        string propertyName = GetPropertyName<T> (_propertyExpression);
        PropertyChanged (this, new PropertyChangedEventArgs (propertyName));
      }
    }

    public override string ToString ()
    {
      return Key;
    }
    #endregion

    #region Public Properties
    [ProtoMember (1)]
    public string Key
    {
      get;
      set;
    }
    #endregion

    #region Protected Methods
    /// <summary>
    /// Accepts only a lambda whose body is a property access: () =&gt; BindingValue yields
    /// "BindingValue", while a field access or method call throws ArgumentException.
    /// </summary>
    protected static string GetPropertyName<T> (Expression<Func<T>> _propertyExpression)
    {
      if (_propertyExpression == null)
      {
        throw new ArgumentNullException ("propertyExpression");
      }
      MemberExpression body = _propertyExpression.Body as MemberExpression;
      if (body == null)
      {
        throw new ArgumentException ("Invalid argument", "propertyExpression");
      }
      PropertyInfo member = body.Member as PropertyInfo;
      if (member == null)
      {
        throw new ArgumentException ("Argument is not a property", "propertyExpression");
      }
      return member.Name;
    }

    /// <summary>
    /// Compares with the default equality comparer; on equal values it returns false and raises
    /// nothing, otherwise it assigns the field, raises PropertyChanged and returns true so callers
    /// can react only to real changes.
    /// </summary>
    protected bool Set<T> (Expression<Func<T>> _propertyExpression, ref T _field, T _newValue)
    {
      if (EqualityComparer<T>.Default.Equals (_field, _newValue))
      {
        return false;
      }
      _field = _newValue;
      RaisePropertyChanged<T> (_propertyExpression);
      return true;
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  [ProtoContract]
  public class DeviceFirmwareVersion
  {
    #region Construction
    public DeviceFirmwareVersion ()
    {
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// For example "FirmwareId [X], VersionNumber [1.0], ReleaseDate [...]", with the date in the
    /// current culture's format.
    /// </summary>
    public override string ToString ()
    {
      return "FirmwareId [" + FirmwareId + "], VersionNumber [" + VersionNumber + "], ReleaseDate [" + ReleaseDate.ToString () + "]";
    }
    #endregion

    #region Public Properties
    [ProtoMember (1)]
    public string FirmwareId
    {
      get;
      set;
    }

    /// <summary>
    /// Field numbers, not declaration order, set the wire layout; ReleaseDate is field 3 although
    /// it is declared second.
    /// </summary>
    [ProtoMember (3)]
    public DateTime ReleaseDate
    {
      get;
      set;
    }

    [ProtoMember (2)]
    public string VersionNumber
    {
      get;
      set;
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  [ProtoContract]
  public class DeviceOutputAnalogueControl : DeviceControlNode
  {
    #region Fields
    private object m_bindingValue;
    private string m_serializedValue;
    #endregion

    #region Public Methods
    /// <summary>
    /// Converts the serialized string with Convert.ChangeType and returns default(T) on any
    /// failure: "42" as int gives 42, "abc" gives 0, and a null string gives 0 for int but null for
    /// string.
    /// </summary>
    public T GetValue<T> ()
    {
      try
      {
        return (T)Convert.ChangeType (m_serializedValue, typeof (T));
      }
      catch
      {
        return default (T);
      }
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// Not a proto member, so it is never serialized; unlike DeviceParameter.BindingValue, setting
    /// it leaves SerializedValue untouched.
    /// </summary>
    public object BindingValue
    {
      get { return m_bindingValue; }
      set
      {
        Set (() => BindingValue, ref m_bindingValue, value);
      }
    }

    [ProtoMember (1)]
    public IEnumerable<DeviceParameterProperty> Properties
    {
      get;
      set;
    }

    [ProtoMember (2)]
    public string SerializedValue
    {
      get { return m_serializedValue; }
      set
      {
        Set (() => SerializedValue, ref m_serializedValue, value);
      }
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  [ProtoContract]
  public class DeviceParameter : DeviceParameterNode
  {
    #region Fields
    private object m_bindingValue;
    private string m_serializedValue;
    #endregion

    #region Construction
    public DeviceParameter ()
    {
    }
    #endregion

    #region Events
    public event EventHandler<DeviceParameterChangedEventArgs> ParameterChanged;
    #endregion

    #region Public Methods
    /// <summary>
    /// The name must match exactly one entry of Properties: two matches make SingleOrDefault throw
    /// InvalidOperationException, and no match yields null, whose Value access throws.
    /// </summary>
    public object GetPropertyValue (string _propertyName)
    {
      return (from p in Properties
              where (p.Name == _propertyName)
              select p).SingleOrDefault ().Value;
    }

    public T GetValue<T> ()
    {
      try
      {
        return (T)Convert.ChangeType (m_serializedValue, typeof (T));
      }
      catch
      {
        return default (T);
      }
    }

    /// <summary>
    /// Uses the same single-match lookup and stores the value's ToString text, so 5 is stored as
    /// "5".
    /// </summary>
    public void SetPropertyValue (string _propertyName, object _value)
    {
      var value = (from p in Properties
                   where (p.Name == _propertyName)
                   select p).SingleOrDefault ();
      value.Value = _value.ToString ();
    }
    #endregion

    #region Public Properties
    /// <summary>
    /// On a real change it also writes the string form straight into the backing field, so no
    /// PropertyChanged fires for SerializedValue, then raises ParameterChanged; a list value with
    /// Key "B" stores "B", and the integer 5 stores "5".
    /// </summary>
    public object BindingValue
    {
      get { return m_bindingValue; }
      set
      {
        if (Set (() => BindingValue, ref m_bindingValue, value))
        {
          if (value is DeviceParameterListValue)
          {
            m_serializedValue = (value as DeviceParameterListValue).Key;
          }
          else
          {
            m_serializedValue = value.ToString ();
          }
          if (ParameterChanged != null)
          {
            ParameterChanged (this, new DeviceParameterChangedEventArgs (this));
          }
        }
      }
    }

    /// <summary>
    /// Carries no ProtoMember, so it is lost when a parameter is serialized and read back.
    /// </summary>
    public DeviceParameterType DataType
    {
      get;
      set;
    }

    [ProtoMember (3)]
    public IEnumerable<DeviceParameterListValue> ListValues
    {
      get;
      set;
    }

    [ProtoMember (1)]
    public IEnumerable<DeviceParameterProperty> Properties
    {
      get;
      set;
    }

    /// <summary>
    /// Setting this raises only PropertyChanged; it neither updates BindingValue nor raises
    /// ParameterChanged.
    /// </summary>
    [ProtoMember (4)]
    public string SerializedValue
    {
      get { return m_serializedValue; }
      set
      {
        Set (() => SerializedValue, ref m_serializedValue, value);
      }
    }

    [ProtoMember (2)]
    public IEnumerable<DeviceParameterTrigger> Triggers
    {
      get;
      set;
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  public class DeviceParameterChangedEventArgs : EventArgs
  {
    #region Construction
    public DeviceParameterChangedEventArgs (DeviceParameter _parameter)
    {
      Parameter = _parameter;
    }
    #endregion

    #region Public Fields
    /// <summary>
    /// The parameter whose BindingValue just changed; its SerializedValue has already been updated
    /// when handlers run.
    /// </summary>
    public DeviceParameter Parameter { get; private set; }
    #endregion
  }
}

namespace Milabex.Devices
{
  [ProtoContract]
  public class DeviceParameterGroup : DeviceParameterNode
  {
    #region Public Properties
    /// <summary>
    /// May mix nested groups and leaf parameters, resolved through the ProtoInclude tags on
    /// DeviceParameterNode.
    /// </summary>
    [ProtoMember (2)]
    public IEnumerable<DeviceParameterNode> Children
    {
      get;
      set;
    }

    [ProtoMember (1)]
    public string Name
    {
      get;
      set;
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  [ProtoContract]
  public class DeviceParameterListValue
  {
    #region Public Properties
    /// <summary>
    /// This is the string DeviceParameter.BindingValue stores as its serialized value when a list
    /// entry is chosen.
    /// </summary>
    [ProtoMember (1)]
    public string Key
    {
      get;
      set;
    }

    [ProtoMember (2)]
    public string Name
    {
      get;
      set;
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  /// <summary>
  /// Mirrors DeviceControlNode for parameter trees: same Key, change notification and Set helper,
  /// with its own subtype tags 100 and 101.
  /// </summary>
  [ProtoContract]
  [ProtoInclude (100, typeof (DeviceParameterGroup))]
  [ProtoInclude (101, typeof (DeviceParameter))]
  public abstract class DeviceParameterNode : INotifyPropertyChanged
  {
    #region Events
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion

    #region Public Methods
    public void RaisePropertyChanged<T> (Expression<Func<T>> _propertyExpression)
    {
      if (PropertyChanged != null)
      {
        string propertyName = GetPropertyName<T> (_propertyExpression);
        PropertyChanged (this, new PropertyChangedEventArgs (propertyName));
      }
    }

    public override string ToString ()
    {
      return Key;
    }
    #endregion

    #region Public Properties
    [ProtoMember (1)]
    public string Key
    {
      get;
      set;
    }
    #endregion

    #region Protected Methods
    protected static string GetPropertyName<T> (Expression<Func<T>> _propertyExpression)
    {
      if (_propertyExpression == null)
      {
        throw new ArgumentNullException ("propertyExpression");
      }
      MemberExpression body = _propertyExpression.Body as MemberExpression;
      if (body == null)
      {
        throw new ArgumentException ("Invalid argument", "propertyExpression");
      }
      PropertyInfo member = body.Member as PropertyInfo;
      if (member == null)
      {
        throw new ArgumentException ("Argument is not a property", "propertyExpression");
      }
      return member.Name;
    }

    protected bool Set<T> (Expression<Func<T>> _propertyExpression, ref T _field, T _newValue)
    {
      if (EqualityComparer<T>.Default.Equals (_field, _newValue))
      {
        return false;
      }
      _field = _newValue;
      RaisePropertyChanged<T> (_propertyExpression);
      return true;
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  [ProtoContract]
  public class DeviceParameterProperty
  {
    #region Public Properties
    /// <summary>
    /// Matched by exact, case-sensitive string comparison in DeviceParameter.GetPropertyValue and
    /// SetPropertyValue.
    /// </summary>
    [ProtoMember (1)]
    public string Name
    {
      get;
      set;
    }

    [ProtoMember (2)]
    public string Value
    {
      get;
      set;
    }
    #endregion
  }
}

namespace Milabex.Devices
{
  /// <summary>
  /// Has no members, so it serializes as an empty protobuf message.
  /// </summary>
  [ProtoContract]
  public class DeviceParameterTrigger
  {
    #region Construction
    public DeviceParameterTrigger ()
    {
    }
    #endregion
  }
}
