/*
 * Declares a power correction to project conditions: a non-centrifugal compressor, its site
 * conditions, the measured air-end power and a decimal pressure yield a corrected power as a
 * double.
 */
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Core.Units.Power;

namespace Belranor.AirSuite.Service.Audits.PowerCorrections.Interfaces
{
    public interface IProjectConditionsPowerCorrection
    {
        double CalculateCorrectedPower(
         NonCentrifugalCompressor compressor,
         SiteConditions siteConditions,
         IPower measuredAirendPower, 
         decimal pressure
       );
    }
}
