/*
 * Picks a sequencing mode from a mode name string together with the system compressor inputs it
 * will distribute flow across.
 */
using System.Collections.Generic;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.SequenceModes
{
    public interface ISequenceModeInputFactory
    {
        ISequencingModeInput GetSequenceMode(string sequenceMode, IList<ISystemCompressorInput> compressors);
    }
}
