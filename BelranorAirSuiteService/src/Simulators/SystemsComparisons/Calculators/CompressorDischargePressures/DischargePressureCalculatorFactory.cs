/*
 * Chooses the discharge pressure source. For audit data it re-initializes the single injected
 * audit calculator with the given project and returns it, so the most recently initialized project
 * is the one it serves. Otherwise it returns a new manual calculator.
 */
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures
{
    public class DischargePressureCalculatorFactory : IDischargePressureCalculatorFactory
    {
        private readonly IAuditDischargePressureCalculator _auditCalculator;

        public DischargePressureCalculatorFactory(IAuditDischargePressureCalculator auditCalculator)
        {
            _auditCalculator = auditCalculator;
        }

        public IDischargePressureCalculator GetDischargePressureCalculator(Guid projectId, bool isUsingAuditData)
        {
            if (isUsingAuditData)
            {
                _auditCalculator.InitializeCalculator(projectId);
                return _auditCalculator;
            }

            return new ManualDischargePressureCalculator();
        }
    }
}
