/*
 * Names the kinds of report tool with explicit numbers from 1, so a default zero value matches no
 * member.
 */
namespace Belranor.AirSuite.Core.ReportingModels
{
    public enum ReportToolTypes
    {       
        NormalTool = 1,
        ComparisonTool = 2,
        GraphTool = 3,
        EquipmentTool = 4,
        Attachment = 5,
        ChecklistTool = 6
    }
}
