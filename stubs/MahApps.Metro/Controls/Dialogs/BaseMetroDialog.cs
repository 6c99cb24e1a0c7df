// Stand-in for the package MahApps.Metro (not served here), holding only what the App uses.
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace MahApps.Metro.Controls.Dialogs
{
    /// <summary>
    /// A dialog's content with its title, drawn by Themes/Generic.xaml as a band across a dimmed window.
    /// </summary>
    public abstract class BaseMetroDialog : ContentControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(BaseMetroDialog));

        static BaseMetroDialog()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BaseMetroDialog), new FrameworkPropertyMetadata(typeof(BaseMetroDialog)));
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Completes when the dialog is next unloaded, that is when it is hidden.
        /// </summary>
        public Task WaitUntilUnloadedAsync()
        {
            var tcs = new TaskCompletionSource<object>();
            Unloaded += (s, e) => tcs.TrySetResult(null);
            return tcs.Task;
        }
    }
}
