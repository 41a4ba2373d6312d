using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Windows.Media;

namespace Selrodex.Core
{
    /// <summary>
    ///     An interop class to help linking a WPF Window to a native Win32 window.
    /// </summary>
    /// <seealso cref="System.Windows.Forms.IWin32Window"/>
    public class WindowInterop : System.Windows.Forms.IWin32Window
    {
        #region Properties

        /// <summary>
        ///     Gets the window handle.
        /// </summary>
        /// <value>The window handle.</value>
        public IntPtr Handle { get; }

        #endregion

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="WindowInterop"/> class.
        /// </summary>
        /// <param name="_handle">The window handle.</param>
        public WindowInterop(IntPtr _handle) => Handle = _handle;

        /// <summary>
        ///     Initializes a new instance of the <see cref="WindowInterop"/> class.
        /// </summary>
        /// <param name="_visual">The visual.</param>
        public WindowInterop(Visual _visual)
            : this(((HwndSource)PresentationSource.FromVisual(_visual)).Handle)
        {
        }

        #endregion
    }
}
