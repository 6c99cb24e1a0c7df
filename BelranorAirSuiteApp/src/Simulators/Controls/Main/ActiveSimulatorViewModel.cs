/*
 * Holds the simulator view model that is currently shown and routes update, report and logging
 * calls to it. SetSimulatorAsync first lets the outgoing simulator update itself. It then stores
 * the new one both as ActiveSimulator and in the typed property matching its class. The other
 * methods dispatch on the runtime class name to that typed property, so SetSimulatorAsync must
 * fill it before any dispatch reaches it.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.Simulators.Controls.Types;
using Belranor.AirSuite.App.Simulators.Interfaces;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Systems;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Service.Models.Simulators;

namespace Belranor.AirSuite.App.Simulators.Controls.Main
{
  public class ActiveSimulatorViewModel : ViewModelBase
  {
    /// <summary>
    /// Each typed reference is set only by SetSimulatorAsync, and it keeps the last simulator of
    /// its kind even after another kind becomes active.
    /// </summary>
    private ControlsComparisonViewModel _controlsComparisonViewModel;

    private BasicComparisonViewModel _basicComparisonViewModel;

    private SystemComparisonViewModel _systemComparisonViewModel;

    private ISimulatorViewModel _activeSimulator;

    public ActiveSimulatorViewModel()
    {
    }

    public event EventHandler<ISimulatorViewModel> ActiveSimulatorChanged;

    public ControlsComparisonViewModel ControlsComparisonViewModel
    {
      get { return _controlsComparisonViewModel; }
      set { Set(ref _controlsComparisonViewModel, value); }
    }

    public BasicComparisonViewModel BasicComparisonViewModel
    {
      get { return _basicComparisonViewModel; }
      set { Set(ref _basicComparisonViewModel, value); }
    }

    public SystemComparisonViewModel SystemComparisonViewModel
    {
      get { return _systemComparisonViewModel; }
      set { Set(ref _systemComparisonViewModel, value); }
    }
    
    public ISimulatorViewModel ActiveSimulator
    {
      get { return _activeSimulator; }
      set { Set(ref _activeSimulator, value); }
    }

    public async Task SetSimulatorAsync(ISimulatorViewModel simulator)
    {
      // This runs on the outgoing simulator before it is replaced, so its UpdateSimulator is
      // called while it is still the active one.
      UpdateActiveSimulator();

      ActiveSimulator = simulator;

      if (ActiveSimulator is ControlsComparisonViewModel controlsComparision)
      {
        ControlsComparisonViewModel = controlsComparision;
        await ControlsComparisonViewModel.LoadAsync();
      }
      else if (ActiveSimulator is BasicComparisonViewModel comparisonViewModel)
      {
        BasicComparisonViewModel = comparisonViewModel;
        await BasicComparisonViewModel.LoadAsync();
      }
      else if (ActiveSimulator is SystemComparisonViewModel comparison)
      {
        // System comparisons are stored without a LoadAsync call, unlike the other two kinds.
        SystemComparisonViewModel = comparison;
      }
    }

    public void UpdateActiveSimulator()
    {
      // Exit if there's no active simulator to update.
      if (ActiveSimulator == null || ActiveSimulator is EmptySimulatorViewModel)
      {
        // Null and the empty placeholder have nothing to update, so the first call to
        // SetSimulatorAsync passes through here.
        return;
      }

      // Update the active simulator.
      switch (ActiveSimulator.GetType().Name)
      {
        // The match uses the simple class name, so only these three exact classes reach a typed
        // property, and any other class throws in the default case.
        case nameof(ControlsComparisonViewModel):
          ControlsComparisonViewModel.UpdateSimulator();
          break;
        case nameof(BasicComparisonViewModel):
          BasicComparisonViewModel.UpdateSimulator();
          break;
        case nameof(SystemComparisonViewModel):
          SystemComparisonViewModel.UpdateSimulator();
          break;
        default:
          throw new InvalidEnumArgumentException("Unknown active simulator.");
      }
    }

    public async Task GenerateReport(Project project)
    {
      // ActiveSimulator must be non-null because GetType is called on it, and a class that matches
      // no case completes without a report.
      switch (ActiveSimulator.GetType().Name)
      {
        case nameof(ControlsComparisonViewModel):
          await ControlsComparisonViewModel.GenerateReport(project);
          break;
        case nameof(BasicComparisonViewModel):
          await BasicComparisonViewModel.GenerateReport(project);
          break;
        case nameof(SystemComparisonViewModel):
          await SystemComparisonViewModel.GenerateReportAsync(project);
          break;
      }
    }

    protected virtual void OnActiveSimulatorChanged(ISimulatorViewModel e)
    {
      // Raises ActiveSimulatorChanged with this view model as sender and the given simulator as
      // data, and does nothing when no handler is attached.
      ActiveSimulatorChanged?.Invoke(this, e);
    }

    public async Task GenerateLoggingOutputAsync(Project project)
    {
      switch (ActiveSimulator.GetType().Name)
      {
        // Only system comparisons produce logging output, so the other two kinds complete without
        // doing any work.
        case nameof(ControlsComparisonViewModel):
        break;
        case nameof(BasicComparisonViewModel):
          break;
        case nameof(SystemComparisonViewModel):
          await SystemComparisonViewModel.GenerateLoggingOutputAsync(project);
          break;
      }
    }
  }
}
