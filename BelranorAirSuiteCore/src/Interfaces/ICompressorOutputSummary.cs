using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Core.Interfaces
{
    /// <summary>
    /// A compressor's computed curve, which the stored comparison summaries copy from.
    /// </summary>
    public interface ICompressorOutputSummary
    {
        Guid CompressorId { get; }
        string Name { get; }
        decimal AnnualCost { get; }
        decimal PowerAtZeroFlow { get; }
        int ColorIndex { get; }
        ICollection<ICompressorOutputPoint> DataPoints { get; }
    }
}
