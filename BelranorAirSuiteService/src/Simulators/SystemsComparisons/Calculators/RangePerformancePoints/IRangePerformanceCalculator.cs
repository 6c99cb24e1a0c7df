/*
 * Declares Initialize, the adding of range flow points from one system comparison input, and a
 * save that returns void, so callers cannot await it.
 */
#region Usings

using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Systems;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.RangePerformancePoints
{
    public interface IRangePerformanceCalculator
    {
        void Initialize();
        void AddRangeFlowPoints(ISystemComparisonInput input);

        void SaveRangePerformancePointsAsync();
    }
}
