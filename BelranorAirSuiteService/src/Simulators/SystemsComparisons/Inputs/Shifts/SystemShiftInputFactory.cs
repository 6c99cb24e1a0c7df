/*
 * Builds the list of shift inputs that a system comparison is evaluated against. It works in one
 * of two ways. In audit mode, every cached audit point becomes one shift with its own timestamp
 * and a flow converted from scfm to acfm. In manual mode, every user-entered shift becomes one
 * input, and its flow is converted only when it was not entered in acfm. Audit mode depends on the
 * point cache having been loaded for the project beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.Simulators.SystemComparisons.Output;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Repository.Interfaces;
using Belranor.AirSuite.Service.Audits.Shifts;
using Belranor.AirSuite.Service.Services.Calculators;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.AnnualHours;
using Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Sites;

namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Inputs.Shifts
{
    public class SystemShiftInputFactory : ISystemShiftInputFactory
    {
        private readonly IStandardActualFlowHelper _flowHelper;
        private readonly IAnnualHoursCalculator _annualHoursCalculator;
        private readonly IAuditOutputSystemPointCache _systemPointsCache;
        private readonly IAuditOutputSystemSummaryRepository _summaryRepository;
        private readonly IAuditShiftMapper _auditShiftMapper;

        public SystemShiftInputFactory(IStandardActualFlowHelper flowHelper,
            IAnnualHoursCalculator annualHoursCalculator,
            IAuditOutputSystemPointCache systemPointsCache, IAuditOutputSystemSummaryRepository summaryRepository, 
            IAuditShiftMapper auditShiftMapper)
        {
            _flowHelper = flowHelper;
            _annualHoursCalculator = annualHoursCalculator;
            _systemPointsCache = systemPointsCache;
            _summaryRepository = summaryRepository;
            _auditShiftMapper = auditShiftMapper;
        }

        /// <summary>
        /// Shifts will have a flow in standard. If user specifies a flow in scfm, then user needs to enter the site conditions which will 
        /// be used to get the flow in actual.
        /// </summary>
        public async Task<IList<ISystemShiftInput>> GetShiftsAsync(Core.SimulatorModels.SystemComparisons.SystemShiftSet shiftSet,
            ISystemSiteInput site, 
            Guid projectId, 
            IPressure ambientSaturatedVaporPressure, IPressure ambientAtmosphericPressure)
        {
            var inputShifts = new List<ISystemShiftInput>();
            if (shiftSet.IsUsingAuditData)
            {
                // GetCached throws ArgumentException unless the cache was loaded for this project,
                // so callers must load it first.
                var points = _systemPointsCache.GetCached(projectId);
                var summary = await _summaryRepository.GetByProjectIdAsync(projectId);
                // Annual hours are worked out once from the summary and the point count, and every
                // point then shares that value.
                var annualHours = await _annualHoursCalculator.CalculateAnnualHoursAsync(projectId, summary, points.Count);
                foreach (var point in points)
                {
                    // A point's time is its sample number times the sample rate in seconds after
                    // the log start. For example, sample 30 at a rate of 2 falls 60 seconds after
                    // LogStartDate.
                    var dateTime = summary.LogStartDate.AddSeconds(point.SampleNumber * summary.SampleRate);
                    var auditSystemShift = _auditShiftMapper.GetSystemShiftPoint(dateTime);
                    // Audit running-average flow is always treated as scfm and converted at the
                    // site temperature.
                    var flow = ConvertToAcfm(point.RunningAverageFlow, ambientSaturatedVaporPressure, ambientAtmosphericPressure, site.Temperature);
                    // The sample rate serves as the shift duration, so each point stands for one
                    // sampling interval.
                    var inputShift = new SystemShiftInput(point.SampleNumber, flow, annualHours, summary.SampleRate, dateTime, auditSystemShift);
                    inputShifts.Add(inputShift);
                }
            }
            else
            {
                foreach (var shift in shiftSet.Shifts)
                {
                    // Flow entered in acfm is used as it is. Any other unit type goes through the
                    // scfm-to-acfm conversion.
                    var flow = shiftSet.FlowUnitTypeId == (int)Core.Enums.Calculations.FlowUnitTypes.Acfm
                        ? new Core.Units.Flow.FlowAcfm(shift.RequiredFlow)
                        : ConvertToAcfm(shift.RequiredFlow, ambientSaturatedVaporPressure, ambientAtmosphericPressure, site.Temperature);

                    var annualHours = _annualHoursCalculator.CalculateAnnualHours(shift);
                    // Duration is hours times 3600. For example, an 8-hour shift becomes 28800
                    // seconds. Manual shifts all carry today's date and a new Shift1 mapping.
                    var inputShift = new SystemShiftInput(shift.Index, flow, annualHours, (shift.HoursPerShift * 3600), DateTime.Today, new Shift1());

                    inputShifts.Add(inputShift);
                }
            }
            return inputShifts;
        }

        /// <summary>
        /// Wraps the number as scfm and asks the flow helper for the actual flow at the given vapor
        /// pressure, atmospheric pressure and temperature. The cast throws InvalidCastException if
        /// the helper returns some flow type other than FlowAcfm.
        /// </summary>
        private Core.Units.Flow.FlowAcfm ConvertToAcfm(decimal requiredFlow, IPressure ambientSaturatedVaporPressure, IPressure ambientAtmosphericPressure, Core.Units.Temperature.ITemperature temperature)
        {
            var flowScfm = new Core.Units.Flow.FlowScfm(requiredFlow);
            return (Core.Units.Flow.FlowAcfm)_flowHelper.CalculateActualFlow(
                                                flowScfm,
                                                ambientSaturatedVaporPressure,
                                                ambientAtmosphericPressure,
                                                // Using zero for discharge pressure because we use pair vapor pressure above.
                                                new PressurePoundsPerSquareInch(0),
                                                temperature);
        }
    }
}
