/*
 * Builds a simulator control comparison report for a data-bound page. Get parses the entity id,
 * loads the matching simulator without change tracking, and fills two row lists from its control
 * comparison. FormatControlDetails yields one detail row per configured control in ControlIndex
 * order. FormatDataPoints flattens the data points of the first output's controls into chart rows.
 * Get fills and returns a new instance rather than this one, so callers read the lists from the
 * returned object.
 */
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Reporting.Simulators.Tables;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Simulators
{

    /// <summary>
    /// DataObject and the Select-typed DataObjectMethod mark the class and Get as a select data
    /// source for design-time data-binding tools.
    /// </summary>
    [DataObject]
    public class ControlsComparisonReport
    {
        private BelranorDataContext _context;

        /// <summary>
        /// Guid.Parse throws on a null or malformed id. When no simulator matches, or it has no
        /// control comparison, both list properties on the returned report stay null.
        /// </summary>
        [DataObjectMethod(DataObjectMethodType.Select)]
        public ControlsComparisonReport Get(string entityId)
        {
            var results = new ControlsComparisonReport();
            Guid comparisonGuid = Guid.Parse(entityId);

            _context = new BelranorDataContext();

            var sim = _context.Simulators.AsNoTracking().FirstOrDefault(s => s.Id == comparisonGuid);
            if (sim != null)
            {
                SimulatorControlComparison ctrlComp = sim.ControlComparison;

                if (ctrlComp != null)
                {
                    results.CompressorDetails = FormatControlDetails(ctrlComp);
                    results.CompressorDataPoints = FormatDataPoints(ctrlComp);
                
                    _context.Dispose();
                }
            }   

                
         

            return results;
        }

        /// <summary>
        /// Only the first output's Controls are read, and with no outputs the result is empty. Each
        /// data point of each control becomes one row, so two controls of five points give ten
        /// rows, each tagged with its control's ColorIndex as OrderNumber and its Id as
        /// SimulatorId.
        /// </summary>
        private IEnumerable<CompressorPowerResult> FormatDataPoints(SimulatorControlComparison currentVersion)
        {
            IEnumerable<ControlComparisonOutputControlSummary> controlSummaries = new List<ControlComparisonOutputControlSummary>();

            var firstOrDefault = currentVersion.Outputs.FirstOrDefault();
            if (firstOrDefault != null)
            {
                controlSummaries = firstOrDefault.Controls;
            }

            var compressorResults = new List<CompressorPowerResult>();

            controlSummaries.ToList().ForEach(control =>
            {
                control.DataPoints.ToList().ForEach(point =>
                {
                    // An Scfm of exactly 0.1 is reported as a flow of 0; any other value passes
                    // through unchanged.
                    compressorResults.Add(new CompressorPowerResult
                    {
                        OrderNumber = control.ColorIndex,
                        CompressorName = control.Name,
                        Flow = point.Scfm == 0.1m ? 0 : point.Scfm,
                        PowerValue = point.PackageKilowatts,
                        PowerPercentagePoint = point.PowerPercentage,
                        FlowPercentagePoint = point.FlowPercentage,
                        SimulatorId = control.Id
                    });
                });
            });

            return compressorResults;
        }

        /// <summary>
        /// Yields one detail row per entry of Controls, sorted by ControlIndex. That index fills
        /// both SortIndex and ColorIndex, so rows sort and colour by the same key.
        /// </summary>
        private IEnumerable<ControlDetail> FormatControlDetails(SimulatorControlComparison currentVersion)
        {

            var compressorDetails = new List<ControlDetail>();

            IEnumerable<ControlComparisonOutputControlSummary> controlSummaries = new List<ControlComparisonOutputControlSummary>();

            var firstOrDefault = currentVersion.Outputs.FirstOrDefault();
            if (firstOrDefault != null)
            {
                controlSummaries = firstOrDefault.Controls;
            }

            currentVersion.Controls.OrderBy(x=>x.ControlIndex).ToList().ForEach(control => {

                var summaryControl = controlSummaries.FirstOrDefault(c => c.ControlId == control.Id);

                compressorDetails.Add(new ControlDetail
                {
                    SortIndex = control.ControlIndex,
                    Name = control.Model,
                    UnloadPowerPercent = control.UnloadPowerPercent,
                    Color = control.Color,
                    ColorIndex = control.ControlIndex,
                    SystemVolume = control.SystemVolume,
                    CompressorType = control.CompressorType,
                    ControlType = control.ControlType,
                    BlowDownCycleTime = control.BlowDownCycleTime,

                });
            });

            return compressorDetails;
        }


        /// <summary>
        /// Stays null until Get fills it on the instance it returns.
        /// </summary>
        public IEnumerable<CompressorPowerResult> CompressorDataPoints { get; set; }

        public IEnumerable<ControlDetail> CompressorDetails { get; set; }

    }
}
