/*
 * Holds one non-centrifugal compressor's ratings and derived values in the form the power-set,
 * percent-power and flow-correction calculators read. Each constructor first copies the fields
 * that only its source type has, such as color for a simulator compressor or the power-data file
 * settings and project id for an audit compressor. It then calls Initialize, which validates the
 * specs before SetCompressor copies them. SetCompressor converts motor efficiencies from percent
 * to fractions and derives the airend unload horsepower and its share of full-load airend power.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Service.Simulators;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;

namespace Belranor.AirSuite.Service.Audits.Compressors
{
    public class NonCentrifugalCompressor : ICompressorPowerSetCalculatorInput, IPercentPowerCalculatorInput,
        IFlowCorrectionCalculatorInput, ICompressorId
    {
        /// <summary>
        /// For a simulator source, ProjectId and the power-data file properties keep their default
        /// values.
        /// </summary>
        public NonCentrifugalCompressor(SimulatorCagiCompressor compressor)
        {
            ColorIndex = compressor.CompressorIndex;
            Color = compressor.Color;
            Name = compressor.Name;
            Initialize(compressor);
        }

        public NonCentrifugalCompressor(AuditCompressor compressor)
        {
            Name = compressor.Name;
            PowerDataFileVolts = compressor.PowerDataFileVolts;
            PowerDataFilePowerFactor = compressor.PowerDataFilePowerFactor;
            PowerReadingIncludesFanAuxPower = compressor.PowerReadingIncludesFanAuxPower;
            ProjectId = compressor.AirAuditId;
            Initialize(compressor);
        }

        /// <summary>
        /// For a library source, only the fields that SetCompressor sets are filled, so Name stays
        /// null.
        /// </summary>
        public NonCentrifugalCompressor(Compressor compressor)
        {
            Initialize(compressor);
        }

        /// <summary>
        /// Validation must run first, because SetCompressor divides by the fan motor efficiency and
        /// by the full-load airend power, and ValidateCompressor guarantees both are above zero.
        /// </summary>
        public void Initialize(ICompressor compressor)
        {
            ValidateCompressor(compressor);
            SetCompressor(compressor);
        }

        public void SetCompressor(ICompressor compressor)
        {
            Id = compressor.Id;
            Index = compressor.Index;
            RatedFullLoadAirendPower = compressor.CompressorSpecs.RatedFullLoadAirendPower;
            RatedPackagePower = compressor.CompressorSpecs.RatedPackage;
            RatedUnloadPower = compressor.CompressorSpecs.RatedUnloadPower;
            ControlType = compressor.ControlType;
            Stages = compressor.Stages;
            // Converts percent to a fraction, so 90 becomes 0.9; MainMotorEfficiency is converted
            // the same way.
            FanMotorEfficiency = compressor.CompressorSpecs.FanMotorEfficiency / 100m;
            FanAuxPower = new PowerHp(compressor.CompressorSpecs.AuxPower);
            MainMotorEfficiency = compressor.CompressorSpecs.MainMotorEfficiency / 100m;
            RatedFullLoadPressure = compressor.CompressorSpecs.RatedFullLoadPressure;
            RatedFullLoadCapacity = compressor.CompressorSpecs.RatedFullLoadCapacity;
            RatedPackageUnloadPercent = compressor.CompressorSpecs.RatedUnloadPercent;
            // This is three percent of rated airend power, so a rating of 50 gives 1.5 hp.
            MinimumRunningPower = new PowerHp(0.03m * RatedFullLoadAirendPower);
            PercentLoaded = compressor.CompressorSpecs.LoadedPercent;
            CycleTime = compressor.CompressorSpecs.CycleTimeRequired;
            PowerAt25Capacity = compressor.CompressorSpecs.PowerAt25Capacity;
            PowerAt50Capacity = compressor.CompressorSpecs.PowerAt50Capacity;
            PowerAt75Capacity = compressor.CompressorSpecs.PowerAt75Capacity;
            // ToList builds a new list, so adding or removing points here does not change the
            // source compressor's collection.
            Measurements = compressor.Measurements.ToList();
            // Measured curves are used when either the custom curve flag or the CAGI curve flag is
            // set.
            UseMeasurements = compressor.UseCustomCurve || compressor.UseCagiCurve;

            // Unload power is divided by 0.746 (kilowatts per horsepower), and the fan's input
            // horsepower is subtracted. The remainder times main motor efficiency is the airend
            // horsepower at unload. Example: 7.46 kW unload, a 2 hp fan at 0.8 efficiency and 0.9
            // main efficiency give (10 − 2.5) × 0.9 = 6.75 hp. If the fan share exceeds the unload
            // power, the result is clamped to zero.
            AirendUnloadBhp =
                Math.Max((RatedUnloadPower / 0.746m - FanAuxPower.GetValueAsHorsePower() / FanMotorEfficiency) *
                         MainMotorEfficiency, decimal.Zero);

            // With 6.75 hp at unload and a 50 hp rated airend, this gives 13.5 percent.
            RatedAirendUnloadPercent = AirendUnloadBhp / RatedFullLoadAirendPower * 100;
        }

        public void ValidateCompressor(ICompressor compressor)
        {
            // The accepted range is above 0, up to and including 100.
            if (compressor.CompressorSpecs.FanMotorEfficiency <= decimal.Zero ||
                compressor.CompressorSpecs.FanMotorEfficiency > 100)
            {
                throw new ArgumentException(
                    $"Fan motor efficiency must be greater than 0 and less than 100%");
            }

            if (compressor.CompressorSpecs.MainMotorEfficiency <= decimal.Zero ||
                compressor.CompressorSpecs.MainMotorEfficiency > 100)
            {
                throw new ArgumentException(
                    $"Main motor efficiency must be greater than 0 and less than 100%");
            }

            // Zero is rejected because SetCompressor divides by this value.
            if (compressor.CompressorSpecs.RatedFullLoadAirendPower <= decimal.Zero)
            {
                throw new ArgumentException("Rated Full Load Airend Power must be greater than 0");
            }
        }

        public Guid Id { get; protected set; }

        public Guid ProjectId { get; protected set; }

        public int Index { get; set; }

        public string Name { get; set; }

        public string ControlType { get; set; }

        public int Stages { get; set; }

        public decimal RatedFullLoadAirendPower { get; set; }

        public decimal RatedPackagePower { get; set; }

        public decimal RatedFullLoadPressure { get; protected set; }

        public decimal FanMotorEfficiency { get; protected set; }

        public IPower FanAuxPower { get; protected set; }

        public decimal MainMotorEfficiency { get; protected set; }

        public decimal RatedFullLoadCapacity { get; protected set; }

        public decimal RatedPackageUnloadPercent { get; set; }

        /// <summary>
        /// The variable-displacement, variable-speed and spiral-valve flow calculators return zero
        /// flow at or below this percent of power.
        /// </summary>
        public decimal RatedAirendUnloadPercent { get; set; }

        public decimal AirendUnloadBhp { get; set; }

        public decimal PowerAt25Capacity { get; protected set; }

        public decimal PowerAt50Capacity { get; protected set; }

        public decimal PowerAt75Capacity { get; protected set; }

        public decimal PowerDataFileVolts { get; }

        public decimal PowerDataFilePowerFactor { get; }

        public bool PowerReadingIncludesFanAuxPower { get; }

        public decimal StorageVolume { get; set; }

        public decimal AmbientPressure { get; set; }

        public decimal LoadDelta { get; set; }

        public decimal CycleTime { get; set; }

        public decimal CalculatedUnloadPercent { get; set; }

        public decimal UnloadPressure { get; set; }

        public decimal UnloadOverRun { get; set; }

        public decimal RatedUnloadPower { get; set; }

        public int ColorIndex { get; set; }

        public string Color { get; set; }

        public decimal PercentLoaded { get; protected set; }

        public PowerHp MinimumRunningPower { get; protected set; }

        public IList<CompressorMeasurement> Measurements { get; set; }

        public bool UseMeasurements { get; set; }
    }
}
