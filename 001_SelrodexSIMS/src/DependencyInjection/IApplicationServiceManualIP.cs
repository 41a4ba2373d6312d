/*
 * Declares a Load variant that receives an IP address string.
 */
using Autofac;

namespace Selrodex.SIMS.DependencyInjection
{
    public interface IApplicationServiceManualIP
    {
        void Load(string IPAddress);
    }
}
