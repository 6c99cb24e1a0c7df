/*
 * Builds the points for one project's system efficiency chart: a rated efficiency computed from
 * its compressors' specs, a measured efficiency read from its stored system summary, and four
 * fixed marker points. The one-argument Get creates a data context and passes it to the
 * two-argument Get, which does all the work. That method eagerly loads compressors with their
 * specs, then stores the list in Results and also returns it.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Linq;

namespace Belranor.AirSuite.Reporting.Audits.OverallSystemEfficiency {

    /// <summary>
    /// These attributes let design-time data source tools find Get(string) as the select method.
    /// </summary>
    [DataObject]
    public class SystemEfficiencyPoints {
        /// <summary>
        /// Null until Get runs; then it holds the list from the most recent call.
        /// </summary>
        public IList<SystemEfficiencyPoint> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<SystemEfficiencyPoint> Get(string projectId) {
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        public IList<SystemEfficiencyPoint> Get(string projectId, BelranorDataContext context) {
            // A projectId that is not a valid Guid makes this throw before any query runs.
            var id = new Guid(projectId);
            var Compressors = context.Projects
                .Include(p => p.AirAudit.Compressors.Select(c => c.CompressorSpecs))
                .FirstOrDefault(x => x.Id == id)
                .AirAudit.Compressors;

            // First throws InvalidOperationException when the project has no summary row.
            var SystemSummary = context.AuditOutputSystemSummaries.First(x => x.ProjectId == id);

            // Total package divided by total capacity, as a percentage: package 20 and 30 over
            // capacity 100 and 150 gives 50 / 250 * 100 = 20. A zero capacity total throws
            // DivideByZeroException.
            decimal RatedEfficiency = (Compressors.Sum(x => x.CompressorSpecs.RatedPackage) / Compressors.Sum(x => x.CompressorSpecs.RatedFullLoadCapacity)) * 100;

            decimal UseEfficiency = SystemSummary.AverageEfficiency;

            var Results = new List<SystemEfficiencyPoint>()
            {
                new SystemEfficiencyPoint()
                {
                    // The value is shown with two decimals and culture-dependent group separators,
                    // for example 20.00.
                    Name = $"Rated {Environment.NewLine} Efficiency{Environment.NewLine} {RatedEfficiency:n2}",
                    Efficiency = RatedEfficiency,
                    Y = Decimal.One,
                    Identifier = "Rated"
                },
                new SystemEfficiencyPoint()
                {
                    Name = $"Measured{Environment.NewLine} Efficiency{Environment.NewLine}{UseEfficiency:N2}",
                    Efficiency = UseEfficiency,
                    Y = Decimal.One,
                    Identifier = "Measured"
                },
                new SystemEfficiencyPoint()
                {
                    Name = $"Marker",
                    Efficiency = 12,
                    Y = 0
                },
                new SystemEfficiencyPoint()
                {
                    Name = $"Marker",
                    Efficiency = 24,
                    Y = 0
                },
                new SystemEfficiencyPoint()
                {
                    Name = $"Marker",
                    Efficiency = 48,
                    Y = 0
                },
                new SystemEfficiencyPoint()
                {
                    Name = $"Marker",
                    Efficiency = 96,
                    Y = 0
                }
            };
            this.Results = Results;
            return Results;
        }
    }

    /// <summary>
    /// Y is 1 for the two efficiency points and 0 for markers; only the efficiency points set
    /// Identifier.
    /// </summary>
    public class SystemEfficiencyPoint {
        public string Identifier { get; set; }
        public string Name { get; set; }
        public decimal Efficiency { get; set; }
        public decimal Y { get; set; }
    }
}
