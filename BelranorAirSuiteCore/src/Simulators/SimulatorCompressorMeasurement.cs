/*
 * A compressor's named power, flow and pressure measurement in a simulator, with an index and a
 * default flag. New objects start with the three readings unset, and one constructor copies from a
 * library CompressorMeasurement. Copy, SetValues and CopyWithNewId move values between
 * measurements but differ on Id: Copy leaves it unset, SetValues takes the source's Id, and
 * CopyWithNewId makes a fresh one.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.LibraryModels;

namespace Belranor.AirSuite.Core.Simulators
{
    public class SimulatorCompressorMeasurement : BaseEntity2, ICompressorMeasurement
    {
        public SimulatorCompressorMeasurement()
        {
            // Marks the readings as not entered. An object initializer that runs this constructor
            // then overwrites them.
            PowerMeasurement = DefaultDecimal.UnsetValue;
            FlowMeasurement = DefaultDecimal.UnsetValue;
            PressureMeasurement = DefaultDecimal.UnsetValue;
        }

        /// <summary>
        /// CompressorId is not taken from the source, so it stays at its default until the caller
        /// assigns it.
        /// </summary>
        public SimulatorCompressorMeasurement(CompressorMeasurement measurement)
        {
            Id = measurement.Id;
            Index = measurement.Index;
            PowerMeasurement = measurement.PowerMeasurement;
            FlowMeasurement = measurement.FlowMeasurement;
            PressureMeasurement = measurement.PressureMeasurement;
            Name = measurement.Name;
            IsDefaultMeasurement = measurement.IsDefaultMeasurement;
        }

        public System.Guid CompressorId { get; set; }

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

        public ICompressorMeasurement Copy()
        {
            // Copies every field except Id, so the copy's Id is whatever the base type gives a new
            // object.
            return new SimulatorCompressorMeasurement
            {
                CompressorId = CompressorId,
                Name = Name,
                Index = Index,
                PowerMeasurement = PowerMeasurement,
                FlowMeasurement = FlowMeasurement,
                PressureMeasurement = PressureMeasurement,
                IsDefaultMeasurement = IsDefaultMeasurement
            };
        }

        public void SetValues(ICompressorMeasurement updatedMeasurement)
        {
            // Unlike Copy, this also takes the Id, so this object ends up with the identity of the
            // given measurement.
            Id = updatedMeasurement.Id;
            Index = updatedMeasurement.Index;
            CompressorId = updatedMeasurement.CompressorId;
            Name = updatedMeasurement.Name;
            PowerMeasurement = updatedMeasurement.PowerMeasurement;
            FlowMeasurement = updatedMeasurement.FlowMeasurement;
            PressureMeasurement = updatedMeasurement.PressureMeasurement;
            IsDefaultMeasurement = updatedMeasurement.IsDefaultMeasurement;
        }

        public SimulatorCompressorMeasurement CopyWithNewId()
        {
            // A fresh Guid gives the copy its own identity, while every value, CompressorId
            // included, matches the source.
            return new SimulatorCompressorMeasurement
            {
                Id = Guid.NewGuid(),
                CompressorId = CompressorId,
                Name = Name,
                Index = Index,
                PowerMeasurement = PowerMeasurement,
                FlowMeasurement = FlowMeasurement,
                PressureMeasurement = PressureMeasurement,
                IsDefaultMeasurement = IsDefaultMeasurement
            };
        }
    }
}
