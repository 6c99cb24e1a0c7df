using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// The air audit of a project. It shares its key with the project and is the principal of its
    /// site and utility, which share the same key again.
    /// </summary>
    public class AirAudit : ChildEntity, IAudit
    {
        #region Properties

        public Guid ShiftSetId { get; set; }
        public bool IsSufficientAuditData { get; set; }
        public decimal AnnualHours { get; set; }
        public bool IsAuditValidForReporting { get; set; }
        public DateTime DateModified { get; set; }
        public virtual ShiftSet ShiftSet { get; set; }
        public virtual AuditSite Site { get; set; }
        public virtual AuditUtility Utility { get; set; }
        public virtual IList<AuditDataFile> DataFiles
        {
            get => _dataFiles ?? (_dataFiles = new List<AuditDataFile>());
            set => _dataFiles = value;
        }
        public virtual IList<AuditCompressor> Compressors
        {
            get => _compressors ?? (_compressors = new List<AuditCompressor>());
            set => _compressors = value;
        }
        private IList<AuditDataFile> _dataFiles;
        private IList<AuditCompressor> _compressors;

        #endregion
    }
}
