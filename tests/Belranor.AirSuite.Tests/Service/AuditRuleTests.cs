using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Belranor.AirSuite.Core.AppDataFiles;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.AppDataFiles;
using Belranor.AirSuite.Service.Audits;
using Belranor.AirSuite.Service.Audits.Channels;
using Belranor.AirSuite.Service.Audits.Compressors;
using Belranor.AirSuite.Service.Audits.Shifts;
using Belranor.AirSuite.Service.Audits.Sites;
using Xunit;

namespace Belranor.AirSuite.Tests.Service
{
    /// <summary>
    /// The rules the audit output rests on: the flow curve of each control type, the off
    /// rule, the demand windows and the fixed shift windows.
    /// </summary>
    public class AuditRuleTests
    {
        private static readonly AuditOutputTests.AuditGraph Graph = new AuditOutputTests.AuditGraph();

        /// <summary>
        /// Percent of the 100 acfm rating at a percent of rated airend power; the compressor is
        /// loaded from 70% and unloads at 20% of airend power.
        /// </summary>
        [Theory]
        [InlineData("Load/Unload", 69.9, 0)]
        [InlineData("Load/Unload", 70, 100)]
        // 40 / (82 - 20) per percent above unload up to 82, then 10/3 per percent to 100.
        [InlineData("Inlet Modulation With Blow Down", 51, 20)]
        [InlineData("Inlet Modulation With Blow Down", 91, 70)]
        [InlineData("Inlet Modulation With Blow Down", 101, 100)]
        [InlineData("Inlet Modulation No Blow Down", 70, 0)]
        [InlineData("Inlet Modulation No Blow Down", 85, 50)]
        // 40 / (60 - 20) per percent above unload up to 60, 40 to 50 by 62, then 50/38 per percent.
        [InlineData("Variable Displacement", 20, 0)]
        [InlineData("Variable Displacement", 40, 20)]
        [InlineData("Variable Displacement", 61, 45)]
        [InlineData("Variable Displacement", 81, 75)]
        // 0.8 per percent up to 25, then 80/75 per percent to 100.
        [InlineData("Variable Speed Drive", 20, 0)]
        [InlineData("Variable Speed Drive", 25, 20)]
        [InlineData("Variable Speed Drive", 62.5, 60)]
        // Power - 3 from 40 to 53 (the inverse of its power curve), flow = power from 60.
        [InlineData("Variable Speed With Var. Displacement", 45, 42)]
        [InlineData("Variable Speed With Var. Displacement", 52, 49)]
        [InlineData("Variable Speed With Var. Displacement", 80, 80)]
        [InlineData("Three Step", 34.9, 0)]
        [InlineData("Three Step", 35, 50)]
        [InlineData("Three Step", 70, 100)]
        // Steps at 90, 70 and 50, and 25% down to 3 below the unload percent.
        [InlineData("Five Step", 90, 100)]
        [InlineData("Five Step", 70, 75)]
        [InlineData("Five Step", 50, 50)]
        [InlineData("Five Step", 17, 25)]
        [InlineData("Five Step", 16.9, 0)]
        [InlineData("On/Off", 39.9, 0)]
        [InlineData("On/Off", 40, 100)]
        public void FlowCurve_GivesThePercentOfRatedFlowForEachControlType(string controlType, double powerPercent, double percentOfRatedFlow)
        {
            var compressor = new NonCentrifugalCompressor(AuditOutputTests.Compressor("C", 0, controlType, 100m));
            var calculator = Graph.Container.Resolve<IFlowCalculatorFactory>().GetFlowCalculator(compressor);

            Assert.Equal((decimal)percentOfRatedFlow, calculator.CalculateAcfm(compressor, powerPercent), 10);
        }

        /// <summary>
        /// A custom curve is read between its corrected points: at rated pressure, no fan power and
        /// a 100% motor, 14.92, 44.76 and 74.6 kW are 20, 60 and 100 hp.
        /// </summary>
        [Fact]
        public void CustomCurve_InterpolatesBetweenMeasuredPoints()
        {
            var auditCompressor = AuditOutputTests.Compressor("C", 0, "Load/Unload", 100m);
            auditCompressor.UseCustomCurve = true;
            auditCompressor.Measurements = new List<CompressorMeasurement>
            {
                new CompressorMeasurement { Name = "Minimum Flow", PowerMeasurement = 14.92m, FlowMeasurement = 20, PressureMeasurement = 100 },
                new CompressorMeasurement { Name = "Middle", PowerMeasurement = 44.76m, FlowMeasurement = 60, PressureMeasurement = 100 },
                new CompressorMeasurement { Name = "Full Load", PowerMeasurement = 74.6m, FlowMeasurement = 100, PressureMeasurement = 100 },
            };
            var compressor = new NonCentrifugalCompressor(auditCompressor);
            var calculator = Graph.Container.Resolve<IFlowCalculatorFactory>().GetFlowCalculator(compressor);

            Assert.Equal(new[] { 80m, 0m, 100m }, new[] { 80d, 10d, 100d }.Select(x => Math.Round(calculator.CalculateAcfm(compressor, x), 10)));
        }

