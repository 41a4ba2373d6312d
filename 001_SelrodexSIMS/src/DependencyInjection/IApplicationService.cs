/*
 * Declares the Load and Unload pair that application services implement.
 */
using Autofac;

namespace Selrodex.SIMS.DependencyInjection
{
    public interface IApplicationService
    {
        void Load();

        void Unload();
    }
}
