using System.Collections.Generic;
using System.Diagnostics;

namespace Selrodex.Core
{
    /// <summary>
    /// This class is meant to provide as a logger helper to use for debug with performance.
    /// It's a static helper class.
    /// </summary>
    public static class GlobalDebugLogger
   {
       public enum ContentFormat
       {
           /// <summary>
           /// Returns full ellapsed time since start
           /// </summary>
           Full,
           /// <summary>
           /// Returns only the time elapsed since last message.
           /// </summary>
           Elapsed
       }

       /// <summary>
       /// Time is the stopwatch reading in milliseconds when the item was added.
       /// </summary>
       private class Item
       {
           public long Time;        // in Ms
           public string Message;
           public object Content;
       }

       static List<Item> m_Items;
       static Stopwatch m_Stopwatch;

       static GlobalDebugLogger()
       {
           m_Items = new List<Item>();
           m_Stopwatch = new Stopwatch();
       }

       /// <summary>
       /// Ask if the Timer is running.
       /// </summary>
       public static bool IsRunning { get { return m_Stopwatch.IsRunning; } }

       /// <summary>
       /// Returns the content of the debug logger.
       /// </summary>
       /// <param name="_format"> Indicate what type of information to display.</param>
       /// <returns> The string containing the content of the logger.</returns>
       public static string GetContent(ContentFormat _format)
       {
           // Full shows the total and the gap from the previous item; Elapsed shows only the gap,
           // with dashes on the first line, e.g. times 5 and 12 give "------" then "7".
           string returnValue = "";
           lock (m_Items)
           for (int c = 0; c < m_Items.Count; c++)
           {
               Item item = m_Items[c];
               switch (_format)
               {
                   case ContentFormat.Full:
                       returnValue += string.Format("Total: {0,6} ms", item.Time.ToString());
                       if (c > 0)
                       {
                           Item previousItem = m_Items[c - 1];
                           returnValue += string.Format(" : From last: {0,6} ms", (item.Time - previousItem.Time).ToString());
                       }
                       break;
                   case ContentFormat.Elapsed:
                       if (c > 0)
                       {
                           Item previousItem = m_Items[c - 1];
                           returnValue += string.Format("{0,6} ms", (item.Time - previousItem.Time).ToString());
                       }
                       else
                           returnValue += string.Format("------ ms");
                       break;
               }

               if (item.Message != null)
                   returnValue += " - Message = " + item.Message;
               if (item.Content != null)
                   returnValue += " - Content = " + item.Content.ToString();

               returnValue += "\r\n";
           }

           return returnValue;
       }

       /// <summary>
       /// Returns the content of the debug logger.
       /// The informatin is outputed only the total time since the start of the logger.
       /// </summary>
       public static string Content { get { return GetContent(ContentFormat.Full);} }

       /// <summary>
       /// Start or re-start if timer is active.
       /// </summary>
       public static void StartTimer()
       {
           // Reset before Start so Time values count from this call; existing items are kept.
           lock (m_Items)
           {
               m_Stopwatch.Reset();
               m_Stopwatch.Start();
           }
       }
       /// <summary>
       /// Stop the timer.
       /// </summary>
       public static void StopTimer()
       {
           lock (m_Items)
           {
               m_Stopwatch.Stop();
           }
       }
       /// <summary>
       /// Continue the time from the precedent state.
       /// </summary>
       public static void ResumeTimer()
       {
           lock (m_Items)
           {
               m_Stopwatch.Start();
           }
       }
       /// <summary>
       /// Resets the timer
       /// </summary>
       public static void ResetTimer()
       {
           lock (m_Items)
           {
               m_Stopwatch.Reset();
           }
       }

       /// <summary>
       /// Adds a new logging event.
       /// </summary>
       /// <param name="_message"> A message to log with the event.</param>
       public static void Add(string _message)
       {
           Add(_message, null);
       }
       /// <summary>
       /// Adds a new logging event.
       /// </summary>
       /// <param name="_message"> A message to log with the event.</param>
       /// <param name="_content"> An object to log with the event.</param>
       public static void Add(string _message, object _content)
       {
           // Events are dropped while the timer is stopped, so StartTimer or ResumeTimer must come
           // first.
           if (!IsRunning)
               return;

           // m_Items serves as the lock for both the list and the stopwatch.
           lock (m_Items)
           {
               Item newItem = new Item()
                                   {
                                       Time = m_Stopwatch.ElapsedMilliseconds,
                                       Message = _message,
                                       Content = _content
                                   };

               m_Items.Add(newItem);
           }
       }
        /// <summary>
        /// Clears the logger and stops the timer.
        /// </summary>
       public static void Clear()
       {
           // Reset also stops the stopwatch, so Add records nothing until the timer is started
           // again.
           lock (m_Items)
           {
               m_Items.Clear();
               m_Stopwatch.Reset();
           }
       }
   }
}
