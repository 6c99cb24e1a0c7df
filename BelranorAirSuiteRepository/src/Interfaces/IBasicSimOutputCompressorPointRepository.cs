/*
 * Contract for BasicComparisonOutputCompressorPoint storage that adds a bulk insert.
 */
using Belranor.AirSuite.Core.ReportingModels;
using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Repository.Interfaces
{
    public interface IBasicSimOutputCompressorPointRepository : IRepository<BasicComparisonOutputCompressorPoint>
    {
        /// <summary>
        /// Synchronous and void: it takes the points together with a separate compressorSummaryId
        /// Guid.
        /// </summary>
        void BulkInsert(IEnumerable<BasicComparisonOutputCompressorPoint> points, System.Guid compressorSummaryId);
    }
}
