/*
 * Wraps a ReportTemplate for display by copying its name and numeric type ids into properties that
 * raise change notifications through the base class Set. The template constructor fills them
 * through SetReportTemplate, while the empty one leaves defaults until that method or the setters
 * run. Callers set the rendering, combining and enabling flags, and the attachment flag is
 * computed from the tool type.
 */
using GalaSoft.MvvmLight;
using System.IO;
using Belranor.AirSuite.Core.ReportingModels;


namespace Belranor.AirSuite.App.Reports
{
    public class ReportTemplateViewModel : ViewModelBase, IReportTemplateViewModel
    {
        private string _name;
        private ReportTypes _reportTypeId;
        private ReportToolTypes _toolTypeId;
        private bool _isReportRenderingInProgress;
        private bool _isCombined;
        private bool _isEnabled;
        private FileInfo _attachment;


        public ReportTemplateViewModel()
        {
        }

        /// <summary>
        /// A null template throws NullReferenceException in SetReportTemplate when Name is read.
        /// </summary>
        public ReportTemplateViewModel(ReportTemplate template) { SetReportTemplate(template); }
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
            // Assignments, for example from a binding, are accepted and discarded; the value
            // always follows ToolTypeId.
            set { }
        }

        /// <summary>
        /// Null when no file is held; otherwise the file name with its extension and without its
        /// folder.
        /// </summary>
        public string AttachmentName => _attachment?.Name;

        public bool IsEnabled
        {
            get => _isEnabled;
            set => Set(ref _isEnabled, value);
        }

        public void SetReportTemplate(ReportTemplate template)
        {
            Report = template;
            Name = template.Name;
            // The casts are unchecked, so an id with no named enum member is kept as a bare
            // number.
            ReportTypeId = (ReportTypes)template.ReportTypeId;
            ToolTypeId = (ReportToolTypes)template.ToolTypesId;
        }
    }
}
