namespace Selrodex.Core
{
    /// <summary>
    /// Defines an interface for loadable of unloadable component.
    /// </summary>
    public interface ILoadable
    {
        /// <summary>
        /// Loads the loadable.
        /// </summary>
        void Load();

        /// <summary>
        /// Unloads the loadable.
        /// </summary>
        void Unload();
    }
}
