using System.Collections.Generic;

namespace Belranor.AirSuite.Core.ReportingModels
{
    /// <summary>
    /// Values shared by the simulator screens and the reports drawn from them.
    /// </summary>
    public static class ReportingConstants
    {
        /// <summary>
        /// The chart line colours in the order new lines take them; a line's ColorIndex is its
        /// colour's place in this list. The same eight colours as the chart line palette.
        /// </summary>
        public static IList<string> AcceptedColors { get; } = new List<string>
        {
            "#4f81bd", "#c0504d", "#9bbb59", "#8064a2", "#772c2a", "#f79646", "#cbc923",
            "#276a7c"
        }.AsReadOnly();
    }
}
