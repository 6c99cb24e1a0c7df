#region Usings

using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Service.Models.Simulators;

#endregion

namespace Belranor.AirSuite.Service.Simulators
{
    /// <summary>
    /// Builds the summary output for a comparison of control types.
    /// </summary>
    public interface IControlsComparisonOutputFactory
    {
        /// <summary>
        /// Builds the output asynchronously from the comparison it is given.
        /// </summary>
        Task<ControlComparisonOutputSummary> BuildOutput(ControlsComparison comparison);
    }
}
