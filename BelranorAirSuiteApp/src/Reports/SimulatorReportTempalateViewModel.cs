/*
 * Holds the same template fields as the plain report template view model, plus a simulator
 * reference set through SetSimulator; it has no attachment data. SetReportTemplate copies the
 * template's name and casts its numeric ids to the report and tool enums, and each property raises
 * a change notification through the base class Set when its value changes. Simulator and Report
 * are plain auto-properties, so assigning them notifies nothing.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.App.Reports
{
    public class SimulatorReportTempalateViewModel : ViewModelBase, IReportTemplateViewModel
    {
        private string _name;
        private ReportTypes _reportTypeId;
        private ReportToolTypes _toolTypeId;
        private bool _isReportRenderingInProgress;
        private bool _isCombined;
        private bool _isEnabled;

        public ISimulator Simulator { get; set; }
        public ReportTemplate Report { get; set; }

        public string Name
        {
            get => _name;
            set => Set(ref _name, value);
        }

        public ReportTypes ReportTypeId
        {
            get => _reportTypeId;
            set => Set(ref _reportTypeId, value);
        }

        public ReportToolTypes ToolTypeId
        {
            get => _toolTypeId;
            set => Set(ref _toolTypeId, value);
        }

        public bool IsReportRenderingInProgress
        {
            get => _isReportRenderingInProgress;
            set => Set(ref _isReportRenderingInProgress, value);
        }

        public bool IsCombined
        {
            get => _isCombined;
            set => Set(ref _isCombined, value);
        }


        public bool IsAttachmentReport
        {
            get => ToolTypeId == ReportToolTypes.Attachment;
            // Assignments are accepted and discarded; the value always follows ToolTypeId.
            set { }
        }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => Set(ref _isEnabled, value);
        }

        public void SetSimulator(ISimulator simulator) { Simulator = simulator; }

        /// <summary>
        /// A null template throws NullReferenceException when Name is read.
        /// </summary>
        public void SetReportTemplate(ReportTemplate template)
        {
            Report = template;
            Name = template.Name;
            ReportTypeId = (ReportTypes)template.ReportTypeId;
            ToolTypeId = (ReportToolTypes)template.ToolTypesId;
        }
    }
}
