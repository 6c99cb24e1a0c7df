/*
 * Declares asynchronous persistence for Calculator entities; SaveAsync hands back a Calculator
 * after saving.
 */
using System.Data.Entity;
using System.Data.Entity.Validation;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SettingsModels;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Pressure;

using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Models.Calculators
{
    public interface ICalculatorService
    {
        /// <summary>
        /// Takes and returns the entity type that ICalculator.GetCalculator produces.
        /// </summary>
        Task<Calculator> SaveAsync(Calculator calculatorEntity);

        /// <summary>
        /// Deletes the stored calculator with its inputs and outputs.
        /// </summary>
        Task DeleteAsync(Calculator calculatorEntity);
    }
}
