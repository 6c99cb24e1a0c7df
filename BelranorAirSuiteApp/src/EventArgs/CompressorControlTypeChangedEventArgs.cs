/*
 * Routed event arguments carrying a CompressorControlType, set once in the constructor and read by
 * handlers through SelectedControlType.
 */
using System.Windows;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.App.EventArgs
{
    public class CompressorControlTypeChangedEventArgs : RoutedEventArgs
    {
        public CompressorControlType SelectedControlType { get; }
        
        public CompressorControlTypeChangedEventArgs(RoutedEvent routedEvent, CompressorControlType selectedType) : base(routedEvent)
        {
            SelectedControlType = selectedType;
        }
    }
}
