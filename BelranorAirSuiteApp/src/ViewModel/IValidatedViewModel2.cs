/*
 * Validation contract: a settable invalid-property count, an IsValid flag and an event raised with
 * the new count.
 */
using System;

namespace Belranor.AirSuite.App.ViewModel
{
    public interface IValidatedViewModel2
    {
        int InvalidPropertyCount { get; set; }
        bool IsValid { get; }
        event EventHandler<int> InvalidPropertyCountChanged;
    }
}
