using System;
using System.Drawing;
using System.Windows;
#if DEBUG
using System.Runtime.CompilerServices;
#endif

namespace Selrodex.Core
{
    /// <summary>
    ///     Provides methods to extend window control.
    /// </summary>
    internal static class WindowExtension
    {
        #region Methods

        /// <summary>
        ///     Gets the bounds for the specified window.
        /// </summary>
        /// <param name="_windowToSave">The window to save.</param>
        /// <returns>The position of the window..</returns>
        internal static Rectangle GetBounds(this Window _windowToSave)
        {
            var x = double.IsNaN(_windowToSave.Left) ? 0 : Convert.ToInt32(_windowToSave.Left);
            var y = double.IsNaN(_windowToSave.Top) ? 0 : Convert.ToInt32(_windowToSave.Top);
            var width = double.IsNaN(_windowToSave.Width) ? 0 : Convert.ToInt32(_windowToSave.Width);
            var height = double.IsNaN(_windowToSave.Height) ? 0 : Convert.ToInt32(_windowToSave.Height);

            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        ///     Sets the bounds for the specified window.
        /// </summary>
        /// <param name="_windowToSave">The window to save.</param>
        /// <param name="_bounds">The bounds.</param>
        internal static void SetBounds(this Window _windowToSave, Rectangle _bounds)
        {
            _windowToSave.Left = _bounds.X;
            _windowToSave.Top = _bounds.Y;
            _windowToSave.Width = _bounds.Width;
            _windowToSave.Height = _bounds.Height;
        }

        #endregion
    }
}