        /// <summary>
        /// A custom curve with a (flow, power) point given twice keeps the point once and is still
        /// read between its points: at 80% power (59.68 kW) it gives 80 acfm.
        /// </summary>
        [Fact]
        public void CustomCurve_WithARepeatedPoint_StillInterpolates()
        {
            var auditCompressor = AuditOutputTests.Compressor("C", 0, "Load/Unload", 100m);
            auditCompressor.UseCustomCurve = true;
            auditCompressor.Measurements = new List<CompressorMeasurement>
            {
                new CompressorMeasurement { Name = "Minimum Flow", PowerMeasurement = 14.92m, FlowMeasurement = 20, PressureMeasurement = 100 },
                new CompressorMeasurement { Name = "Middle", PowerMeasurement = 44.76m, FlowMeasurement = 60, PressureMeasurement = 100 },
                new CompressorMeasurement { Name = "Middle again", PowerMeasurement = 44.76m, FlowMeasurement = 60, PressureMeasurement = 100 },
                new CompressorMeasurement { Name = "Full Load", PowerMeasurement = 74.6m, FlowMeasurement = 100, PressureMeasurement = 100 },
            };
            var compressor = new NonCentrifugalCompressor(auditCompressor);
            var calculator = Graph.Container.Resolve<IFlowCalculatorFactory>().GetFlowCalculator(compressor);

            Assert.Equal(80m, Math.Round(calculator.CalculateAcfm(compressor, 80d), 10));
        }

        /// <summary>
        /// A sample is off below the minimum running power (3% of the 100 hp airend, 2.238 kW) or
        /// at a pressure of 0 psig or less; an off sample has no flow but keeps its power.
        /// </summary>
        [Fact]
        public async Task OffRule_BelowMinimumRunningPowerOrWithoutPressure()
        {
            var projectId = Guid.NewGuid();
            var power = new DataFileChannelHeader { DataFileChannelId = Guid.NewGuid(), Units = "kW" };
            var pressure = new DataFileChannelHeader { DataFileChannelId = Guid.NewGuid(), Units = "psig" };
            var store = Graph.Store<IList<ChannelValue>>();
            store.WriteData(new AuditChannelDataFile(projectId, power.DataFileChannelId, new[] { 2.238m, 2.2m, 74.6m, 74.6m }.Select(x => new ChannelValue { SampleValue = x }).ToList()));
            store.WriteData(new AuditChannelDataFile(projectId, pressure.DataFileChannelId, new[] { 100m, 100m, 0m, -1m }.Select(x => new ChannelValue { SampleValue = x }).ToList()));
            var auditCompressor = AuditOutputTests.Compressor("C", 0, "Load/Unload", 100m);
            auditCompressor.AirAuditId = projectId;
            var site = Graph.Container.Resolve<ISiteConditionsFactory>().GetSiteConditions(new AuditSite());

            var channel = await Graph.Container.Resolve<INonCentrifugalOutputChannelFactory>().BuildOutputChannel(new NonCentrifugalCompressor(auditCompressor),
                pressure, power, site, 4, new DateTime(2024, 1, 1), 10, new AuditUtility(), 1m);

            Assert.Equal(new[] { true, false, false, false }, channel.DataPoints.Select(x => x.IsCompressorRunning));
            Assert.Equal((0m, 74.6m, 0m), (channel.DataPoints[2].Scfm, channel.DataPoints[2].PackageKilowatts, channel.DataPoints[3].Pressure));
        }

        /// <summary>
        /// Amps AC become kW as amps × volts × power factor × 1.73 / 1000; "KW" in any case passes
        /// through.
        /// </summary>
        [Fact]
        public void PowerReading_AmpsAcToKiloWatts()
        {
            var factory = Graph.Container.Resolve<IPowerReadingConverterFactory>();

            Assert.Equal(67.643m, factory.GetPowerReadingConverter("Amps AC", 460m, 0.85m).CalculatePower(100m).GetValueAsKiloWatts());
            Assert.Equal(100m, factory.GetPowerReadingConverter("KW", 0m, 0m).CalculatePower(100m).GetValueAsKiloWatts());
        }

