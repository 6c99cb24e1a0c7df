/*
 * Routed event arguments carrying the Compressor passed to the constructor, kept in a readonly
 * field and exposed only through the SelectedCompressor getter.
 */
using System.Windows;
using Belranor.AirSuite.Core.LibraryModels;


namespace Belranor.AirSuite.App.EventArgs
{
    public class CompressorChangedEventArgs : RoutedEventArgs
    {
        private readonly Compressor _selectedCompressor;

        public Compressor SelectedCompressor => _selectedCompressor;

        public CompressorChangedEventArgs(RoutedEvent routedEvent, Compressor selectedCompressor) : base(routedEvent)
        {
            _selectedCompressor = selectedCompressor;
        }
    }
}
