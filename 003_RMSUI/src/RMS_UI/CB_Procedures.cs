/*
 * Provides control box commands; PowerCycle passes the power-cycle request straight to the shared
 * RMSbox device in CommonDevices.
 */
using System;
using System.Runtime.InteropServices;

namespace RMS_UI
{
    class CB_Procedures
    {
        
        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceCounter")]
        private static extern short QueryPerformanceCounter(ref long cycles);

        [DllImport("kernel32.dll", EntryPoint = "QueryPerformanceFrequency")]
        private static extern short QueryPerformanceFrequency(ref long cycles);

        long CPU_Frequency;

        private Object _Lock_Power = new Object();
        
              
        #region Control box commands


        /// <summary>
        /// Does no locking or timing of its own, so any ordering or delay around the power cycle
        /// comes from RMSbox.CyclePower.
        /// </summary>
        public void PowerCycle()
        {
            CommonDevices.RMSbox.CyclePower();
        }


        #endregion


    }
}
