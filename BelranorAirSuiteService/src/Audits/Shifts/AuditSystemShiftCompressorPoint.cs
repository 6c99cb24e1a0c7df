/*
 * Holds one compressor's reading within a shift. The name and index identify the compressor, and
 * power, flow, required flow and rated flow are stored exactly as passed, with no validation and
 * no derived values.
 */
namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public class AuditSystemShiftCompressorPoint : IAuditSystemShiftCompressorPoint
    {
        /// <summary>
        /// Nothing is derived here, so any ratio, such as flow over rated flow, has to be computed
        /// from these properties.
        /// </summary>
        public AuditSystemShiftCompressorPoint(string compressorName, int compressorIndex, decimal power, decimal flow, decimal requiredFlow, decimal ratedFlow)
        {
            CompressorName = compressorName;
            CompressorIndex = compressorIndex;
            Power = power;
            Flow = flow;
            RequiredFlow = requiredFlow;
            RatedFlow = ratedFlow;
        }

        /// <inheritdoc />
        public string CompressorName { get; }

        /// <inheritdoc />
        public int CompressorIndex { get; }

        /// <inheritdoc />
        public decimal Power { get; }

        /// <inheritdoc />
        public decimal Flow { get; }

        /// <inheritdoc />
        public decimal RequiredFlow { get; }

        /// <inheritdoc />
        public decimal RatedFlow { get; }
    }
}
