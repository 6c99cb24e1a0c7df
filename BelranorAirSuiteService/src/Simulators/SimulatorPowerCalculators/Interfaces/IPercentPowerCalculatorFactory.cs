/*
 * Chooses a percent-power calculator from a compressor's percent-power input through one
 * GetCalculator call.
 */
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Audits.Compressors;

namespace Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces
{
    public interface IPercentPowerCalculatorFactory
    {
        IPercentPowerCalculator GetCalculator(IPercentPowerCalculatorInput input);
    }
}
