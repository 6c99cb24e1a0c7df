/*
 * Exposes an editable name for a simulator view model and writes each changed name back to that
 * simulator.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.Simulators.Interfaces;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.App.Simulators.Controls.Main
{
  public class SimulatorSummaryViewModel : ViewModelBase
  {
    #region Private Members

    private ISimulatorViewModel _simulator;

    private string _name;

    #endregion

    #region Consructor

    public SimulatorSummaryViewModel()
    {
    }

    #endregion

    #region Public Properties

    public string Name
    {
      get { return _name; }
      set
      {
        // Set returns true only when the value differs, so unchanged names are not written back,
        // and _simulator must already be set by SetSummary.
        if (Set(ref _name, value))
        {
          _simulator.Name = _name;
        }
      }
    }

    #endregion

    public void SetSummary(ISimulatorViewModel simulator)
    {
      // The simulator is assigned before Name so that the write-back targets the new simulator.
      _simulator = simulator;
      Name = simulator.Name;
    }
  }
}
