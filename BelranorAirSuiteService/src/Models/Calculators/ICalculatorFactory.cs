/*
 * Declares asynchronous creation of a calculator, either from a stored Calculator entity or from a
 * CalculatorTypes value.
 */
using System.Threading.Tasks;
using Belranor.AirSuite.Core.CalculatorModels;
namespace Belranor.AirSuite.Service.Models.Calculators
{
    public interface ICalculatorFactory
    {
        Task<ICalculator> InitializeAsync(Calculator calculator);

        Task<ICalculator> InitializeAsync(CalculatorTypes type);
    }
}
