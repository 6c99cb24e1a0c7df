/*
 * A dialog that reports its outcome by raising bubbling routed events. The two registered events
 * are exposed as the CLR events SaveAuthor and CancelAuthor, which attach handlers through
 * AddHandler and RemoveHandler. Both button handlers raise Select with a boolean payload.
 */
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.EventArgs;
using System.Windows;

namespace Belranor.AirSuite.App.Reports.Dialogs;

public partial class EditAuthorDialog : CustomDialog
{
    /// <summary>
    /// Registered under the name "SaveAuthor" through nameof, with this dialog as the owner type.
    /// </summary>
    public static readonly RoutedEvent Select = EventManager.RegisterRoutedEvent(nameof(SaveAuthor), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EditAuthorDialog));
    public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent(nameof(CancelAuthor), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EditAuthorDialog));

    public EditAuthorDialog()
    {
        InitializeComponent();
    }

    public event RoutedEventHandler SaveAuthor
    {
        add => AddHandler(Select, value);
        remove => RemoveHandler(Select, value);
    }

    public event RoutedEventHandler CancelAuthor
    {
        add => AddHandler(Cancel, value);
        remove => RemoveHandler(Cancel, value);
    }

    private void btnSaveUnits_Click(object sender, RoutedEventArgs e)
    {
        var eventArgs = new BooleanChangedEventArgs(Select, true);
        RaiseEvent(eventArgs);
    }

    private void btnCancelUnits_Click(object sender, RoutedEventArgs e)
    {
        // Raises Select, not Cancel, with false. The outcome therefore reaches SaveAuthor
        // handlers, which tell cancel apart from save by the flag.
        var eventArgs = new BooleanChangedEventArgs(Select, false);
        RaiseEvent(eventArgs);
    }
}
