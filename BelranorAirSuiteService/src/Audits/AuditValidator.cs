/*
 * Decides whether an audit can be reported on by running three checks and, when all of them pass,
 * returning the audit's own validity flag. It rejects the audit when no data file carries any
 * compressor's pressure or power channel. It also rejects it when a compressor uses a custom or
 * CAGI curve without measurements, or when the stored channel data file for any compressor's power
 * or pressure channel is absent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Service.AppDataFiles;

namespace Belranor.AirSuite.Service.Audits
{
    public class AuditValidator : IAuditValidator
    {
        private readonly IAppDataFileService<IList<ChannelValue>> _appDataFileService;

        public AuditValidator(
            IAppDataFileService<IList<ChannelValue>> appDataFileService)
        {
            _appDataFileService = appDataFileService;
        }

        public bool IsAuditValidForReporting(AirAudit audit)
        {
            var pressureChannelIds = audit.Compressors
                .Select(x => x.PressureChannelId);
            var powerChannelIds = audit.Compressors
                .Select(x => x.PowerChannelId);
            var usedChannelIds = pressureChannelIds.Concat(powerChannelIds);
            // With no compressors the set of used channel ids is empty, so this check already
            // returns false.
            if (!audit.DataFiles
                .Where(x => x.Channels.Any(z => usedChannelIds
                    .Contains(z.DataFileChannelId)))
                .ToList()
                .Any())
            {
                return false;
            }

            if (audit.Compressors.Any(x =>
                (x.UseCustomCurve || x.UseCagiCurve) && !x.Measurements.Any()))
            {
                return false;
            }

            foreach (var compressor in audit.Compressors)
            {
                var powerDataFile = new AuditChannelDataFile(audit.Id, compressor.PowerChannelId);
                var pressureDataFile = new AuditChannelDataFile(audit.Id, compressor.PressureChannelId);
                if (!_appDataFileService.IsExistingFile(powerDataFile) ||
                    !_appDataFileService.IsExistingFile(pressureDataFile))
                {
                    return false;
                }
            }

            return audit.IsAuditValidForReporting;
        }
    }
}
