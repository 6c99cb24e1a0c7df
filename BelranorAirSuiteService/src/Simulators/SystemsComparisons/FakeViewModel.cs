/*
 * Declares a class whose single asynchronous method has an empty body.
 */
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons
{
    public class FakeViewModel
    {
        public async Task GoAsync()
        {
            
        }
    }
}
