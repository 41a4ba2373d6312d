/*
 * Declares an asynchronous discovery call returning a sequence of strings.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Milabex.Devices
{
    public interface IDiscoveryClient
    {
        Task<IEnumerable<string>> Discover();
    }
}
