/*
 * Routed event arguments carrying a SimulatorCagiCompressorViewModel; the constructor stores it in
 * a readonly field, and the SelectedCompressor getter hands that same reference to handlers.
 */
using System.Windows;
using Belranor.AirSuite.App.Simulators.Controls.Types;


namespace Belranor.AirSuite.App.EventArgs
{
    public class SimulatorCompressorChangedEventArgs : RoutedEventArgs
    {
        private readonly SimulatorCagiCompressorViewModel _selectedCompressor;

        public SimulatorCagiCompressorViewModel SelectedCompressor => _selectedCompressor;

        public SimulatorCompressorChangedEventArgs(RoutedEvent routedEvent, SimulatorCagiCompressorViewModel selectedCompressor) : base(routedEvent)
        {
            _selectedCompressor = selectedCompressor;
        }
    }
}
