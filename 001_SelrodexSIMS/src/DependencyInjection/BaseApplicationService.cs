/*
 * Gives application services empty Load and Unload defaults to override.
 */
namespace Selrodex.SIMS.DependencyInjection
{
    public abstract class BaseApplicationService : IApplicationService
    {
        public virtual void Load()
        {

        }

        public virtual void Unload()
        {

        }
    }
}
