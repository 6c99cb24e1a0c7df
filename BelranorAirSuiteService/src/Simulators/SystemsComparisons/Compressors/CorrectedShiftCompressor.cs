/*
 * Presents an existing compressor input as it would run in one shift, with the discharge pressure
 * and rated flow corrected for that shift. Three values are supplied from outside and fixed at
 * construction: the discharge pressure, the corrected discharge pressure and the corrected rated
 * flow. Every other member reads straight through to the wrapped compressor. The rated flow
 * reported by this wrapper is therefore the corrected flow, not the wrapped compressor's own
 * rating.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorFlowCorrections;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors
{
    public class CorrectedShiftCompressor :ISystemCompressorInput
    {
	    /// <summary>
	    /// The wrapped input that the pass-through members read from.
	    /// </summary>
	    private ISystemCompressorInput _compressor;

        public CorrectedShiftCompressor(ISystemCompressorInput compressor, 
            IPressure dischargePressure, IPressure correctedDischargePressure, IFlow correctedRatedFlow)
        {
            // The id is copied so the wrapper keeps the wrapped compressor's identity.
            Id = compressor.Id;
			// RatedFlow and CorrectedRatedFlow both hold the corrected flow. Anything that reads
			// RatedFlow or GetRatedFlowAcfm, such as the distributed-flow factory, therefore works
			// from corrected capacity.
			RatedFlow = correctedRatedFlow;
	       
			_compressor = compressor;
	        DischargePressure = dischargePressure;
	        CorrectedDischargePressure = correctedDischargePressure;
	        CorrectedRatedFlow = correctedRatedFlow;
        }

		public Guid Id { get; }
		public IFlow RatedFlow { get; }
	    public IPressure DischargePressure { get; }
	    public IPressure CorrectedDischargePressure { get; }
	    public IFlow CorrectedRatedFlow{get;}

        public decimal GetRatedFlowAcfm()
        {
            return RatedFlow.GetValueAsAcfm();
        }
		public string ControlType => _compressor.ControlType;
		public bool UseMeasurements => _compressor.UseMeasurements;
		public int Stages => _compressor.Stages;
		public decimal RatedFullLoadPressure => _compressor.RatedFullLoadPressure;
		public string Name => _compressor.Name;
		public string Color => _compressor.Color;
		public int ColorIndex => _compressor.ColorIndex;
        public decimal StorageVolume => _compressor.StorageVolume;
		public decimal RatedPackageUnloadPercent => _compressor.RatedPackageUnloadPercent;
		public decimal CycleTime => _compressor.CycleTime;
		public decimal RatedUnloadPower => _compressor.RatedUnloadPower;
		public decimal RatedPackagePower => _compressor.RatedPackagePower;
		public decimal LoadDelta => _compressor.LoadDelta;
		public IPower FanAuxPower => _compressor.FanAuxPower;
		public decimal FanMotorEfficiency => _compressor.FanMotorEfficiency;
		public decimal RatedFullLoadCapacity => _compressor.RatedFullLoadCapacity;
		public decimal MainMotorEfficiency => _compressor.MainMotorEfficiency;
		public decimal RatedFullLoadAirendPower => _compressor.RatedFullLoadAirendPower;
		public decimal AmbientPressure => _compressor.AmbientPressure;
		public decimal PowerAt50Capacity => _compressor.PowerAt50Capacity;
		public decimal PowerAt25Capacity => _compressor.PowerAt25Capacity;
		public decimal PowerAt75Capacity => _compressor.PowerAt75Capacity;
		public IList<CompressorMeasurement> Measurements => _compressor.Measurements;
		public bool PowerReadingIncludesFanAuxPower => _compressor.PowerReadingIncludesFanAuxPower;
	    public IPower MimimumRunningPower => _compressor.MimimumRunningPower;

        /// <summary>
        /// This goes to the wrapped compressor, so the correction starts from that compressor's own
        /// rated flow and not from the corrected RatedFlow held here.
        /// </summary>
        public IFlow CorrectRatedFlow(IPressure pressure)
        {
            return _compressor.CorrectRatedFlow(pressure);
        }

	    public IPressure LoadPressure => _compressor.LoadPressure;
	    public IPressure UnloadPressure => _compressor.UnloadPressure;
	    public int Index => _compressor.Index;
	    public bool IsOn => _compressor.IsOn;
	    public bool IsTrim => _compressor.IsTrim;
        public string CompressorType => _compressor.CompressorType;
    }
}
