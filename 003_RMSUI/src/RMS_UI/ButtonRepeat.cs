/*
 * Calls a delegate repeatedly on a Windows Forms timer whose interval shrinks while it runs. The
 * first call comes after the start interval, and each tick cuts 5 ms until the floor is reached.
 * The constructor already enables the timer, so ticks begin even before Start is called. Stop
 * pauses the ticks, and Dispose or the finalizer stops and releases the timer. ScrollControl
 * builds one on each arrow press and stops it on release.
 */
using System;
using System.Windows.Forms;

namespace RMS_UI
{
    class ButtonRepeat : IDisposable
    {

        MDIParent1.ButtonRepeatDelegate RepeatingFunction;
        Timer tim = new Timer();


        int Minimum_Interval_in_ms = 10;

        public ButtonRepeat(Delegate FunctionToRepeat, int Interval_in_ms_Start, int Interval_in_ms_Stop)
        {
            // Any exception during setup, such as a delegate that is not a ButtonRepeatDelegate,
            // is shown in a message box instead of reaching the caller.
            try
            {
                // The floor may not exceed the start interval. With start 100 and stop 200, both
                // become 100 and the interval stays fixed.
                if(Interval_in_ms_Stop > Interval_in_ms_Start)
                {
                    Interval_in_ms_Stop = Interval_in_ms_Start;
                }

                tim.Enabled = true;
                tim.Interval = Interval_in_ms_Start ;
                Minimum_Interval_in_ms = Interval_in_ms_Stop;

                tim.Tick += tim_Tick;
                RepeatingFunction = (MDIParent1.ButtonRepeatDelegate) FunctionToRepeat.Clone();
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        ~ButtonRepeat()
        {
            if(tim.Enabled == true) tim.Enabled = false;
            tim.Stop();
            tim.Dispose();
        }

        public void Start()
        {
            tim.Start();
        }

        public void Stop()
        {
            tim.Enabled = false;
            tim.Stop();
            
        }

        private void tim_Tick(object sender, EventArgs e)
        {

            // The interval stops shrinking once it reaches the minimum and never goes below it. For example,
            // 100 down to 10 in steps of 5 reaches 10 after 18 ticks.
            if (tim.Interval > Minimum_Interval_in_ms)
            {
                tim.Interval = Math.Max(tim.Interval - 5, Minimum_Interval_in_ms);
            }

            RepeatingFunction.Invoke();

        }

        public void Dispose()
        {
            if (tim.Enabled == true) tim.Enabled = false;

            try
            {
                tim.Stop();
            }
            catch(Exception)
            {

            }
            tim.Dispose();
        }

    }
}
