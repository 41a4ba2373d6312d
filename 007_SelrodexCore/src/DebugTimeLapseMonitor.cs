/*
 * Measures each Start-to-Stop span and adds its length in seconds to the inherited rolling window.
 * A second Start while already running does not restart the span. A Stop without a running span
 * adds nothing, so unpaired calls record no values.
 */
using System;
using System.Diagnostics;

namespace Selrodex.Core
{
  public class DebugTimeLapseMonitor : DebugValueAverage, IDisposable
  {
    public DebugTimeLapseMonitor(string _name, int _historySize) : base(_name, "S", _historySize)
    {
      m_Stopwatch = new Stopwatch();
    }

    public bool Disposed
    {
      get;
      private set;
    }

    public void Start()
    {
      if (!m_Stopwatch.IsRunning)
      {
        m_Stopwatch.Start();
      }
    }

    public void Stop()
    {
      if (m_Stopwatch.IsRunning)
      {
        m_Stopwatch.Stop();
        Add(m_Stopwatch.Elapsed.TotalSeconds);
        // Reset zeroes Elapsed, so the next span starts from zero instead of adding onto this one.
        m_Stopwatch.Reset();
      }
    }

    public override void Clear()
    {
      base.Clear();
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool _disposing)
    {
      if (!Disposed)
      {
        m_Stopwatch.Stop();
        Disposed = true;
      }
    }

    private Stopwatch m_Stopwatch;
  }
}
