// Stand-in for the package MahApps.Metro (not served here), holding only what the App uses.
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// Shows dialogs in the application's MetroWindow, whichever view model the call names as
    /// its context.
    /// </summary>
    public class DialogCoordinator : IDialogCoordinator
    {
        public static readonly IDialogCoordinator Instance = new DialogCoordinator();

        public Task ShowMetroDialogAsync(object context, BaseMetroDialog dialog)
        {
            var window = GetMetroWindow();
            if (window.HasDialog(dialog))
            {
                throw new InvalidOperationException("The provided dialog is already visible in the specified window.");
            }

            window.AddDialog(dialog);
            return Task.FromResult<object>(null);
        }

        public Task HideMetroDialogAsync(object context, BaseMetroDialog dialog)
        {
            var window = GetMetroWindow();
            if (!window.HasDialog(dialog))
            {
                throw new InvalidOperationException("The provided dialog is not visible in the specified window.");
            }

            window.RemoveDialog(dialog);
            return Task.FromResult<object>(null);
        }

        public Task<TDialog> GetCurrentDialogAsync<TDialog>(object context)
        {
            return Task.FromResult(GetMetroWindow().CurrentDialog is TDialog dialog ? dialog : default);
        }

        private static MetroWindow GetMetroWindow() => Application.Current.Windows.OfType<MetroWindow>().First();
    }
}
