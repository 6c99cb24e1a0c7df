/*
 * An immutable result for one compressor in one shift: power, annual cost, name and index, the
 * flow given to it (also in Scfm), discharge pressure, rated flow, percent of capacity and whether
 * it runs. The constructor sets every value, and there are only getters.
 */
using Belranor.AirSuite.Core.Units.Power;

namespace Belranor.AirSuite.Core.Simulators.SystemComparisons.Output
{
    public class OutputShiftCompressor
    {
        /// <summary>
        /// Arguments are stored as given with no checks, so a null power is kept as null.
        /// </summary>
        public OutputShiftCompressor(IPower power, decimal annualCost, string compressorName, int compressorIndex, decimal distributedFlow, decimal distributedFlowScfm, decimal dischargePressure, decimal ratedFlow, decimal percentCapacity, bool isRunning)
        {
            Power = power;
            AnnualCost = annualCost;
            CompressorName = compressorName;
            CompressorIndex = compressorIndex;
            DistributedFlow = distributedFlow;
            DistributedFlowScfm = distributedFlowScfm;
            DischargePressure = dischargePressure;
            RatedFlow = ratedFlow;
            PercentCapacity = percentCapacity;
            IsRunning = isRunning;
        }

        public string CompressorName { get; }
        public int CompressorIndex { get; }
        public IPower Power { get; }
        public decimal AnnualCost { get; }
        public decimal DistributedFlow { get; }
        public decimal DistributedFlowScfm { get; }
        public decimal DischargePressure { get; }
        public decimal RatedFlow { get; }
        public decimal PercentCapacity { get; }
        public bool IsRunning { get; }
    }
}
