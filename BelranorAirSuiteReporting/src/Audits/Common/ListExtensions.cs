using System;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.Common
{
    public static class ListExtensions
    {
        /// <summary>
        /// Splits the list, in order, into chunks of chunkSize items; the last chunk holds the rest.
        /// A size under 1 (fewer points than the chunkers' divisor gives 0) makes each item its own
        /// chunk. Example: 5 items by 2 give [a, b], [c, d], [e].
        /// </summary>
        public static List<List<T>> ChunkBy<T>(this List<T> source, int chunkSize)
        {
            var size = Math.Max(chunkSize, 1);

            return source
                .Select((item, index) => new { item, index })
                .GroupBy(x => x.index / size)
                .Select(x => x.Select(y => y.item).ToList())
                .ToList();
        }
    }
}
