using System;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// One of the five fixed shifts of an audited system (Shift 1, Shift 2, Shift 3, Saturday,
    /// Sunday) with its annual hours and its average power and flow. Points are collected with
    /// AddPoint and summed up by CalculateAverages; only the results are stored.
    /// </summary>
    public class AuditSystemShift : BaseEntity
    {
        private readonly List<SystemShiftPoint> _points = new List<SystemShiftPoint>();
        private readonly decimal _annualHoursPerPoint;

        public AuditSystemShift()
        {
        }

        /// <summary>
        /// annualHoursPerPoint is the share of a year that one sample stands for.
        /// </summary>
        public AuditSystemShift(Guid projectId, int index, string shiftName, decimal annualHoursPerPoint)
        {
            ProjectId = projectId;
            Index = index;
            ShiftName = shiftName;
            _annualHoursPerPoint = annualHoursPerPoint;
        }

        public Guid ProjectId { get; set; }
        /// <summary>
        /// 1 to 5, in the order Shift 1, Shift 2, Shift 3, Saturday, Sunday.
        /// </summary>
        public int Index { get; set; }
        public string ShiftName { get; set; }
        public decimal AnnualHours { get; set; }
        public decimal AveragePower { get; set; }
        public decimal AverageFlow { get; set; }

        /// <summary>
        /// Adds a sample that falls in this shift; each sample adds its share to AnnualHours.
        /// </summary>
        public void AddPoint(SystemShiftPoint point)
        {
            _points.Add(point);
            AnnualHours += _annualHoursPerPoint;
        }

        /// <summary>
        /// Averages the power and flow of the added samples; a shift without samples gets zero.
        /// </summary>
        public void CalculateAverages()
        {
            AveragePower = _points.Any() ? _points.Average(x => x.Power) : 0m;
            AverageFlow = _points.Any() ? _points.Average(x => x.Flow) : 0m;
        }
    }
}
