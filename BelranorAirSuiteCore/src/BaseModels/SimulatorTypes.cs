namespace Belranor.AirSuite.Core.BaseModels
{
    /// <summary>
    /// The Ids of the seeded SimulatorType rows.
    /// </summary>
    public enum SimulatorTypes
    {
        ControlsComparison = 1,
        BasicComparison = 2,
        SystemComparison = 3
    }
}
