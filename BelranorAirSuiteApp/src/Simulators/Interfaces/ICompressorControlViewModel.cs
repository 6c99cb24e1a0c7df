/*
 * Contract for a compressor control entry. It exposes a value, an inclusion flag, a colour, a name
 * and chart line settings, which are settable directly or through SetLineSettings.
 */
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.App.Simulators.Interfaces
{
    public interface ICompressorControlViewModel
    {
        string Value { get; set; }
        bool IsIncluded { get; set; }
        string Color { get; set; }
        string Name { get; set; }
        IReportChartLine LineSettings { get; set; }
        void SetLineSettings(IReportChartLine line);
    }
}
