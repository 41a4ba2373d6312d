using System;
using System.IO;
using System.Windows.Forms;

namespace RMS_UI
{
    /// <summary>
    /// Start of the desktop program: sets up the debug log, the start-up mode and the saved
    /// settings, then runs the MDI main window.
    /// </summary>
    public static partial class Program
    {
        /// <summary>The main window; null until Main creates it.</summary>
        public static MDIParent1 ParentForm;

        /// <summary>Write a line / a piece of text to the debug log (LOG_BufferLoop.txt); called from any thread.</summary>
        public static Action<string> LogDebugLine;
        public static Action<string> LogDebugText;

        /// <summary>True while MDIParent1.AutomaticSave is writing; a save waits for it.</summary>
        public static volatile bool SavingInProgress;

        /// <summary>The log starts again once it grows past this size.</summary>
        private const long LogLimitBytes = 4 * 1024 * 1024;
        private static readonly object LogLock = new object();

        [STAThread]
        static void Main()
        {
            LogDebugLine = text => WriteLog(DateTime.Now.ToString("HH:mm:ss.fff ") + text + Environment.NewLine);
            LogDebugText = WriteLog;
            LogDebugLine("RMS_UI " + Application.ProductVersion + " started");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            SoftwareMode.RMS_StartupMode = RMS_Mode.Mantis_Gekko_Edition;
            SaveDefaultSettings.LoadSettings();

            ParentForm = new MDIParent1();
            Application.Run(ParentForm);
            LogDebugLine("RMS_UI closed");
        }

        /// <summary>Appends to LOG_BufferLoop.txt in the program folder, starting it again past LogLimitBytes.</summary>
        private static void WriteLog(string text)
        {
            lock (LogLock)
            {
                try
                {
                    string path = Path.Combine(Common.Path_of_Application_Executable, "LOG_BufferLoop.txt");
                    FileInfo info = new FileInfo(path);
                    if (info.Exists && info.Length > LogLimitBytes)
                        File.WriteAllText(path, text);
                    else
                        File.AppendAllText(path, text);
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
