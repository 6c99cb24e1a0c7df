namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// Colour and width of one line in a report chart.
    /// </summary>
    public interface IReportChartLine
    {
        string Color { get; set; }
        int LineWidth { get; set; }
    }
}
