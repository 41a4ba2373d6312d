/*
 * Exercises the Bluetooth and restart-recovery wrappers against the native library loaded as
 * libwin32native.so. The Bluetooth device list is set through an environment variable before each
 * manager is created. WerRunRecovery is imported directly, so the test can fire the recovery
 * callback that the manager registered and read back its return code.
 */
using System;
using System.Runtime.InteropServices;
using Selrodex.Core;
using Xunit;

namespace Tests.Core
{
    /// <summary>
    /// The Windows API users, run against the native stand-in (stubs/Win32Native/core.c), which
    /// Selrodex.Core.dll.config maps kernel32, user32, powrprof and bthprops to.
    /// </summary>
    public class NativeTests
    {
        /// <summary>Windows Error Reporting's part: calls the registered recovery callback.</summary>
        [DllImport("libwin32native.so")]
        static extern int WerRunRecovery();

        [Fact]
        public void BluetoothManagerPairsReportsAndRemovesAKeyboard()
        {
            // The list holds two named devices. Only the keyboard may pair: the phone is listed
            // but refused, and "Nothing" is absent.
            Environment.SetEnvironmentVariable("WIN32NATIVE_BLUETOOTH_DEVICES", "Phone=0x20C;K480 Keyboard=0x540");
            using (var manager = new BluetoothManager())
            {
                Assert.True(manager.HasBluetoothSupport());
                Assert.False(manager.IsPaired("K480 Keyboard"));
                Assert.False(manager.Pairing("Phone"));
                Assert.False(manager.Pairing("Nothing"));

                Assert.True(manager.Pairing("K480 Keyboard"));
                Assert.True(manager.IsConnected("K480 Keyboard"));

                Assert.True(manager.RemoveDevice("K480 Keyboard"));
                // The device was removed on the line above, so a second removal reports false.
                Assert.False(manager.RemoveDevice("K480 Keyboard"));
            }
            // Clearing the variable leaves a new manager with no Bluetooth support.
            Environment.SetEnvironmentVariable("WIN32NATIVE_BLUETOOTH_DEVICES", null);
            using (var manager = new BluetoothManager())
            {
                Assert.False(manager.HasBluetoothSupport());
            }
        }

        [Fact]
        public void RestartAndRecoveryRegistersAndRunsTheRecoveryHandler()
        {
            int recovered = 0;
            // The handler throws on its second call, so the two recovery runs below can show a
            // normal run returning 1 and a failing handler returning 0.
            EventHandler<EventArgs> handler = (_s, _e) => { if (++recovered == 2) throw new InvalidOperationException(); };
            RestartAndRecoveryManager.OnRecovery += handler;
            try
            {
                RestartAndRecoveryManager.Connect();
                if (!RestartAndRecoveryManager.IsAvailable)
                {
                    // OS major version 5 or older (under Mono: the kernel's): every call does nothing.
                    Assert.Equal(-1, WerRunRecovery());
                    return;
                }
                Assert.Equal(1, WerRunRecovery());
                Assert.Equal(0, WerRunRecovery());
                Assert.Equal(2, recovered);
                RestartAndRecoveryManager.Disconnect();
                // After Disconnect, the native call returns -1, the same value it returns when
                // recovery is unavailable.
                Assert.Equal(-1, WerRunRecovery());
            }
            finally
            {
                // OnRecovery is static, so the handler must be removed or it would keep firing in
                // later tests.
                RestartAndRecoveryManager.OnRecovery -= handler;
            }
        }
    }
}
