namespace Belranor.AirSuite.Core.Simulators.SystemComparisons.Output
{
    /// <summary>
    /// A system's output for one shift in the systems report's data source, which declares a list
    /// of them and leaves it unset; its table was dropped in the fullAuditData migration, so it is
    /// not an entity.
    /// </summary>
    public class SystemComparisonOutputShift
    {
    }
}
