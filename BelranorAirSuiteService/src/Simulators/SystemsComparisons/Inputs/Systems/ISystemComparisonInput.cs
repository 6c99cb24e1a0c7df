/*
 * Holds one system ready for comparison: its id, compressor inputs, site, utility and total
 * standard rated flow. EvaluateSystemAsync yields the comparison output. Range performance points
 * are read by passing a list of flows, such as the one GetRangeFlowPoints returns. Instances are
 * disposable.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems;

#endregion

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Systems
{
    public interface ISystemComparisonInput : IDisposable
    {
        Guid SystemId { get; }
        IList<ISystemCompressorInput> Compressors { get; }
        ISystemSiteInput Site { get; }
        ISystemUtilityInput Utility { get; }
        IFlow TotalStandardRatedFlow { get; }
        Task<ISystemComparisonOutput> EvaluateSystemAsync();
        IList<decimal> GetRangeFlowPoints();
        IList<SystemRangePerformancePoint> GetSystemRangePerformancePoints(IList<decimal> flows);
    }
}
