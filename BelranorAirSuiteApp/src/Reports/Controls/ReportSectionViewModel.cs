/*
 * Holds the state of one section of report templates: a list, the selected template and a flag for
 * showing actions. Each property assigns through the base class Set, which raises a change
 * notification only when the value differs, so bound views refresh. SetReportList swaps in a whole
 * new list, and SetSelectedTemplate also turns ShowActions on after the constructor starts it off.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GalaSoft.MvvmLight;
namespace Belranor.AirSuite.App.Reports.Controls
{
    public class ReportSectionViewModel : ViewModelBase
    {
        private IReportTemplateViewModel _selectedTemplate;
        private ObservableCollection<IReportTemplateViewModel> _reportList;
        private bool _showActions;

        public ReportSectionViewModel()
        {
            ShowActions = false;
        }

        public IReportTemplateViewModel SelectedTemplate
        {
            get => _selectedTemplate;
            set => Set(ref _selectedTemplate, value);
        }

        public ObservableCollection<IReportTemplateViewModel> ReportList
        {
            get => _reportList;
            set => Set(ref _reportList, value);
        }


        public bool ShowActions
        {
            get => _showActions;
            set => Set(ref _showActions, value);
        }

        public void SetSelectedTemplate(IReportTemplateViewModel template)
        {
            SelectedTemplate = template;
            ShowActions = true;
        }

        public void SetReportList(IEnumerable<IReportTemplateViewModel> templates)
        {

            // Builds a new collection from the sequence, so a null sequence throws
            // ArgumentNullException.
            ReportList = new ObservableCollection<IReportTemplateViewModel>(templates);

        }
    }
}
