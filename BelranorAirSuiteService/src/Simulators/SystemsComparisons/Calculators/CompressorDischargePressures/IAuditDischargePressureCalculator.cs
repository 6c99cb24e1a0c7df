/*
 * Adds a per-project initialization, keyed by Guid, to the discharge pressure calculator contract.
 */
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures
{
    public interface IAuditDischargePressureCalculator : IDischargePressureCalculator
    {
        void InitializeCalculator(Guid projectId);
    }
}
