/*
 * Carries only a compressor Guid, which the distributed-flow, rated-flow and shift compressor
 * interfaces extend.
 */
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces
{
    public interface ICompressorId
    {
        Guid Id { get; }
    }
}
