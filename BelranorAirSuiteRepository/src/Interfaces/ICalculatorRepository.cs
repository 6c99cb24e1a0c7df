/*
 * Contract for Calculator storage; SetValues takes the updated instance first and the existing
 * instance second.
 */
using Belranor.AirSuite.Core.CalculatorModels;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface ICalculatorRepository : IRepository<Calculator>
    {
        void SetValues(Calculator updatedCalculator, Calculator existingCalculator);
    }
}
