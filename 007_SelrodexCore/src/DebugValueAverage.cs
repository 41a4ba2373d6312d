/*
 * Keeps a window of the most recent values, up to the history size, with running sums of the
 * values and of their squares. This makes the mean, the mean square and the standard deviation
 * constant-time reads. Min and Max cover every value since the last Clear, not only the window.
 * Members that touch the queue or the sums are synchronized on the instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Selrodex.Core
{
  public class DebugValueAverage
  {
    public DebugValueAverage(string _name, string _units, int _historySize)
    {
      m_HistorySize = _historySize;
      Name = _name;
      Units = _units;

      Clear();
    }

    public double Average
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        // The average is NaN when the window is empty.
        if (IsValid)
        {
          return m_RunningSum / m_ValueQueue.Count;
        }

        return Double.NaN;
      }
    }

    public double SquaredAverage
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        if (IsValid)
        {
          return m_RunningSquareSum / m_ValueQueue.Count;
        }

        return Double.NaN;
      }
    }

    public double StandardDeviation
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        if (IsValid)
        {
          var squareSumAverage = SquaredAverage;
          var average = Average;
          // Variance is found as the mean of squares minus the squared mean. For example, values 1
          // and 3 give 5 − 4 = 1, so the deviation is 1. Rounding can push this slightly below
          // zero, and that case falls through to NaN.
          var squareSumAverageMinusAverageSquared = squareSumAverage - average * average;

          if (squareSumAverageMinusAverageSquared >= 0)
          {
            return Math.Sqrt(squareSumAverageMinusAverageSquared);
          }
        }

        return Double.NaN;
      }
    }

    public bool IsValid
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get { return m_ValueQueue.Count > 0; }
    }

    public double Min { get; private set; }

    public double Max { get; private set; }

    public string Name { get; private set; }

    public string Units { get; private set; }

    public int HistorySize
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      get
      {
        return m_HistorySize;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      set
      {
        m_HistorySize = value;
        // Resizing discards all history, so the window never holds more values than the new size
        // allows.
        Clear();
      }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void Add(double _value)
    {
      UpdateMinMax(_value);

      // When the window is full, the oldest value leaves and its share of both sums is removed
      // first. For example, with size 2 and values 3 and 5, adding 7 drops 3, so the sum becomes
      // 12 and the square sum becomes 74.
      if (m_ValueQueue.Count == m_HistorySize)
      {
        var oldValue = m_ValueQueue.Dequeue();
        m_RunningSum -= oldValue;
        m_RunningSquareSum -= oldValue * oldValue;
      }

      m_RunningSum += _value;
      m_RunningSquareSum += _value * _value;
      m_ValueQueue.Enqueue(_value);
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public virtual void Clear()
    {
      m_RunningSum = 0;
      m_RunningSquareSum = 0;
      // These extreme sentinels ensure the first Add after a clear sets both Min and Max.
      Min = Double.MaxValue;
      Max = Double.MinValue;

      m_ValueQueue.Clear();
    }

    private Queue<double> m_ValueQueue = new Queue<double>();
    private double m_RunningSum;
    private double m_RunningSquareSum;
    private int m_HistorySize;

    private void UpdateMinMax(double _value)
    {
      if (_value < Min)
      {
        Min = _value;
      }

      if (_value > Max)
      {
        Max = _value;
      }
    }
  }
}
