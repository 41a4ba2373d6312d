/*
 * Contract for types that declare their container connections on a builder.
 */
namespace Selrodex.Core
{
   public interface IConnected
   {
      IConnectionListBuilder CreateConnections(
         IConnectionListBuilder _builder);
   }
}
