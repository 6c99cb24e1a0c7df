// Stand-in for the package MahApps.Metro (not served here), holding only what the App uses.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A plain window whose dialogs are laid over its content: the first dialog moves the content
    /// into a grid that then holds the dialogs on top of it.
    /// </summary>
    public class MetroWindow : Window
    {
        private Grid _dialogHost;

        internal BaseMetroDialog CurrentDialog => _dialogHost?.Children.OfType<BaseMetroDialog>().LastOrDefault();

        internal bool HasDialog(BaseMetroDialog dialog) => _dialogHost != null && _dialogHost.Children.Contains(dialog);

        internal void AddDialog(BaseMetroDialog dialog)
        {
            if (_dialogHost == null)
            {
                var content = Content;
                Content = null;
                _dialogHost = new Grid();
                _dialogHost.Children.Add(content as UIElement ?? new ContentPresenter { Content = content });
                Content = _dialogHost;
            }

            _dialogHost.Children.Add(dialog);
        }

        internal void RemoveDialog(BaseMetroDialog dialog) => _dialogHost.Children.Remove(dialog);
    }
}
