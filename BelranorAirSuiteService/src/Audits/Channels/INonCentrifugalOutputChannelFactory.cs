/*
 * Declares an asynchronous factory that builds one audit output channel for a non-centrifugal
 * compressor. It draws on pressure and power channel headers, site conditions, utility, point
 * count, log start, sample rate and effective annual hours per shift.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.Sites;
using System;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Audits.Channels
{
    public interface INonCentrifugalOutputChannelFactory
    {
        Task<IAuditOutputChannel> BuildOutputChannel(NonCentrifugalCompressor compressor, DataFileChannelHeader pressureChannel, DataFileChannelHeader powerChannel, SiteConditions siteConditions, int pointsCount, DateTime logStart, int sampleRate, AuditUtility auditUtility, decimal effectiveAnnualHoursPerShift);
    }
}
