/*
 * Runs one controls comparison. It sizes the flow axis from the rated flow and turns each control
 * into a ControlsComparisonInput. NonCentrifugalComparisonOutputFactory then computes a power
 * curve per control, and each curve is wrapped in a control summary and saved. All controls share
 * the rated pressure, rated flow, airend horsepower and the ambient pressure of a fixed site.
 * BuildCompressorList runs before the loop in BuildOutput that fills the remaining input fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Core.Units;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Service.Audits.Sites;
using Belranor.AirSuite.Service.Models.Simulators;
using Belranor.AirSuite.Service.Simulators.Compressors;
using Belranor.AirSuite.Service.Simulators.SimulatorPowerCalculators.Interfaces;

namespace Belranor.AirSuite.Service.Simulators
{
    public class ControlsComparisonOutputFactory : IControlsComparisonOutputFactory
    {
        private readonly ISimulatorControlsCompressorHelper _simulatorCompressorHelper;
        private readonly ISiteConditionsFactory _siteConditionsFactory;
        private readonly IFullLoadPowerCalculator _fullLoadPowerCalculator;
        private readonly IControlsSimOutputRepository _outputRepository;
        private readonly INonCentrifugalComparisonOutputFactory _compressorOutputFactory;
        /// <summary>
        /// Holds the comparison passed to the latest BuildOutput call; it is assigned at the start
        /// of that call and read only within it.
        /// </summary>
        private Models.Simulators.ControlsComparison _currentComparison;
        /// <summary>
        /// Number of equal flow steps across MaxAcfm; the power-set calculation labels step i as i
        /// × 5 percent, so the labels line up with this count of 20.
        /// </summary>
        private const int FlowIntervalCount = 20;

        public ControlsComparisonOutputFactory(ISimulatorControlsCompressorHelper simulatorCompressorHelper, ISiteConditionsFactory siteConditionsFactory, 
            IFullLoadPowerCalculator fullLoadPowerCalculator, IControlsSimOutputRepository outputRepository, INonCentrifugalComparisonOutputFactory compressorOutputFactory)
        {
            _outputRepository = outputRepository;
            _simulatorCompressorHelper = simulatorCompressorHelper;
            _siteConditionsFactory = siteConditionsFactory;
            _fullLoadPowerCalculator = fullLoadPowerCalculator;
            _compressorOutputFactory = compressorOutputFactory;
        }

        public async Task <ControlComparisonOutputSummary> BuildOutput(ControlsComparison comparison)
        {
            _currentComparison = comparison;
            // With at least one control and a positive rated flow, MaxAcfm equals the rated flow,
            // e.g. 1000; annual cost is switched off and flow steps stay unrounded.
            var systemInfo = new SimulatorSystemInfo
            {
                MaxAcfm = _simulatorCompressorHelper.GetMaxAcfm(_currentComparison.CompressorControls, 
                    _currentComparison.RatedFlow, _currentComparison.LoadPressure, _currentComparison.UnloadPressure),
                LoadPressure = new PressurePoundsPerSquareInch(_currentComparison.LoadPressure),
                UnloadPressure = new PressurePoundsPerSquareInch(_currentComparison.UnloadPressure),
                IncludeAnnualCost = false,
                RoundAcfmInterval = false
            };
            // 1000 / 20 gives a step of 50, yielding points 0, 50, …, 950, plus 1000 once MaxAcfm
            // is appended downstream.
            systemInfo.AcfmInterval = _simulatorCompressorHelper.GetAcfmScale(systemInfo.MaxAcfm, FlowIntervalCount);
            var comparisonOutput = new ControlComparisonOutputSummary
            {
                SimulatorControlsComparisonId = comparison.Id
            };


            var compressorSpecs = new ControlsComparisonCompressorSpecs(comparison);
            var ratedFullLoadAirendPower = _fullLoadPowerCalculator.CalculateFullLoadBhp(compressorSpecs.AuxPower, compressorSpecs.FanMotorEfficiency,
                compressorSpecs.MainMotorEfficiency, compressorSpecs.RatedPackage);

            // The same fixed elevation, humidity and temperature are used for every comparison, so
            // ambient pressure does not vary with the input.
            var site = new AuditSite
            {
                Elevation = new decimal(329),
                AverageHumidity = 0.00m,
                AverageTemperature = 68
            };
            var siteConditions = _siteConditionsFactory.GetSiteConditions(site);

            var ambientPressure = siteConditions.AmbientAtmosphericPressure.GetValueAsStandard();
            // Spread between unload and load pressure; the power-set calculation adds half of it
            // to load pressure to get the average system pressure.
            var loadDelta = systemInfo.UnloadPressure.GetValueAsStandard() - systemInfo.LoadPressure.GetValueAsStandard();

            var compressorList = BuildCompressorList(comparison.CompressorControls, compressorSpecs, systemInfo);
            // With no fan power and efficiencies of 1, kilowatts are corrected airend horsepower ×
            // 0.746; capacity and rated pressure come from the comparison, not the control.
            compressorList.ToList().ForEach(control =>
            {
                control.RatedFullLoadAirendPower = ratedFullLoadAirendPower;
                control.Stages = GetStageCountByType(control.CompressorType);
                control.AmbientPressure = ambientPressure;
                control.LoadDelta = loadDelta;
                control.FanAuxPower = new PowerHp(decimal.Zero);
                control.MainMotorEfficiency = decimal.One;
                control.FanMotorEfficiency = decimal.One;
                control.RatedFullLoadPressure = comparison.RatedPressure;
                control.RatedFullLoadCapacity = comparison.RatedFlow;
            });
            // Passing MaxAcfm as the only extra point adds the 100 percent end of each curve; one
            // summary comes back per input.
            _compressorOutputFactory.CalculateCompressorPowerSet(compressorList, systemInfo, new List<decimal>{systemInfo.MaxAcfm})
                .ToList().ForEach(output =>
                {
                    var controlOutput = new ControlComparisonOutputControlSummary(output)
                    {
                        ControlsComparisonId = comparison.Id
                    };
                    comparisonOutput.Controls.Add(controlOutput);
                });
            // Nothing is saved when the comparison has no controls, but the empty summary is still
            // returned.
            if (comparisonOutput.Controls.Any())
            {
                await _outputRepository.SaveAsync(comparisonOutput);
            }

            return comparisonOutput;
        }

        /// <summary>
        /// Creates one input per control in list order, mapping model to Name and system volume to
        /// StorageVolume; BuildOutput fills the remaining fields.
        /// </summary>
        public IEnumerable<ControlsComparisonInput> BuildCompressorList(IEnumerable<SimulatorControl> controlList, ControlsComparisonCompressorSpecs compressor, SimulatorSystemInfo systemInfo)
        {
            var nonCentrifugalCompressorList = new List<ControlsComparisonInput>();
            controlList.ToList().ForEach(control =>
            {
                var controlsCompressor = new ControlsComparisonInput
                {
                    Name = control.Model,
                    Color = control.Color,
                    ColorIndex = control.ColorIndex,
                    ControlType = control.ControlType,
                    CompressorType = control.CompressorType,
                    StorageVolume = control.SystemVolume,
                    RatedPackageUnloadPercent = control.UnloadPowerPercent,
                    CycleTime = control.BlowDownCycleTime
                };
                controlsCompressor.RatedPackagePower = 100m;
                // A package power fixed at 100 makes unload power equal the unload percentage,
                // e.g. 25 percent gives 25.
                controlsCompressor.RatedUnloadPower = controlsCompressor.RatedPackagePower * (controlsCompressor.RatedPackageUnloadPercent / 100);
                nonCentrifugalCompressorList.Add(controlsCompressor);
            });
            return nonCentrifugalCompressorList;
        }

        /// <summary>
        /// The single-stage screw type maps to 1 and centrifugal to 3; every other string, null
        /// included, gets 2. Only a count of 1 uses the 0.5 overrun factor.
        /// </summary>
        private int GetStageCountByType(string compressorType){
            var stageCount = 2;
            switch(compressorType){
                case "Single Stage Lubricated Rotary Screw":
                    stageCount = 1;
                    break;
                case "Centrifugal":
                    stageCount = 3;
                    break;
            }
            return stageCount;
        }
    }
}
