namespace Belranor.AirSuite.Core.Units.Flow
{
    /// <summary>
    /// The standard flow unit is cubic feet per minute. A unit holds no site conditions, so ACFM
    /// and SCFM read as the same number; the calculators convert between them.
    /// </summary>
    public abstract class FlowBase : ScaledUnit, IFlow
    {
        protected FlowBase(int unitId, string unitDisplayName, decimal unitsPerCfm, decimal value)
            : base(unitId, unitDisplayName, unitsPerCfm, value)
        {
        }

        public IFlow Copy()
        {
            return (IFlow)MemberwiseClone();
        }

        public decimal GetValueAsScfm()
        {
            return GetValueAsStandard();
        }

        public decimal GetValueAsAcfm()
        {
            return GetValueAsStandard();
        }
    }
}
