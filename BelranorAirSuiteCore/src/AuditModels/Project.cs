/*
 * Project entity whose Copy builds a detached copy of a project and its audit graph. One id is
 * shared as the key of the project, its audit, site, utility and project customer, and it is also
 * set as AirAuditId on every data file and compressor. Data files are built first, and as they are
 * built they fill a map from old channel ids to new ones. Compressors are built after that and
 * read the map to point their power and pressure channels at the copies. Nothing is saved, and the
 * source graph is only read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>
        /// Ties the project to its owning UserProfile (UserProfile.Projects); Copy keeps both this
        /// and CustomerId as they are.
        /// </summary>
        public Guid UserProfileId { get; set; }
        public Guid CustomerId { get; set; }
        public string Name { get; set; }
        public DateTime DateModified { get; set; }
        public virtual IList<Calculator> Calculators { get; set; }
        public virtual ICollection<Simulator> Simulators { get; set; }
        /// <summary>
        /// Copy dereferences this audit and its ShiftSet, Shifts, DataFiles, Channels, Compressors,
        /// CompressorSpecs, AuditMeasurements, Site and Utility with no null checks. All of them
        /// must therefore be loaded and non-null before Copy is called. ProjectCustomer and
        /// Contacts, by contrast, may be null.
        /// </summary>
        public virtual AirAudit AirAudit { get; set; }
        public virtual ProjectCustomer ProjectCustomer { get; set; }
        public virtual ICollection<ProjectContact> Contacts { get; set; }
        public virtual ICollection<ProjectUserStatus> ProjectUserStatus { get; set; }

        #endregion

        #region Instance Methods

        /// <summary>
        /// A new project with new ids throughout (the project's own id is projectId where one is
        /// given), holding copies of the audit, the project customer and the contacts; the audit's
        /// site, utility and customer take the project's id as theirs.
        /// Each data file keeps its name and channel numbers with new channel ids, and each compressor's
        /// power and pressure channels point at the copied channels. Calculators and simulators are
        /// not copied.
        /// </summary>
        public Project Copy(Guid? projectId = null)
        {
            // One timestamp is shared, so every row created by this copy gets the same
            // DateCreated, and the project and audit get the same DateModified.
            var now = DateTime.UtcNow;
            // Passing projectId lets the caller fix the new id in advance; otherwise a fresh Guid
            // is used for the project, audit, site, utility and project customer alike.
            var id = projectId ?? Guid.NewGuid();
            // Maps each source DataFileChannelId to its new id. It is written while data files are
            // built and read while compressors are built.
            var channelIds = new Dictionary<Guid, Guid>();
            var audit = AirAudit;

            // The shift set gets its own fresh id, not the project id, and ShiftSetId is set to
            // match the navigation property below.
            var shiftSet = new ShiftSet
            {
                Id = Guid.NewGuid(),
                DateCreated = now,
                IsShiftManualOverride = audit.ShiftSet.IsShiftManualOverride,
                Shifts = audit.ShiftSet.Shifts.Select(x => new Shift
                {
                    Id = Guid.NewGuid(),
                    DateCreated = now,
                    ShiftNumber = x.ShiftNumber,
                    HoursPerShift = x.HoursPerShift,
                    DaysPerWeek = x.DaysPerWeek,
                    WeeksPerYear = x.WeeksPerYear
                }).ToList()
            };

            // The outer ToList runs every channel lambda now, so channelIds is complete before the
            // compressor lambdas below look ids up. A lazy sequence would leave the map empty at
            // that point.
            var dataFiles = audit.DataFiles.Select(x => new AuditDataFile
            {
                Id = Guid.NewGuid(),
                DateCreated = now,
                AirAuditId = id,
                FileName = x.FileName,
                LogStart = x.LogStart,
                LogEnd = x.LogEnd,
                SampleRate = x.SampleRate,
                TotalSamples = x.TotalSamples,
                DateSampleRatePartialHeader = x.DateSampleRatePartialHeader,
                StartLineIndex = x.StartLineIndex,
                ColumnUnits = x.ColumnUnits,
                Channels = x.Channels.Select(c =>
                {
                    // Each channel gets two new Guids: this one becomes its DataFileChannelId and
                    // a second becomes the header Id. If two channels share a source
                    // DataFileChannelId, the later one overwrites the mapping, and compressors
                    // follow that one.
                    channelIds[c.DataFileChannelId] = Guid.NewGuid();
                    return new DataFileChannelHeader
                    {
                        Id = Guid.NewGuid(),
                        DateCreated = now,
                        DataFileChannelId = channelIds[c.DataFileChannelId],
                        FileName = c.FileName,
                        ChannelNumber = c.ChannelNumber,
                        UnitKey = c.UnitKey,
                        Units = c.Units,
                        ChannelName = c.ChannelName
                    };
                }).ToList()
            }).ToList();

            // A compressor's power or pressure channel id that matches no copied channel is kept
            // unchanged. For example, with A mapped to X, a PowerChannelId of A becomes X, while
            // an unknown id B stays B.
            var compressors = audit.Compressors.Select(x =>
            {
                // The id is created before the object so the measurements below can take it as
                // their CompressorId.
                var compressorId = Guid.NewGuid();
                // Only DateCreated is reset here; every other value of specs is as
                // CompressorSpecs.Copy returns it.
                var specs = x.CompressorSpecs.Copy();
                specs.DateCreated = now;

                return new AuditCompressor
                {
                    Id = compressorId,
                    DateCreated = now,
                    AirAuditId = id,
                    Index = x.Index,
                    Name = x.Name,
                    Manufacturer = x.Manufacturer,
                    ModelNumber = x.ModelNumber,
                    Type = x.Type,
                    ControlType = x.ControlType,
                    CoolingType = x.CoolingType,
                    Stages = x.Stages,
                    NominalHp = x.NominalHp,
                    PowerMeasurementIncludesHp = x.PowerMeasurementIncludesHp,
                    IsStandby = x.IsStandby,
                    HasCagiCurve = x.HasCagiCurve,
                    HasCustomCurve = x.HasCustomCurve,
                    UseCagiCurve = x.UseCagiCurve,
                    UseGenericCurve = x.UseGenericCurve,
                    UseCustomCurve = x.UseCustomCurve,
                    PowerChannelId = channelIds.TryGetValue(x.PowerChannelId, out var power) ? power : x.PowerChannelId,
                    PowerReadingIncludesFanAuxPower = x.PowerReadingIncludesFanAuxPower,
                    PowerDataFileVolts = x.PowerDataFileVolts,
                    PowerDataFilePowerFactor = x.PowerDataFilePowerFactor,
                    PressureChannelId = channelIds.TryGetValue(x.PressureChannelId, out var pressure) ? pressure : x.PressureChannelId,
                    CompressorSpecs = specs,
                    AuditMeasurements = x.AuditMeasurements.Select(m => new AuditCompressorMeasurement
                    {
                        Id = Guid.NewGuid(),
                        CompressorId = compressorId,
                        Index = m.Index,
                        Name = m.Name,
                        PowerMeasurement = m.PowerMeasurement,
                        FlowMeasurement = m.FlowMeasurement,
                        PressureMeasurement = m.PressureMeasurement,
                        IsDefaultMeasurement = m.IsDefaultMeasurement
                    }).ToList()
                };
            }).ToList();

            // Calculators and Simulators start as empty lists rather than null. A null
            // ProjectCustomer stays null, and null Contacts yields an empty list.
            return new Project
            {
                Id = id,
                DateCreated = now,
                UserProfileId = UserProfileId,
                CustomerId = CustomerId,
                Name = Name,
                DateModified = now,
                Calculators = new List<Calculator>(),
                Simulators = new List<Simulator>(),
                ProjectCustomer = ProjectCustomer == null ? null : new ProjectCustomer
                {
                    Id = id,
                    DateCreated = now,
                    Name = ProjectCustomer.Name,
                    Website = ProjectCustomer.Website,
                    PhoneNumber = ProjectCustomer.PhoneNumber,
                    Address = ProjectCustomer.Address,
                    City = ProjectCustomer.City,
                    State = ProjectCustomer.State,
                    PostalCode = ProjectCustomer.PostalCode
                },
                Contacts = (Contacts ?? new List<ProjectContact>()).Select(x => new ProjectContact
                {
                    Id = Guid.NewGuid(),
                    DateCreated = now,
                    ProjectId = id,
                    Name = x.Name,
                    PhoneNumber = x.PhoneNumber,
                    Email = x.Email
                }).ToList(),
                AirAudit = new AirAudit
                {
                    Id = id,
                    DateCreated = now,
                    DateModified = now,
                    ShiftSetId = shiftSet.Id,
                    ShiftSet = shiftSet,
                    IsSufficientAuditData = audit.IsSufficientAuditData,
                    AnnualHours = audit.AnnualHours,
                    IsAuditValidForReporting = audit.IsAuditValidForReporting,
                    Site = new AuditSite
                    {
                        Id = id,
                        DateCreated = now,
                        City = audit.Site.City,
                        Elevation = audit.Site.Elevation,
                        AverageTemperature = audit.Site.AverageTemperature,
                        AverageHumidity = audit.Site.AverageHumidity
                    },
                    Utility = new AuditUtility
                    {
                        Id = id,
                        DateCreated = now,
                        Name = audit.Utility.Name,
                        BaseRate = audit.Utility.BaseRate,
                        DemandRate = audit.Utility.DemandRate
                    },
                    DataFiles = dataFiles,
                    Compressors = compressors
                }
            };
        }

        #endregion
    }
}