        /// <summary>
        /// At 10 s samples the window is 12 samples: a running sample counts once 12 running
        /// samples stand before it and after it, and a stop starts the count again.
        /// </summary>
        [Fact]
        public void MinimumDemand_CountsOnlySamplesHeldThroughTheWindow()
        {
            var calculator = Graph.Container.Resolve<IMinimumDemandCalculator>();
            calculator.Initialize(10);
            // 5s fill the first window; 2 is stopped one sample short of counting; 3 counts.
            var run = Enumerable.Repeat(5m, 12).Concat(new[] { 2m }).Concat(Enumerable.Repeat(8m, 11)).Cast<decimal?>()
                .Concat(new decimal?[] { null })
                .Concat(Enumerable.Repeat(8m, 12).Concat(new[] { 3m }).Concat(Enumerable.Repeat(8m, 12)).Cast<decimal?>());
            foreach (var value in run)
            {
                calculator.UpdateMinimumDemand(value.HasValue, value ?? 0, value ?? 0, value ?? 0);
            }

            Assert.Equal((3m, 3m, 3m), (calculator.GetPowerResult(), calculator.GetPressureResult(), calculator.GetFlowResult()));
        }

        /// <summary>
        /// At 60 s samples the window is 15 samples; the highest window's mean and its first
        /// sample's time are kept. A log shorter than the window gives the mean of all of it.
        /// </summary>
        [Fact]
        public void MaximumDemand_TakesTheHighestFifteenMinuteMean()
        {
            var logStart = new DateTime(2024, 1, 1, 8, 0, 0);
            var calculator = Graph.Container.Resolve<IMaximumDemandCalculator>();
            calculator.Initialize(60, logStart);
            var powers = Enumerable.Repeat(100m, 15).Concat(Enumerable.Repeat(200m, 15)).Concat(Enumerable.Repeat(300m, 5)).ToList();
            for (var i = 0; i < powers.Count; i++)
            {
                calculator.UpdateMaximumDemand(powers[i], i);
            }

            var shortLog = Graph.Container.Resolve<IMaximumDemandCalculator>();
            shortLog.Initialize(60, logStart);
            shortLog.UpdateMaximumDemand(100m, 0);
            shortLog.UpdateMaximumDemand(200m, 1);

            // Samples 20-34: (10 × 200 + 5 × 300) / 15.
            Assert.Equal(3500m / 15, calculator.GetResult(), 10);
            Assert.Equal((logStart.AddMinutes(20), 150m), (calculator.GetMaximumDemandStartTime(), shortLog.GetResult()));

            // Initialised again (a new system or run), it no longer holds the earlier peak.
            calculator.Initialize(60, logStart);
            for (var i = 0; i < 15; i++)
            {
                calculator.UpdateMaximumDemand(50m, i);
            }
            Assert.Equal(50m, calculator.GetResult());
        }

        /// <summary>
        /// At 60 s samples the window is 5 samples; the first full window's mean fills the samples
        /// before it.
        /// </summary>
        [Fact]
        public void RunningAverage_IsTheFiveMinuteMean()
        {
            var calculator = Graph.Container.Resolve<IRunningAverageCalculator>();
            calculator.Initialize(60);
            for (var i = 1; i <= 7; i++)
            {
                calculator.CalculateAverageAtPoint(i, 10 * i);
            }

            Assert.Equal(new[] { 3m, 3m, 3m, 3m, 3m, 4m, 5m }, calculator.GetAverageFlow());
            Assert.Equal(new[] { 30m, 30m, 30m, 30m, 30m, 40m, 50m }, calculator.GetAveragePressure());
        }

        /// <summary>
        /// Weekdays 7 AM-3 PM Shift 1, 3 PM-11 PM Shift 2, 11 PM-7 AM Shift 3; Saturday runs from
        /// Friday 11 PM, Sunday from Saturday 11 PM, each for 24 hours. 1 January 2024 is a Monday.
        /// </summary>
        [Theory]
        [InlineData("2024-01-01 06:59:59", "Shift3")]
        [InlineData("2024-01-01 07:00:00", "Shift1")]
        [InlineData("2024-01-01 15:00:00", "Shift2")]
        [InlineData("2024-01-01 23:00:00", "Shift3")]
        [InlineData("2024-01-05 23:00:00", "ShiftSaturday")]
        [InlineData("2024-01-06 23:00:00", "ShiftSunday")]
        [InlineData("2024-01-07 23:00:00", "Shift3")]
        public void ShiftWindows_MapSampleTimesToTheFixedShifts(string sampleTime, string shift)
        {
            var mapper = Graph.Container.Resolve<IAuditShiftMapper>();

            Assert.Equal(shift, mapper.GetSystemShiftPoint(DateTime.Parse(sampleTime)).GetType().Name);
        }
    }
}
