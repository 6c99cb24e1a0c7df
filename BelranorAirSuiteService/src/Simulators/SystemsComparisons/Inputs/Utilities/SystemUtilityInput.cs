/*
 * Immutable holder for a utility's name, base rate and demand rate, each set once by the
 * constructor and exposed through get-only properties.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities
{
    public class SystemUtilityInput : ISystemUtilityInput
    {
        public SystemUtilityInput(string name, decimal baseRate, decimal demandRate)
        {
            Name = name;
            BaseRate = baseRate;
            DemandRate = demandRate;
        }

        public string Name { get; }
        public decimal BaseRate { get; }
        public decimal DemandRate { get; }
    }
}
