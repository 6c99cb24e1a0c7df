/*
 * Parent view model for audits that also supplies the audit's data files.
 */
using Belranor.AirSuite.Core.Interfaces;

using System.Collections.ObjectModel;

namespace Belranor.AirSuite.App.ViewModel.Interfaces
{
    public interface IAuditViewModel : IParentViewModel
    {
        ObservableCollection<IDataFile> GetDataFiles();
    }
}
