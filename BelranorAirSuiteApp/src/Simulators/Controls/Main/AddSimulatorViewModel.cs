/*
 * Creates a simulator model of the requested type through the injected factory and wraps it in the
 * matching view model. The model's runtime type decides which view model is resolved from the
 * service locator and handed the model. A model of none of the three known kinds yields an empty
 * placeholder view model. CanAddSystemComparisonSimulator and CustomerName are bindable state set
 * from outside.
 */
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using Microsoft.Practices.ServiceLocation;
using Belranor.AirSuite.App.Simulators.Controls.Types;
using Belranor.AirSuite.App.Simulators.Interfaces;
using Belranor.AirSuite.App.Simulators.SystemComparisons.Systems;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Service.Models.Simulators;

namespace Belranor.AirSuite.App.Simulators.Controls.Main
{
  public class AddSimulatorViewModel : ViewModelBase
  {
    #region Constructor

    public AddSimulatorViewModel(ISimulatorFactory factory)
    {
      _factory = factory;
    }

    #endregion

    #region Private Members

    private readonly ISimulatorFactory _factory;

    private bool _canAddSystemComparisonSimulator;

    private string _customerName;

    #endregion

    #region Public Properties

    public bool CanAddSystemComparisonSimulator
    {
      get { return _canAddSystemComparisonSimulator; }
      set { Set(ref _canAddSystemComparisonSimulator, value); }
    }

    public string CustomerName
    {
      get { return _customerName; }
      set { Set(ref _customerName, value); }
    }

    #endregion

    public void SetCustomer(string customerName)
    {
      CustomerName = customerName;
    }

    public async Task<ISimulatorViewModel> InitializeSimulator<T>()
    {
      // T is passed straight to the factory, so the branch below depends on the model the factory
      // returns, not on T itself.
      ISimulator simulator = await _factory.InitializeAsync<T>();
      
      if (simulator is ControlsComparison controlsComparison)
      {
        var viewModel = ServiceLocator.Current.GetInstance<ControlsComparisonViewModel>();
        viewModel.SetSimulator(controlsComparison);
        return viewModel;
      }
      else if (simulator is BasicComparison basicComparison)
      {
        var viewModel = ServiceLocator.Current.GetInstance<BasicComparisonViewModel>();
        viewModel.SetSimulator(basicComparison);
        return viewModel;
      }
      else if (simulator is SystemComparison systemComparison)
      {
        var viewModel = ServiceLocator.Current.GetInstance<SystemComparisonViewModel>();
        // Only the system comparison view model's SetSimulator is awaited, so that view model is
        // fully set up before it is returned.
        await viewModel.SetSimulator(systemComparison);
        return viewModel;
      }
      else
      {
        // The placeholder is returned for any unmatched model, including null, since an "is" test
        // on null fails.
        return EmptySimulatorViewModel.Create();
      }
    }
  }
}
