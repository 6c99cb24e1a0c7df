/*
 * Accumulates a shift's sample counts and its flow and power sums. Running points add to both
 * counts and to the sums, while off points add only to PointsCount, so RunningPointsCount stays at
 * or below it while only these methods change them.
 */
namespace Belranor.AirSuite.Service.Audits.Shifts
{
    public class AuditCumulativeShiftSummary
    {
        public AuditCumulativeShiftSummary()
        {
            PointsCount = 0;
            SummedCompressorFlow = default;
            SummedCompressorPower = default;
        }

        public int PointsCount { get; set; }

        public int RunningPointsCount { get; set; }

        public decimal SummedCompressorFlow { get; set; }

        public decimal SummedCompressorPower { get; set; }

        public void UpdateCumulativeValues(decimal flow, decimal power)
        {
            PointsCount++;
            RunningPointsCount++;
            SummedCompressorFlow += flow;
            SummedCompressorPower += power;
        }

        public void UpdateCumulativeValuesWithOffPoint()
        {
            PointsCount++;
        }
    }
}
