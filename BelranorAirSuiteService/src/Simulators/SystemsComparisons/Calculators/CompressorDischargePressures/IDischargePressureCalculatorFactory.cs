/*
 * Picks a discharge pressure calculator for a project Guid depending on whether audit data is
 * used.
 */
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures
{
    public interface IDischargePressureCalculatorFactory
    {
        IDischargePressureCalculator GetDischargePressureCalculator(Guid projectId, bool isUsingAuditData);
    }
}
