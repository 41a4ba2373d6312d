namespace Selrodex.Core
{
    /// <summary>
    ///     Void constructor needed by some extension methods.
    /// </summary>
    public readonly struct Return
    {
        /// <summary>
        ///     Run an action and then return Default
        /// </summary>
        /// <param name="_action">The action to execute</param>
        /// <returns>Return.Default</returns>
        public static Return Do(System.Action _action)
        {
            // Exceptions from the action propagate unchanged; Default is returned only when it
            // completes.
            _action();

            return Default;
        }

        /// <summary>
        ///     The default value of an instance of <see cref="Return" />
        ///     This is the way the caller enforce the return of this lambda to match the action returning type.
        /// </summary>
        public static readonly Return Default = default;
    }
}
