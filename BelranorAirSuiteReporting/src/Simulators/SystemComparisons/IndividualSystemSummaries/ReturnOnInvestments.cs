using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.IndividualSystemSummaries
{
    /// <summary>
    /// Report data source with a system's return on investment, year by year over its life cycle.
    /// </summary>
    [DataObject]
    public class ReturnOnInvestments
    {
        public IList<ReturnOnInvestment> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<ReturnOnInvestment> Get(string systemId)
        {
            var context = new BelranorDataContext();
            return Get(systemId, context);
        }

        public IList<ReturnOnInvestment> Get(string systemId, BelranorDataContext context)
        {
            var result = GetReturnOnInvestments(new Guid(systemId), context);
            Results = result;
            return result;
        }

        /// <summary>
        /// Years 0 to the life cycle rounded to whole years (midpoint to even); year n nets n annual
        /// savings less the one-time cost. Example: 20000 one-time and 8000 a year give -20000,
        /// -12000, -4000, 4000 ... First throws when the system has no output.
        /// </summary>
        public static List<ReturnOnInvestment> GetReturnOnInvestments(Guid systemId, BelranorDataContext context)
        {
            var system = context.SystemComparisonOutputSystems.First(x => x.SystemId == systemId);
            var years = (int)Math.Round(system.LifeCycleYears, 0);

            return Enumerable.Range(0, years + 1)
                .Select(year => new ReturnOnInvestment(system.SystemId, system.SystemName, year, system.AnnualSavings * year - system.OneTimeCost))
                .ToList();
        }
    }
}
