namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// Result of the GetProjectTypeSummary procedure for the selected project. No member of it is
    /// read yet.
    /// </summary>
    public class ProjectTypeSummary
    {
    }
}
