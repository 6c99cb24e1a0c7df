/*
 * A MahApps custom dialog for editing a compressor. It takes its EditAuditCompressorViewModel from
 * DataContext once loaded, forwards type and control-type changes from child controls to that view
 * model, and reports cancel and save to ancestors as bubbling routed events. Save and save-as are
 * command bindings gated by the view model's validity, and save-as awaits SaveToLibraryAsync
 * before raising the same Save event. Until Loaded runs, _vm is null, so the change handlers do
 * nothing and both commands stay disabled.
 */
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// Interaction logic for EditAuditCompressorDialog.xaml
    /// </summary>
    public partial class EditAuditCompressorDialog : CustomDialog
    {
        private EditAuditCompressorViewModel _vm;

        public EditAuditCompressorDialog()
        {
            InitializeComponent();
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // Direct cast: a DataContext of another type throws InvalidCastException, while a null
            // DataContext leaves _vm null and the guards below keep everything inert.
            _vm = (EditAuditCompressorViewModel) DataContext;
        }

        public static readonly RoutedEvent Cancel =
            EventManager.RegisterRoutedEvent(nameof(CancelCompressor), RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(EditAuditCompressorDialog));

        public event RoutedEventHandler CancelCompressor
        {
            add => AddHandler(Cancel, value);
            remove => RemoveHandler(Cancel, value);
        }

        public static readonly RoutedEvent Save =
            EventManager.RegisterRoutedEvent(nameof(SaveCompressor), RoutingStrategy.Bubble,
                typeof(RoutedEventHandler), typeof(EditAuditCompressorDialog));

        public event RoutedEventHandler SaveCompressor
        {
            add => AddHandler(Save, value);
            remove => RemoveHandler(Save, value);
        }

        private void ButtonCancelCompressor_OnClick(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(Cancel));
        }

        private void CompressorCoreControl_SelectedTypeChanged(object sender, RoutedEventArgs e)
        {
            // The child control raises this event with CompressorTypeChangedEventArgs, so the base
            // args are cast back to read SelectedType; any other args type would throw here.
            var args = (EventArgs.CompressorTypeChangedEventArgs) e;
            _vm?.ChangeType(args.SelectedType);
        }

        private void CompressorControlTypeControl_OnSelectedControlTypeChanged(object sender, RoutedEventArgs e)
        {
            var args = (EventArgs.CompressorControlTypeChangedEventArgs) e;
            _vm?.ChangeControlType(args.SelectedControlType);
        }

        private void SaveCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Marking the query handled stops it routing further up, so no ancestor command
            // binding can override this answer.
            e.CanExecute = _vm != null && _vm.IsValid;
            e.Handled = true;
        }

        private void SaveCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(Save);
            RaiseEvent(newEventArgs);
        }

        private void SaveAsCommandBinding_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Save-as is offered only for a valid compressor whose key is not already existing; a
            // valid compressor with an existing key gets false.
            e.CanExecute = _vm != null && _vm.IsValid && !_vm.IsExistingCompressorKey;
            e.Handled = true;
        }

        private async void SaveAsCommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Save is raised only after the library save completes, so listeners see the same
            // event as a plain save; if SaveToLibraryAsync throws, no event is raised.
            await _vm.SaveToLibraryAsync();
            RoutedEventArgs newEventArgs = new RoutedEventArgs(Save);
            RaiseEvent(newEventArgs);
            return;
        }

        private void CompressorControlTypeControl_OnViewCagiCurve(object sender, RoutedEventArgs e)
        {
        }

        private void CompressorControlTypeControl_ShowPartLoad(object sender, RoutedEventArgs e)
        {
        }
    }
}
