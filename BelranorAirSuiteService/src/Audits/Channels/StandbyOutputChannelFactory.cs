/*
 * Turns a standby compressor into an audit output channel. BuildOutputChannel passes the
 * compressor's id, name, index, rated package power, rated full-load capacity, rated full-load
 * pressure and stage count, in that order, to the AuditOutputStandbyChannel constructor. The
 * factories supplied to the constructor are held in read-only fields that are set once, at
 * construction.
 */
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Audits.AirEndPowerCalculators.Interfaces;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;

namespace Belranor.AirSuite.Service.Audits.Channels
{
    public class StandbyOutputChannelFactory : IStandbyOutputChannelFactory
    {
        private readonly IPowerReadingConverterFactory _powerReadingConverterFactory;
        private readonly IFlowCalculatorFactory _flowCalculatorFactory;
        private readonly IPowerCalculatorFactory _powerCalculatorFactory;
        private readonly IFlowCorrectionFactory _flowCorrectionFactory;

        private const decimal StandardAtmospherePressure = 14.5038m;
        private const decimal StandardTemperature = 68m;
        private const decimal StandardVaporPressure = 0.08859m;
        private const decimal Rhs = 0m;

        public StandbyOutputChannelFactory(IPowerReadingConverterFactory powerReadingConverterFactory,
            IFlowCalculatorFactory flowCalculatorFactory, IPowerCalculatorFactory powerCalculatorFactory,
            IFlowCorrectionFactory flowCorrectionFactory)
        {
            _powerReadingConverterFactory = powerReadingConverterFactory;
            _flowCalculatorFactory = flowCalculatorFactory;
            _powerCalculatorFactory = powerCalculatorFactory;
            _flowCorrectionFactory = flowCorrectionFactory;
        }

        public IAuditOutputChannel BuildOutputChannel(StandByCompressor compressor)
        {
            // No conversion or correction is applied here: the channel receives the values exactly
            // as StandByCompressor copied them from the audit compressor's specs. A null
            // compressor throws NullReferenceException on the first property read.
            return new AuditOutputStandbyChannel(compressor.Id, compressor.Name, compressor.Index,
                compressor.RatedPackagePower, compressor.RatedFullLoadCapacity,
                compressor.RatedFullLoadPressure, compressor.Stages);
        }
    }
}
