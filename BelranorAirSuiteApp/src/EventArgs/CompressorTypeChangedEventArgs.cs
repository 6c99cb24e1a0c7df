/*
 * Routed event arguments carrying the CompressorType given at construction, read by handlers
 * through the getter-only SelectedType property.
 */
using System.Windows;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.EventArgs
{
    public class CompressorTypeChangedEventArgs : RoutedEventArgs
    {
        public CompressorType SelectedType { get; }

        public CompressorTypeChangedEventArgs(RoutedEvent routedEvent, CompressorType selectedType) : base(routedEvent)
        {
            SelectedType = selectedType;
        }
    }
}
