/*
 * Routed event arguments that carry a selected calculator along with the event; the calculator is
 * fixed at construction.
 */
using System.Windows;
using Belranor.AirSuite.App.Reports;

namespace Belranor.AirSuite.App.EventArgs
{
    class CalculatorChangedEventArgs : RoutedEventArgs
    {
        public Service.Models.Calculators.ICalculator SelectedCalculator { get; }

        public CalculatorChangedEventArgs(RoutedEvent routedEvent, Service.Models.Calculators.ICalculator selectedCalculator) : base(routedEvent)
        {
            SelectedCalculator = selectedCalculator;
        }
    }
}
