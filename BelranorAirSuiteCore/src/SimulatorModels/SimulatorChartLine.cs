using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.SimulatorModels
{
    /// <summary>
    /// SimulatorChartLine used to store various settings for ReportCharts
    /// </summary>
    public class SimulatorChartLine : ChildEntity, IReportChartLine
    {
        #region Public Properties
        public string Color { get; set; }
        public int LineWidth { get; set; }

        #endregion

    }
}
