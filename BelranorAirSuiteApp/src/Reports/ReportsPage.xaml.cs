using Belranor.AirSuite.App.AirAudits;
using Belranor.AirSuite.App.Controls;
using Belranor.AirSuite.App.Reports.Controls;
using Belranor.AirSuite.Core.AuditModels;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Belranor.AirSuite.App.EventArgs;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Service.Models.Calculators;
using MahApps.Metro.Controls.Dialogs;
using System.Collections.Generic;

namespace Belranor.AirSuite.App.Reports
{
  /// <summary>
  /// Interaction logic for ReportsPage.xaml
  /// </summary>
  public partial class ReportsPage : AirSuitePage
  {
    #region Data Members

    private readonly ReportsViewModel _vm;

    #endregion Data Members

    #region Constructor

    public ReportsPage()
    {
      InitializeComponent();

      _vm = (ReportsViewModel)DataContext;
      Loaded += PageLoaded;
    }

    #endregion Constructor

    #region Methods
    /// <summary>
    /// Handles the page's OnLoaded event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PageLoaded(object sender, RoutedEventArgs e)
    {
      // With no projects there is nothing to report on, so the user is sent to the projects list
      // and brought back to Reports afterwards.
      if (!_vm.Project.Any())
      {
        //First project, so can't just go back
        NavigationService.GetNavigationService(this)
          .Navigate(new ProjectsPage(Navigation.TopNavDestination.Reports));
      }
    }

    private void btnEditCustomer_Click(object sender, RoutedEventArgs e)
    {
    }

    /// <summary>
    /// Handles the user check/unchecking of a report
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void ReportSection_MainControl_ReportChecked(object sender, RoutedEventArgs e)
    {
      // The cast throws if the control raises this event with any other argument type.
      var args = (ReportSelectionChangedEventArgs)e;

      // Sections are added only when a report is present and was checked; every other case,
      // including a null report, goes to removal.
      if (args.SelectedReport != null &&
          args.IsAdded)
      {
        await _vm.AddReportSectionsAsync(args.SelectedReport);
      }
      else
      {
        _vm.RemoveReportSections(args.SelectedReport);
      }
    }

    /// <summary>
    /// Handle user adding a section to the combined reports
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnAddSection_Click(object sender, RoutedEventArgs e)
    {
      // Section is null when the sender is not a Button or its DataContext is not an
      // IReportSection, and it is passed on as is.
      var section = (sender as Button)?.DataContext as IReportSection;
      _vm.AddSectionToCombinedReports(section);
    }

    /// <summary>
    /// Handle section removal from the combined reports
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CombineReportsControl_SectionRemoved(object sender, RoutedEventArgs e)
    {
      var args = (CombinedReportChangedEventArgs)e;

      if (args.SelectedReport != null)
      {
        // Removal takes a list, so the single section is wrapped in a one-item list.
        _vm.RemoveSectionFromCombinedReports(new List<IReportSection>() { args.SelectedReport });
      }
    }
    #endregion

    #region Dialog Management

    /// <summary>
    /// Handle the dialog's SaveUnits event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void SelectReportUnitsDialog_SaveUnits(object sender, RoutedEventArgs e)
    {
      // Save and cancel both just close the dialog; any saving happens through the dialog's own
      // bindings.
      await _vm.CloseDialogAsync();
    }

    /// <summary>
    /// Handle the dialog's CancelUnits event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void SelectReportUnitsDialog_CancelUnits(object sender, RoutedEventArgs e)
    {
      await _vm.CloseDialogAsync();
    }

    /// <summary>
    /// Handle the dialog's SaveAuthor event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void EditAuthorDialog_SaveAuthor(object sender, RoutedEventArgs e)
    {
      await _vm.CloseDialogAsync();
    }

    /// <summary>
    /// Handle the dialog's CancelAuthor event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void EditAuthorDialog_CancelAuthor(object sender, RoutedEventArgs e)
    {
      await _vm.CloseDialogAsync();
    }

    private async void btnReportAuthor_Click(object sender, RoutedEventArgs e)
    {
      //open the dialog
      var dialog = (CustomDialog)this.Resources["dlgChangeAuthor"];
      // The dialog resource is shared, so its DataContext is reset to the author view model every
      // time before showing it.
      dialog.DataContext = _vm.EditAuthorViewModel;
      await _vm.ShowDialogAsync(dialog);
    }
    #endregion

    #region Report

    private async void ReportSection_OnSaveReport(object sender, RoutedEventArgs e)
    {
      var control = (ReportSectionControl)sender;
      var context = (ReportSectionViewModel)control.DataContext;

      try
      {
        // The flag is set before export and cleared in finally, so a failed export still leaves
        // the template out of rendering state.
        context.SelectedTemplate.IsReportRenderingInProgress = true;
        await _vm.ExportReportAsync(context.SelectedTemplate);
      }
      finally
      {
        context.SelectedTemplate.IsReportRenderingInProgress = false;
      }
    }

    #endregion
  }
}
