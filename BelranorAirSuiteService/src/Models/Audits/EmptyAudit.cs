/*
 * Supplies one shared audit with no project, utility, site or data: every ID is Guid.Empty, the
 * file and compressor lists are empty, and only the shift set has content, built in the private
 * constructor. Create hands out a single lazily built instance, so anything assigned to its
 * Utility, Site or ShiftSet is seen by every later caller.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Service.Models.Audits
{
    public class EmptyAudit : IAudit
    {
        private static EmptyAudit _instance;

        private EmptyAudit()
        {
            ShiftSet = new ShiftSet();
            ShiftSet.AddPlaceholders(5);
            ShiftSet.SetDefaultShift();
        }

        public static EmptyAudit Create()
        {
            // The first call builds the instance and stores it through the assignment inside ??;
            // every later call returns that same object.
            return _instance ?? (_instance = new EmptyAudit());
        }

        public Guid ProjectId => Guid.Empty;
        public Guid AuditUtilityId => Guid.Empty;
        public Guid AuditSiteId => Guid.Empty;
        public Guid ShiftSetId => Guid.Empty;
        public AuditUtility Utility { get; set; }
        public AuditSite Site { get; set; }
        public ShiftSet ShiftSet { get; set; }
        /// <summary>
        /// Each read of DataFiles or Compressors builds a new empty list, so items a caller adds to
        /// it are gone on the next read.
        /// </summary>
        public IList<AuditDataFile> DataFiles => Enumerable.Empty<AuditDataFile>().ToList();
        public IList<AuditCompressor> Compressors => Enumerable.Empty<AuditCompressor>().ToList();
        public bool IsIncompatibleFiles => false;
        public IList<IDataFile> GetDataFiles() { return Enumerable.Empty<IDataFile>().ToList(); }
    }
}
