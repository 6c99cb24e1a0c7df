namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// The system power and flow of one sample, as it is added to an audit system shift.
    /// </summary>
    public class SystemShiftPoint
    {
        public SystemShiftPoint(decimal power, decimal flow)
        {
            Power = power;
            Flow = flow;
        }

        public decimal Power { get; }
        public decimal Flow { get; }
    }
}
