/*
 * Contract that child view models such as AuditUtilityViewModel and ProjectContactViewModel use to
 * show or close dialogs and to ask for revalidation.
 */
using System.Threading.Tasks;
using MahApps.Metro.Controls.Dialogs;

namespace Belranor.AirSuite.App.ViewModel.Interfaces
{
    public interface IParentViewModel
    {
        Task CloseDialogAsync();
        Task ShowDialogAsync(BaseMetroDialog dialog);
        bool IsValid { get; }
        void UpdateIsValid();
    }
}
