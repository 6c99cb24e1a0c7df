/*
 * Gathers shared run settings for a set of audit compressors, then builds each compressor's output
 * channel. SetDataFiles keeps only the data files that hold a channel some compressor uses, takes
 * the point count, log start and sample rate from them, and indexes their channels by id.
 * SetSiteConditions and SetUtility store the remaining inputs. BuildOutputChannelAsync sends
 * standby compressors to the standby factory and all others to the non-centrifugal factory with
 * the stored settings, so the setters must run first for non-standby compressors.
 */
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators;
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces;
using Belranor.AirSuite.Service.Audits.Shifts;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Units;
using Belranor.AirSuite.Core.ReportingModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Audits.Channels
{
    public class OutputCompressorFactory : IOutputCompressorFactory
    {
        private readonly ISiteConditionsFactory _siteConditionsFactory;

        private readonly INonCentrifugalOutputChannelFactory _nonCentrifugalOutputChannelFactory;

        private readonly IStandbyOutputChannelFactory _standbyOutputChannelFactory;

        /// <summary>
        /// Keyed by channel id across every channel of the kept files, not only the channels in
        /// use.
        /// </summary>
        private IDictionary<Guid, DataFileChannelHeader> _channelLookup;

        private SiteConditions _siteConditions;

        private AuditUtility _auditUtility;

        private int _pointsCount;

        private DateTime _logStart;

        private int _sampleRate;

        private decimal _effectiveAnnualHoursPerSamplePoint;

        public OutputCompressorFactory(
            ISiteConditionsFactory siteConditionsFactory,
            INonCentrifugalOutputChannelFactory nonCentrifugalOutputChannelFactory, 
            IStandbyOutputChannelFactory standbyOutputChannelFactory)
        {
            _siteConditionsFactory = siteConditionsFactory;
            _nonCentrifugalOutputChannelFactory = nonCentrifugalOutputChannelFactory;
            _standbyOutputChannelFactory = standbyOutputChannelFactory;
        }

        public void SetDataFiles(IList<AuditDataFile> dataFiles, IList<AuditCompressor> auditCompressors, decimal annualHours)
        {
            var pressureChannelIds = auditCompressors.Select(x => x.PressureChannelId);
            var powerChannelIds = auditCompressors.Select(x => x.PowerChannelId);

            // A lazy sequence, enumerated again for each channel checked in the filter below.
            var usedChannelIds = pressureChannelIds.Concat(powerChannelIds);

            var filteredDataFiles = dataFiles.Where(x => x.Channels.Any(z => usedChannelIds.Contains(z.DataFileChannelId))).ToList();

            // The longest kept file sets the point count. With no matching file, Max throws
            // InvalidOperationException, as does First below.
            _pointsCount = filteredDataFiles.Max(x => x.TotalSamples);

            // Log start and sample rate come from the first kept file only, in the order of the
            // input list.
            _logStart = filteredDataFiles.First().LogStart;

            _sampleRate = filteredDataFiles.First().SampleRate;

            // Example: 8,760 annual hours over 35,040 points gives 0.25 hours per point; a zero
            // point count throws DivideByZeroException.
            _effectiveAnnualHoursPerSamplePoint = annualHours / _pointsCount;

            // ToDictionary throws ArgumentException if two kept files share a channel id.
            _channelLookup = filteredDataFiles.SelectMany(d => d.Channels)
                .ToDictionary(x => x.DataFileChannelId, y => y);
        }

        public void SetSiteConditions(AuditSite site)
        {
            _siteConditions = _siteConditionsFactory.GetSiteConditions(site);
        }

        public void SetUtility(AuditUtility utility)
        {
            _auditUtility = utility;
        }

        public async Task<IAuditOutputChannel> BuildOutputChannelAsync(AuditCompressor auditCompressor)
        {
            // Standby compressors need none of the stored settings.
            if (auditCompressor.IsStandby)
            {
                var standByCompressor = new StandByCompressor(auditCompressor);

                return _standbyOutputChannelFactory.BuildOutputChannel(standByCompressor);
            }

            var compressor = new NonCentrifugalCompressor(auditCompressor);

            // A channel id missing from the lookup throws KeyNotFoundException.
            return await _nonCentrifugalOutputChannelFactory.BuildOutputChannel(compressor,
                _channelLookup[auditCompressor.PressureChannelId],
                _channelLookup[auditCompressor.PowerChannelId],
                _siteConditions,
                _pointsCount,
                _logStart,
                _sampleRate,
                _auditUtility,
                _effectiveAnnualHoursPerSamplePoint);
        }
    }
}
