// Stand-in for the package MahApps.Metro (not served here), holding only what the App uses.
using System.Threading.Tasks;

namespace MahApps.Metro.Controls.Dialogs
{
    public interface IDialogCoordinator
    {
        Task ShowMetroDialogAsync(object context, BaseMetroDialog dialog);

        Task HideMetroDialogAsync(object context, BaseMetroDialog dialog);

        /// <summary>
        /// Gives the dialog shown on top, or null. TDialog carries no BaseMetroDialog constraint
        /// here: under Mono (tests) such a constraint on a WPF type crashes the runtime when the
        /// coordinator is created, where without it the load fails with an exception.
        /// </summary>
        Task<TDialog> GetCurrentDialogAsync<TDialog>(object context);
    }
}
