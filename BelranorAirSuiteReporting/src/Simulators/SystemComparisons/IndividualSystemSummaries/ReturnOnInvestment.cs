using System;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    /// <summary>
    /// One year of a system's return on investment: the annual savings gained by the end of that
    /// year less the one-time cost.
    /// </summary>
    public class ReturnOnInvestment
    {
        public ReturnOnInvestment(Guid systemId, string systemName, int year, decimal netSavings)
        {
            SystemId = systemId;
            SystemName = systemName;
            Year = year;
            NetSavings = netSavings;
        }

        public Guid SystemId { get; }
        public string SystemName { get; }
        public int Year { get; }
        public decimal NetSavings { get; }
    }
}
