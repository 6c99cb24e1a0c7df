/*
 * Routed event arguments carrying the IDataFile handed to the constructor, read by handlers
 * through the getter-only RemovedDataFile property.
 */
using System.Windows;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.App.EventArgs
{
    public class DataFileRemovedEventArgs : RoutedEventArgs
    {
        public IDataFile RemovedDataFile { get; }

        public DataFileRemovedEventArgs(RoutedEvent routedEvent, IDataFile removedDataFile) : base(routedEvent)
        {
            RemovedDataFile = removedDataFile;
        }
    }
}
