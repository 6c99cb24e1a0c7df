/*
 * One bucket of a histogram over a project's values. The constructor truncates the bounds and
 * builds labels, and callers then fill Points and call SetPercentage, Calculate and SetCumulative.
 * Calculate must follow SetPercentage, because HoursPerWeek is read from Percent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.Core.ReportingModels
{
    public class HistogramBar : BaseEntity
    {
        public HistogramBar()
        { }

        public HistogramBar(decimal minimum, decimal maximum, Guid projectId, int unitsId)
        {
            ProjectId = projectId;
            UnitsId = unitsId;
            // The cast drops the fraction toward zero, so 12.9 becomes 12 and -3.7 becomes -3.
            Minimum = (int)minimum;
            Maximum = (int)maximum;
            Points = new List<decimal>();

            CategoryLabel = $"{Minimum}                     to                      {Maximum}";
            ConciseCategoryLabel = $"{Minimum}-{Maximum}";

        }

        public Guid ProjectId { get; set; }

        public int UnitsId { get; set; }

        public int Minimum { get; set; }

        public int Maximum { get; set; }

        public string CategoryLabel { get; set; }

        public string ConciseCategoryLabel { get; set; }

        public IList<decimal> Points { get; set; }

        public decimal Percent { get; set; }

        public decimal Average { get; set; }

        public decimal Cumulative { get; set; }

        public decimal HoursPerWeek { get; set; }

        public void SetPercentage(int pointsCount)
        {
            // Gives this bar's share of all points: 25 of 200 gives 12.5. A pointsCount of 0
            // throws DivideByZeroException.
            Percent = (Points.Count / (decimal)pointsCount) * 100;
        }

        public void Calculate()
        {
            // An empty bar gets 0 instead of the exception that Average throws on an empty
            // sequence. A Percent of 12.5 then gives 21 hours.
            Average = Points.Any() ? Points.Average() : 0;
            HoursPerWeek = (Percent / 100) * 168; //168 hours in a week.
        }

        public void SetCumulative(decimal cumulative)
        {
            Cumulative = cumulative;
        }
    }
}
