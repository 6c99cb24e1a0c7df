/*
 * Gives the utility as the comparison sees it: a name, a base rate and a demand rate.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Utilities
{
    public interface ISystemUtilityInput
    {
        string Name { get; }
        decimal BaseRate { get; }
        decimal DemandRate { get; }
    }
}
