/*
 * The common base of the unit interfaces: a unit id, a raw value held in the unit's own scale, a
 * display name, and conversion to and from a standard value.
 */
namespace Belranor.AirSuite.Core.Units
{
    public interface IUnit
    {
        int UnitId { get; }
        decimal Value { get; set; }
        string UnitDisplayName { get; }

        decimal GetValueAsStandard();

        /// <summary>
        /// The reverse of GetValueAsStandard: it overwrites Value from a number given in standard
        /// form.
        /// </summary>
        void SetValueFromStandard(decimal standardValue);
    }
}
