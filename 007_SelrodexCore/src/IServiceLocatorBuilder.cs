using System;
 
namespace Selrodex.Core
{
    /// <summary>
    /// Defines an interface to create a IserviceLocator.
    /// </summary>
    public interface IServiceLocatorBuilder
    {
        /// <summary>
        /// Adds a service as per the callback function. Please do not use any implementation specific classes in any way, it will break this class.
        /// </summary>
        /// <returns>returns back itself(self curry).</returns>
        IServiceLocatorBuilder AddService<TInterface>(Func<TInterface> _creator) where TInterface : class;

        /// <summary>
        /// Builds the ServiceLocator.
        /// </summary>
        /// <returns>ServiceLocator.</returns>
        ServiceLocator Build();
    }
}
