
/*
 * Carries one system's combined shift results as a plain data holder: every value arrives through
 * the constructor and is stored as given, with no validation or calculation here.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Systems
{
	/// <summary>
	/// Holds the whole-system totals and averages across all shifts, plus the per-shift summaries.
	/// </summary>
	public class CumulativeShiftOutput
	{
		/// <summary>
		/// All ten decimals share a type, so a caller that passes them positionally in the wrong
		/// order still compiles; note that demandCost comes before peakDemand, unlike the property
		/// order.
		/// </summary>
		public CumulativeShiftOutput(decimal energyCost, decimal annualKiloWattHours,
			decimal annualCost, decimal averageFlow, decimal averagePower, decimal averagePressure,
			decimal averageRunningPressure, decimal annualHours, decimal demandCost, decimal peakDemand, 
            System.Collections.Generic.IList<Core.AuditModels.SystemShiftSummary>summaries)
        {
			EnergyCost = energyCost;
			AnnualKiloWattHours = annualKiloWattHours;
			AnnualCost = annualCost;
			AverageFlow = averageFlow;
			AveragePower = averagePower;
			AveragePressure = averagePressure;
			AverageRunningPressure = averageRunningPressure;
			AnnualHours = annualHours;
            DemandCost = demandCost;
            // Only the list reference is stored, so later changes to the caller's list show
            // through ShiftSummaries, and a null argument is kept as null.
            ShiftSummaries = summaries;
            PeakDemand = peakDemand;
            
		}

		public decimal EnergyCost { get; }
		public decimal AnnualKiloWattHours { get; }
		public decimal AnnualCost { get; }
		public decimal AverageFlow { get; }
		public decimal AveragePower { get; }
		public decimal AveragePressure { get; }
		/// <summary>
		/// Unlike the other values, this one can be reassigned after construction.
		/// </summary>
		public decimal AverageRunningPressure { get; set; }
		public decimal AnnualHours { get; }
        public decimal DemandCost { get; }
        public decimal PeakDemand { get; }

        public System.Collections.Generic.IList<Core.AuditModels.SystemShiftSummary> ShiftSummaries { get; }
	}
}
