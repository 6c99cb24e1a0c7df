/*
 * Carries one control's figures into the shared compressor power-set calculation through the four
 * input interfaces it implements. ControlsComparisonOutputFactory fills it in two passes.
 * BuildCompressorList sets naming, control type, storage, cycle time and package and unload power.
 * BuildOutput then adds airend power, stages, pressures, zero fan power, unit efficiencies and
 * rated capacity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;

namespace Belranor.AirSuite.Service.Simulators
{
    public class ControlsComparisonInput :  ICompressorPowerSetCalculatorInput, IPercentPowerCalculatorInput, IFlowCorrectionCalculatorInput, ICompressorId
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Color { get; set;}
        public int ColorIndex { get; set;}
        public string ControlType { get; set;}
        public decimal StorageVolume { get; set;}
        public decimal RatedPackageUnloadPercent { get; set;}
        public decimal CycleTime { get; set;}
        public decimal RatedUnloadPower { get; set;}
        /// <summary>
        /// Set to 100 by BuildCompressorList, so RatedUnloadPower equals the unload percentage and
        /// percent-of-package kW equals kW.
        /// </summary>
        public decimal RatedPackagePower { get; set;}

        public IPower FanAuxPower { get; set; }
        public decimal CalculatedUnloadPercent { get; set;}
        public decimal UnloadOverRun { get; set;}
        public decimal FanMotorEfficiency { get; set;}
        public decimal RatedFullLoadCapacity { get; set;}
        public decimal MainMotorEfficiency { get; set;}
        public decimal RatedFullLoadAirendPower { get; set;}
        public decimal AmbientPressure { get; set;}
        public decimal LoadDelta { get; set;}
        public decimal PowerAt50Capacity { get; set;}
        public decimal PowerAt25Capacity { get; set;}
        public decimal PowerAt75Capacity { get; set;}
        /// <summary>
        /// Each read creates a new empty list; this input supplies no measurements, and both flags
        /// below are fixed at false.
        /// </summary>
        public IList<CompressorMeasurement> Measurements => Enumerable.Empty<CompressorMeasurement>().ToList();
        public bool PowerReadingIncludesFanAuxPower => false;
        public bool UseMeasurements => false;
        public int Stages { get; set; }
        public decimal RatedFullLoadPressure { get; set; }
        public string CompressorType { get; set; }
    }
}
