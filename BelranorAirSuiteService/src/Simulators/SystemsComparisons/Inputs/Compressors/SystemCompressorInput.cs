/*
 * Adapts a SystemCompressor library model for the system-comparison simulation. The caller
 * supplies the rated flow, the load and unload pressures, the flow corrections, the ambient
 * pressure and the storage volume. Most properties read the model's CompressorSpecs on every
 * access. Ambient pressure, fan auxiliary power and minimum running power are fixed once in the
 * constructor. LoadDelta is recomputed and checked on each read. CorrectRatedFlow applies the
 * system flow correction to the rated flow passed in at construction.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SimulatorModels.SystemComparisons;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.FlowCorrections.Interfaces;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorFlowCorrections;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors
{
	public class SystemCompressorInput : ISystemCompressorInput
	{

	    private readonly SystemCompressor _compressor;
        private readonly IFlowCorrection _flowCorrection;
        /// <summary>
        /// This is the correction that CorrectRatedFlow uses.
        /// </summary>
        private readonly IFlowCorrection _systemFlowCorrection;

        public SystemCompressorInput(SystemCompressor compressor, 
            IFlow ratedFlow, 
            IPressure loadPressure, 
            IPressure unloadPressure, 
            IFlowCorrection flowCorrection,
            IFlowCorrection systemFlowCorrection, 
            IPressure ambientAtmosphericPressure,
            decimal storageVolume)
	    {
            Id = compressor.Id;
            Index = compressor.Index;
            RatedFlow = ratedFlow;
            LoadPressure = loadPressure;
            UnloadPressure = unloadPressure;
            this._compressor = compressor;
            this._flowCorrection = flowCorrection;
	        _systemFlowCorrection = systemFlowCorrection;
	        // The ambient pressure is turned into a plain standard-unit number once, here.
	        AmbientPressure = ambientAtmosphericPressure.GetValueAsStandard();
	        // The specs' AuxPower value is read as horsepower.
	        FanAuxPower = new PowerHp(compressor.CompressorSpecs.AuxPower);

	        StorageVolume = storageVolume;

	        // The floor is the larger of the rated unload power and 5% of rated package power. For
	        // example, with an unload power of 10 and a package of 100, max(10, 5) gives 10.
	        var minRunningPower = Math.Max(compressor.CompressorSpecs.RatedUnloadPower, compressor.CompressorSpecs.RatedPackage * 0.05m);
	        // The fan's input power is taken off the floor: fan power in kW divided by the
	        // efficiency as a fraction. For example, with 2 hp (about 1.49 kW) at 90%, 1.49 / 0.9
	        // is about 1.66, which leaves about 8.34 kW. _compressor and FanAuxPower must already
	        // be set, because FanMotorEfficiency reads _compressor. A zero fan efficiency throws
	        // DivideByZeroException.
	        MimimumRunningPower = new PowerKiloWatts(minRunningPower - FanAuxPower.GetValueAsKiloWatts() / (FanMotorEfficiency / 100));
	    }

		public Guid Id { get; }
		public int Index { get; }
		public IFlow RatedFlow { get; }
		public IPressure LoadPressure { get; }
		public IPressure UnloadPressure { get; }

        public decimal GetRatedFlowAcfm()
        {
            return RatedFlow.GetValueAsAcfm();
        }

        public string CompressorType => _compressor.Type;



        public string ControlType => _compressor.ControlType;
		/// <summary>
		/// Measurements are used when either the CAGI curve or the custom curve flag is set.
		/// </summary>
		public bool UseMeasurements => _compressor.UseCagiCurve || _compressor.UseCustomCurve;
		public int Stages => _compressor.Stages;
		public decimal RatedFullLoadPressure => _compressor.CompressorSpecs.RatedFullLoadPressure;
		public string Name => _compressor.Name;
		public string Color => throw new NotImplementedException();
		public int ColorIndex => throw new NotImplementedException();
		public decimal StorageVolume { get; }
		public decimal RatedPackageUnloadPercent => _compressor.CompressorSpecs.RatedUnloadPercent;
		public decimal CycleTime => _compressor.CompressorSpecs.CycleTimeRequired;
		public decimal RatedUnloadPower => _compressor.CompressorSpecs.RatedUnloadPower;
		public decimal RatedPackagePower => _compressor.CompressorSpecs.RatedPackage;
		public decimal LoadDelta => GetLoadDelta();

	    /// <summary>
	    /// Returns the unload minus load pressure in standard units: 110 - 100 gives 10. Only
	    /// negative pressures throw, so zero passes. The order of the two pressures is not checked.
	    /// </summary>
	    private decimal GetLoadDelta()
	    {
	        var unload = UnloadPressure.GetValueAsStandard();
	        var load = LoadPressure.GetValueAsStandard();
	        if (unload < 0)
	        {
	            throw new ArgumentException("UnloadPressure must be greater than 0");
	        }

	        if (load < 0)
	        {
	            throw new ArgumentException("LoadPressure must be greater than 0");
	        }

	        return unload - load;

	    }
	    public IPower FanAuxPower { get; }
	    public decimal CalculatedUnloadPercent { get; set; }
	    public decimal UnloadOverRun { get; set; }
		public decimal FanMotorEfficiency => _compressor.CompressorSpecs.FanMotorEfficiency;
		public decimal RatedFullLoadCapacity => _compressor.CompressorSpecs.RatedFullLoadCapacity;
		public decimal MainMotorEfficiency => _compressor.CompressorSpecs.MainMotorEfficiency;
		public decimal RatedFullLoadAirendPower => _compressor.CompressorSpecs.RatedFullLoadAirendPower;
		public decimal AmbientPressure { get; }
		public decimal PowerAt50Capacity => _compressor.CompressorSpecs.PowerAt50Capacity;
		public decimal PowerAt25Capacity => _compressor.CompressorSpecs.PowerAt25Capacity;
		public decimal PowerAt75Capacity => _compressor.CompressorSpecs.PowerAt75Capacity;
		/// <summary>
		/// Each read returns a new list copied from the model, so changes to the returned list do
		/// not reach the model.
		/// </summary>
		public IList<CompressorMeasurement> Measurements => new List<CompressorMeasurement>(_compressor.Measurements);
		public bool PowerReadingIncludesFanAuxPower => _compressor.PowerMeasurementIncludesHp;
	    public IPower MimimumRunningPower { get; }
		public bool IsOn => _compressor.IsOn;
	    public bool IsTrim => _compressor.IsTrim; 

        /// <summary>
        /// The pressure goes in as a standard value and the flow as the constructor's rated flow in
        /// acfm. The corrected result is wrapped as acfm.
        /// </summary>
        public IFlow CorrectRatedFlow(IPressure pressure)
        {
            var correctedFlow = _systemFlowCorrection.CalculateCorrectedFlow(pressure.GetValueAsStandard(), GetRatedFlowAcfm());
            return new FlowAcfm(correctedFlow);
        }

        
	}
}
