/*
 * Adds one compressor's share of the shift's demand to a CorrectedShiftCompressor: a fraction of
 * rated flow and the flow assigned. The first constructor takes UseMeasurements and ControlType
 * from the wrapped compressor. The second forces UseMeasurements to false and uses the control
 * type it is given. Every other member reads through to the CorrectedShiftCompressor, which in
 * turn reads through to the original input. RatedFlow and CorrectedRatedFlow are therefore the
 * same corrected flow here.
 */
using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors.Interfaces;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Compressors;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Compressors
{
	public class DistributedFlowShiftCompressor : ISystemCompressorInput, ICompressorDistributedFlow
	{
	    /// <summary>
	    /// The wrapped compressor is a CorrectedShiftCompressor, not the interface, because
	    /// CorrectedDischargePressure and CorrectedRatedFlow are read from it.
	    /// </summary>
	    private readonly CorrectedShiftCompressor _compressor;

		public DistributedFlowShiftCompressor(
			CorrectedShiftCompressor compressor,
	        decimal percentRatedFlow,
	        IFlow distributedFlow)
	    {
            _compressor = compressor;
            // This constructor keeps the wrapped compressor's measurement setting and control type
            // unchanged.
            UseMeasurements = compressor.UseMeasurements;
	        PercentRatedFlow = percentRatedFlow;
	        DistributedFlow = distributedFlow;
	        ControlType = compressor.ControlType;
	    }

        public DistributedFlowShiftCompressor(
            CorrectedShiftCompressor compressor,
            decimal percentRatedFlow,
            IFlow distributedFlow,
            string controlType)
        {

            // Measurements are reported as unused whatever the wrapped compressor says. The
            // factory's control-gap path calls this constructor with "Load/Unload".
            UseMeasurements = false;
            _compressor = compressor;
            PercentRatedFlow = percentRatedFlow;
            DistributedFlow = distributedFlow;
            ControlType = controlType ;

        }

        public Guid Id => _compressor.Id;
		/// <summary>
		/// This is the corrected flow, because CorrectedShiftCompressor sets RatedFlow to its
		/// corrected rated flow.
		/// </summary>
		public IFlow RatedFlow =>  _compressor.RatedFlow;

		public decimal GetRatedFlowAcfm()
        {
            return RatedFlow.GetValueAsAcfm();
        }
        /// <summary>
        /// This is a fraction, not a percent: for example, 60 acfm assigned against a rated flow of
        /// 120 gives 0.5.
        /// </summary>
        public decimal PercentRatedFlow { get; }
	    public IFlow DistributedFlow { get; }
	    public IPressure CorrectedDischargePressure => _compressor.CorrectedDischargePressure;
	    public string ControlType { get; }
	    public bool UseMeasurements { get; }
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

        public IFlow CorrectedRatedFlow => _compressor.CorrectedRatedFlow;

        /// <summary>
        /// The call is passed on twice, so the correction is done by the original compressor input
        /// at the pressure given.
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
