/*
 * An immutable result for one shift of a simulated system: energy cost, power in kW and hp,
 * delivered and required flow (each also in Scfm), pressure, annual hours and shift length. It
 * also holds the shift definition and each compressor's result. The constructor sets every value
 * and there are no setters, so changing a value means building a new object.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Belranor.AirSuite.Core.Simulators.SystemComparisons.Output
{
    public class OutputSystemShift
    {
        public OutputSystemShift(IList<OutputShiftCompressor> outputCompressors, int shiftIndex, decimal annualEnergyCost, decimal powerKw, decimal powerHp, decimal flow, decimal flowScfm, decimal requiredFlow, decimal requiredFlowScfm, decimal pressure, decimal annualHours, decimal shiftDurationSeconds, IAuditSystemShift auditSystemShift)
        {
            // The list is kept by reference, so later changes to the caller's list show up in
            // OutputCompressors.
            OutputCompressors = outputCompressors;
            ShiftIndex = shiftIndex;
            AnnualEnergyCost = annualEnergyCost;
            PowerKw = powerKw;
            PowerHp = powerHp;
            Flow = flow;
            FlowScfm = flowScfm;
            RequiredFlow = requiredFlow;
            RequiredFlowScfm = requiredFlowScfm;
            Pressure = pressure;
            AnnualHours = annualHours;
            ShiftDurationSeconds = shiftDurationSeconds;
            AuditSystemShift = auditSystemShift;
        }

        public int ShiftIndex { get; }
        public decimal AnnualEnergyCost { get; }
        public decimal PowerKw { get; }
        public decimal PowerHp { get; }
        public decimal Flow { get; }
        public decimal FlowScfm { get; }
        public decimal RequiredFlow { get; }
        public decimal RequiredFlowScfm { get; }
        public decimal Pressure { get; }
        public decimal AnnualHours { get; }
        public decimal ShiftDurationSeconds { get; }
        public IAuditSystemShift AuditSystemShift { get; }
        public IList<OutputShiftCompressor> OutputCompressors { get; }
    }
}
