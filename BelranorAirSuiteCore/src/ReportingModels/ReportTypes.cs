/*
 * Names the kinds of report, numbered 1 to 6; zero matches none of them.
 */
namespace Belranor.AirSuite.Core.ReportingModels
{
    public enum ReportTypes
    {
        Main = 1,
        Simulator = 2,
        Graph = 3,
        CustomGraph = 4,
        Calculator = 5,
        OtherReport = 6
    }
}
