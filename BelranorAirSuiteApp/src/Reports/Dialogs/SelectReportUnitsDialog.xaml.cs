/*
 * A dialog for choosing report units that reports its outcome through bubbling routed events.
 * Select and Cancel are registered here and exposed as the CLR events SaveUnits and CancelUnits
 * through AddHandler and RemoveHandler. Both button handlers raise Select with a
 * BooleanChangedEventArgs: true for save and false for cancel.
 */
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.EventArgs;
using System.Windows;

namespace Belranor.AirSuite.App.Reports.Dialogs;

public partial class SelectReportUnitsDialog : CustomDialog
{
    /// <summary>
    /// Registered under the name "SaveUnits" through nameof, with this dialog as the owner type.
    /// </summary>
    public static readonly RoutedEvent Select = EventManager.RegisterRoutedEvent(nameof(SaveUnits), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectReportUnitsDialog));
    public static readonly RoutedEvent Cancel = EventManager.RegisterRoutedEvent(nameof(CancelUnits), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SelectReportUnitsDialog));

    public SelectReportUnitsDialog()
    {
        InitializeComponent();
    }

    public event RoutedEventHandler SaveUnits
    {
        add => AddHandler(Select, value);
        remove => RemoveHandler(Select, value);
    }

    public event RoutedEventHandler CancelUnits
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
        // Raises Select, not Cancel, with false. SaveUnits handlers receive both outcomes and must
        // read the flag, and these handlers never raise CancelUnits.
        var eventArgs = new BooleanChangedEventArgs(Select, false);
        RaiseEvent(eventArgs);
    }
}
