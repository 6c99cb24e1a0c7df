#region Usings

using System.Threading.Tasks;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Service.Models.Simulators;

#endregion

namespace Belranor.AirSuite.Service.Simulators
{
    /// <summary>
    /// Builds the summary output for a basic comparison.
    /// </summary>
    public interface IBasicComparisonOutputFactory
    {
        /// <summary>
        /// Builds the output asynchronously from the comparison settings it is given.
        /// </summary>
        Task<BasicComparisonOutputSummary> BuildOutput(BasicComparison comparison);
    }
}
