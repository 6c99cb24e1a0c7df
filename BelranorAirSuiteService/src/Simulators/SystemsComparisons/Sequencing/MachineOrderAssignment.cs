/*
 * Immutable pair of a compressor Guid and its sequencing position; the order modes sort by Index
 * and look compressors up by Id.
 */
using System;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Sequencing
{
    public class MachineOrderAssignment
    {
        public MachineOrderAssignment(Guid id, int index)
        {
            Id      = id;
            Index   = index;
        }

        public Guid Id
        {
            get;
        }

        public int Index
        {
            get;
        }
    }
}
