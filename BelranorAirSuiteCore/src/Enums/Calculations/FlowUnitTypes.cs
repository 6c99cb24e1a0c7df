namespace Belranor.AirSuite.Core.Enums.Calculations
{
    /// <summary>
    /// The flow unit of a system shift set's entered flows (SystemShiftSet.FlowUnitTypeId); the
    /// numbers are those of the flow units in Units.Enums.Units.
    /// </summary>
    public enum FlowUnitTypes
    {
        Acfm = 3,
        Scfm = 4
    }
}
