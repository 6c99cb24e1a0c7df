/*
 * Works on audit data file channels, serializing with null-omitting settings and a rounding
 * converter. One method clears a channel's bulk data, and another cuts its values into fixed-size
 * numbered segments.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Belranor.AirSuite.Client;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Service.Sync
{
    public class DataFileSyncWorker : IDataFileSyncWorker
    {
        /// <summary>
        /// Segment size: 100,000 values split into segments of 45,000, 45,000 and 10,000.
        /// </summary>
        private const int MaximumChannelValues = 45000;

        private readonly IAirSuiteSyncClient _airSuiteClient;
        private readonly string _endpoint;
        private readonly JsonSerializerSettings _settings;

        public DataFileSyncWorker(IAirSuiteSyncClient airSuiteClient, string endpoint)
        {
            _airSuiteClient = airSuiteClient;
            _endpoint = endpoint;

            _settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                Formatting = Formatting.None,
                DateFormatHandling = DateFormatHandling.IsoDateFormat,
                Converters = new List<JsonConverter>
                {
                    new RoundingJsonConverter(3)
                }
            };
        }

        /// <summary>
        /// Mutates the caller's item in place, dropping both its data and its values.
        /// </summary>
        public void NoAwaitSync(AuditDataFileChannel item)
        {
            //Reset most of the data....
            item.ChannelData = null;
            item.ChannelValues = null;
        }

        private AuditDataFileChannel CopyPartial(int segmentNumber, AuditDataFileChannel item)
        {
            // Segment numbers start at 1, so segment 2 skips 45,000 values and takes up to the
            // next 45,000, and a number past the end yields an empty list. ChannelValues must not
            // be null, because Skip throws on a null source.
            var result = new AuditDataFileChannel
            {
                Id = item.Id,
                SegmentNumber = segmentNumber,
                MaximumSegment = item.MaximumSegment,
                ChannelValues = item.ChannelValues.Skip((segmentNumber-1)*MaximumChannelValues).Take(MaximumChannelValues).ToList()
            };
            return result;
        }
    }
}
