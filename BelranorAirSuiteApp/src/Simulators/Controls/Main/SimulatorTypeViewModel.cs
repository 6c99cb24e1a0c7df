/*
 * Copies a simulator view model's name for display, and later edits to Name are not written back
 * to the simulator.
 */
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.Simulators.Interfaces;

namespace Belranor.AirSuite.App.Simulators.Controls.Main
{
  public class SimulatorTypeViewModel : ViewModelBase
  {
    private string _name;
    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        Set(ref _name, value);
      }
    }

    public void SetType(ISimulatorViewModel simulator)
    {
      // The name is read once, so a later rename of the simulator is not reflected here.
      Name = simulator.Name;
    }
  }
}
