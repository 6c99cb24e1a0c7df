using System;
using System.Collections.Generic;
using Belranor.AirSuite.Core.CalculatorModels;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Core.SimulatorModels;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// A user's project for a customer, holding its calculators and simulators.
    /// </summary>
    public class Project : BaseEntity
    {
        #region Properties

        public Guid UserProfileId { get; set; }
        public Guid CustomerId { get; set; }
        public string Name { get; set; }
        public DateTime DateModified { get; set; }
        public virtual ICollection<Calculator> Calculators { get; set; }
        public virtual ICollection<Simulator> Simulators { get; set; }
        public virtual AirAudit AirAudit { get; set; }
        public virtual ProjectCustomer ProjectCustomer { get; set; }
        public virtual ICollection<ProjectContact> Contacts { get; set; }
        public virtual ICollection<ProjectUserStatus> ProjectUserStatus { get; set; }

        #endregion
    }
}
