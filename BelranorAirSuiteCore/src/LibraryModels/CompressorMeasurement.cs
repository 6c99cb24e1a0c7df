/*
 * Stores one power, flow and pressure reading for a compressor, identified by CompressorId and
 * carrying an Index. Besides the default constructor, it can be built from either a simulator
 * measurement or an audit measurement, copying the same seven fields from each. Copy produces a
 * separate duplicate, and SetValues updates an existing row in place.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Simulators;

namespace Belranor.AirSuite.Core.LibraryModels
{
    public class CompressorMeasurement : BaseEntity2
    {
        /// <summary>
        /// The three readings start at the DefaultDecimal.UnsetValue marker, while Name stays null
        /// and Index stays zero.
        /// </summary>
        public CompressorMeasurement() {
            PowerMeasurement = DefaultDecimal.UnsetValue;
            FlowMeasurement = DefaultDecimal.UnsetValue;
            PressureMeasurement = DefaultDecimal.UnsetValue;
        }

        /// <summary>
        /// Keeps the source Id, but CompressorId is not copied and stays the empty Guid until the
        /// caller sets it.
        /// </summary>
        public CompressorMeasurement(SimulatorCompressorMeasurement measurement) {
            Id = measurement.Id;
            Index = measurement.Index;
            PowerMeasurement = measurement.PowerMeasurement;
            FlowMeasurement = measurement.FlowMeasurement;
            PressureMeasurement = measurement.PressureMeasurement;
            Name = measurement.Name;
            IsDefaultMeasurement = measurement.IsDefaultMeasurement;
        }

        /// <summary>
        /// Uses the same field mapping as the simulator constructor, here for an audit measurement;
        /// CompressorId is again left unset.
        /// </summary>
        public CompressorMeasurement(AuditCompressorMeasurement measurement) {
            Id = measurement.Id;
            Index = measurement.Index;
            PowerMeasurement = measurement.PowerMeasurement;
            FlowMeasurement = measurement.FlowMeasurement;
            PressureMeasurement = measurement.PressureMeasurement;
            Name = measurement.Name;
            IsDefaultMeasurement = measurement.IsDefaultMeasurement;
        }

        #region Properties

        public Guid CompressorId { get; set; }
        public int Index { get; set; }

        [Required]
        public string Name { get; set; }
        [Required]
        public decimal PowerMeasurement { get; set; }
        [Required]
        public decimal FlowMeasurement { get; set; }
        [Required]
        public decimal PressureMeasurement { get; set; }
        [Required]
        public bool IsDefaultMeasurement { get; set; }

        #endregion

        #region Instance Methods

        /// <summary>
        /// Copies everything except Id, so the duplicate does not carry the source's identity but
        /// still points to the same CompressorId.
        /// </summary>
        public CompressorMeasurement Copy() {
            return new CompressorMeasurement {
                CompressorId = CompressorId,
                Index = Index,
                Name = Name,
                PowerMeasurement = PowerMeasurement,
                FlowMeasurement = FlowMeasurement,
                PressureMeasurement = PressureMeasurement,
                IsDefaultMeasurement = IsDefaultMeasurement
            };
        }

        /// <summary>
        /// Overwrites the values but not Id or CompressorId, so this row keeps its identity and its
        /// owning compressor.
        /// </summary>
        public void SetValues(CompressorMeasurement updatedMeasurement) {
            Index = updatedMeasurement.Index;
            Name = updatedMeasurement.Name;
            PowerMeasurement = updatedMeasurement.PowerMeasurement;
            FlowMeasurement = updatedMeasurement.FlowMeasurement;
            PressureMeasurement = updatedMeasurement.PressureMeasurement;
            IsDefaultMeasurement = updatedMeasurement.IsDefaultMeasurement;
        }

        #endregion
    }

}
