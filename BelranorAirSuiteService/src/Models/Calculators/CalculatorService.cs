using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Repository.Data;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    public class CalculatorService : ICalculatorService
    {
        private readonly IUnitOfWork _unitOfWork;

        public CalculatorService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Reloads by Id after saving so the caller gets the stored entity, which relies on
        /// SaveAsync setting Id on new entities.
        /// </summary>
        public async Task<Calculator> SaveAsync(Calculator entity)
        {
            await _unitOfWork.Calculators.SaveAsync(entity);

            var calculator = await _unitOfWork.Calculators.GetAsync(entity.Id);

            return calculator;
        }

        /// <summary>
        /// Reloads the calculator by Id so the delete acts on the tracked instance; a calculator
        /// that was never saved has nothing stored to delete.
        /// </summary>
        public async Task DeleteAsync(Calculator entity)
        {
            var calculator = await _unitOfWork.Calculators.GetAsync(entity.Id);
            if (calculator == null)
            {
                return;
            }

            _unitOfWork.Calculators.Delete(calculator);
            await _unitOfWork.Complete();
        }
    }
}
