 
namespace Selrodex.Core
{
    /// <summary>
    /// Defines a simple service locator for services organized around service interfaces.
    /// </summary>
    /// <remarks>no extension methods or special extra functionality e.g. adapters, combines or configuration.</remarks>
    public interface IServiceLocator
    {
        /// <summary>
        /// Gets the service of type TInterface.
        /// </summary>
        /// <typeparam name="TInterface">Requested service type.</typeparam>
        /// <returns>Service instance.</returns>
        TInterface GetService<TInterface>() where TInterface : class;
    }
}
