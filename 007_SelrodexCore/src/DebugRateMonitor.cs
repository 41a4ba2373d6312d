/*
 * Turns calls to AddTick into a rolling record of the intervals between them, so the inherited
 * Average gives the mean gap in seconds. Start empties the window and runs the stopwatch. Each
 * tick while running adds the time since the previous tick. The first tick counts from stopwatch
 * zero. Ticks made while stopped add nothing.
 */
using System;
using System.Diagnostics;

namespace Selrodex.Core
{
  public class DebugRateMonitor : DebugValueAverage, IDisposable
  {
    public DebugRateMonitor(string _name, int _historySize) : base(_name, "S", _historySize)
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
      Clear();

      m_Stopwatch.Start();
    }

    public void Stop()
    {
      m_Stopwatch.Stop();
    }

    public void AddTick()
    {
      if (m_Stopwatch.IsRunning)
      {
        Add(GetElapsedTime().TotalSeconds);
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

    private TimeSpan GetElapsedTime()
    {
      var currentTime = m_Stopwatch.Elapsed;
      // The stored mark advances on every tick, so each value covers only one gap. For example,
      // marks at 1.0 s and 1.25 s add 0.25.
      var timeDelta = currentTime - m_LastTime;
      m_LastTime = currentTime;

      return timeDelta;
    }

    private TimeSpan m_LastTime;
    private Stopwatch m_Stopwatch;
  }
}
