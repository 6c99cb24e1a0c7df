/*
 * Extends the MvvmLight navigation service with a read-only navigation Parameter.
 */
using GalaSoft.MvvmLight.Views;

namespace Belranor.AirSuite.App.Navigation
{
    public interface IFrameNavigationService : INavigationService
    {
        object Parameter { get; }
    }
}
