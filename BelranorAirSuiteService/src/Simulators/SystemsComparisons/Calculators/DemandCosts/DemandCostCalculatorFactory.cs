/*
 * Returns one of two injected instances by data source. The same instance comes back across calls,
 * so any state it holds carries over until its own Initialize resets it.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.DemandCosts
{
    public class DemandCostCalculatorFactory : IDemandCostCalculatorFactory
    {
        private readonly IAuditDataDemandCostCalculator _auditDataDemandCostCalculator;
        private readonly IManualShiftDemandCostCalculator _manualShiftDemandCostCalculator;

        public DemandCostCalculatorFactory(IAuditDataDemandCostCalculator auditDataDemandCostCalculator, IManualShiftDemandCostCalculator manualShiftDemandCostCalculator)
        {
            _auditDataDemandCostCalculator = auditDataDemandCostCalculator;
            _manualShiftDemandCostCalculator = manualShiftDemandCostCalculator;
        }

        public IDemandCostCalculator GetDemandCostCalculator(bool isUsingAuditData)
        {
            if (isUsingAuditData)
            {
                return _auditDataDemandCostCalculator;
            }

            return _manualShiftDemandCostCalculator;
        }
    }
}
