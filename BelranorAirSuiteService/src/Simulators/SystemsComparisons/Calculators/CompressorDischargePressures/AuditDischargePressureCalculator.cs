/*
 * Serves discharge pressures taken from recorded audit data. InitializeCalculator must run before
 * any lookup. It loads the project's cached audit points and maps each sample number to its
 * running-average pressure in psi. CalculateDischargePressure ignores the compressor and uses
 * shiftIndex as the sample number key.
 */
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressures
{
    public class AuditDischargePressureCalculator : IAuditDischargePressureCalculator
    {
        private readonly IAuditOutputSystemPointCache _cache;
        private IDictionary<int, PressurePoundsPerSquareInch> _pressuresLoookup;


        public AuditDischargePressureCalculator(IAuditOutputSystemPointCache cache)
        {
            _cache = cache;
        }

        public void InitializeCalculator(Guid projectId)
        {
            var auditOutputSystemPoints = _cache.GetCached(projectId);

            // Duplicate sample numbers make ToDictionary throw an ArgumentException.
            _pressuresLoookup = auditOutputSystemPoints
                .ToDictionary(x => x.SampleNumber, y => new PressurePoundsPerSquareInch(y.RunningAveragePressure));
        }

        public IPressure CalculateDischargePressure(ILoadUnload systemCompressor, int shiftIndex)
        {
            // A shiftIndex with no matching sample throws KeyNotFoundException.
            return _pressuresLoookup[shiftIndex];
        }
    }
}
