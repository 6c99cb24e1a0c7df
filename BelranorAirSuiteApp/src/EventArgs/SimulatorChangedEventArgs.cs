/*
 * Routed event arguments carrying an ISimulatorViewModel set in the constructor; because the type
 * is internal, it can only be used within this assembly.
 */
using System.Windows;
using Belranor.AirSuite.App.Simulators.Controls.Types;
using Belranor.AirSuite.App.Simulators.Interfaces;

namespace Belranor.AirSuite.App.EventArgs
{
    internal class SimulatorChangedEventArgs : RoutedEventArgs
    {
        public ISimulatorViewModel SelectedSimulator { get; }

        public SimulatorChangedEventArgs(RoutedEvent routedEvent, ISimulatorViewModel selectedSimulator) : base(routedEvent)
        {
            SelectedSimulator = selectedSimulator;
        }
    }
}
