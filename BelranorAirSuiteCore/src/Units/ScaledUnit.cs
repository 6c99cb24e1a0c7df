namespace Belranor.AirSuite.Core.Units
{
    /// <summary>
    /// A unit whose value is the standard value times a fixed factor: Value = standard ×
    /// unitsPerStandard. Each family names its own standard unit.
    /// </summary>
    public abstract class ScaledUnit : IUnit
    {
        private readonly decimal _unitsPerStandard;

        protected ScaledUnit(int unitId, string unitDisplayName, decimal unitsPerStandard, decimal value)
        {
            UnitId = unitId;
            UnitDisplayName = unitDisplayName;
            _unitsPerStandard = unitsPerStandard;
            Value = value;
        }

        public int UnitId { get; }
        public decimal Value { get; set; }
        public string UnitDisplayName { get; }

        public virtual decimal GetValueAsStandard()
        {
            return GetValueAs(1m);
        }

        public virtual void SetValueFromStandard(decimal standardValue)
        {
            Value = standardValue * _unitsPerStandard;
        }

        /// <summary>
        /// The value in the unit that has the given factor; the unit's own factor returns Value
        /// untouched, so no rounding enters. The unset marker is not treated apart: callers check it.
        /// </summary>
        protected decimal GetValueAs(decimal unitsPerStandard)
        {
            return unitsPerStandard == _unitsPerStandard ? Value : Value / _unitsPerStandard * unitsPerStandard;
        }
    }
}
