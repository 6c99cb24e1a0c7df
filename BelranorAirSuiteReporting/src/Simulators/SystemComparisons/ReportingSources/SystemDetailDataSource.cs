/*
 * Builds one report detail row for each stored comparison output of a given system id. Each output
 * is joined with its project, the system entity, that entity's site and utility, the compressor
 * cost totals and a user profile that supplies the performed-by fields. The string overload parses
 * the id and opens a data context; the context overload also keeps the rows in Results. The
 * SystemDetail constructor copies its values as given, except that relative humidity is turned
 * from a percentage into a fraction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Simulators.SystemComparisons.ReportingSources
{
    [DataObject]
    public class SystemDetails
    {
        public IList<SystemDetail> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<SystemDetail> Get(string systemId)
        {
            var context = new BelranorDataContext();
            return Get(systemId, context);
        }

        public IList<SystemDetail> Get(string systemId, BelranorDataContext context)
        {
            var id = new Guid(systemId);
            var systems = GetDetails(context, id);
            Results = systems;
            return systems;
        }

        public static List<SystemDetail> GetDetails(BelranorDataContext context, Guid id)
        {
            // Every output with this system id becomes one row; if none match, an empty list is
            // returned.
            var outputs = context.SystemComparisonOutputSystems.Where(x => x.SystemId == id).ToList();
            // Takes the first profile whose Id differs from the fixed Guid. If there is none, user
            // is null, the company becomes null and the name concatenation yields a single space,
            // because null strings concatenate as empty.
            var user = context.UserProfiles.FirstOrDefault(x => x.Id != new Guid("7176EA37-1B16-E811-9E1B-5CF37088D7FB"));

            var data = new List<SystemDetail>();

            foreach (var system in outputs)
            {

                // Project and system are fetched for each output; First throws if the project, a
                // simulator with a SystemComparison, or the matching system is missing.
                var project = context.Projects.First(x => x.Id == system.ProjectId);
                var entitySystem = project.Simulators.First(x => x.SystemComparison != null).SystemComparison.Systems.First(x => x.Id == system.SystemId);

                // Base systems get their own table title so the report can tell them apart from
                // the alternatives.
                var tableHeader = entitySystem.IsBaseSystem ? "Base System Details" : "System Details";

                // Costs are summed over every compressor of the system; a system without
                // compressors gives 0.
                var equipmentCost = entitySystem.Compressors.Sum(x => x.EquipmentCost);
                var installationCost = entitySystem.Compressors.Sum(x => x.InstallationCost);

                // Arguments are positional and many neighbouring ones are decimals, so their order
                // must match the constructor exactly: BaseRate lands in EnergyRate, DemandRate in
                // DemandCharge and SystemVolume in StorageVolume. DateTime.Today stamps the row
                // with the local date at build time.
                var detail = new SystemDetail(system.SystemId, project.Name, system.SystemName, entitySystem.Description, DateTime.Today, entitySystem.Site.AverageTemperature, entitySystem.Site.AverageHumidity,
                    entitySystem.Site.Elevation, entitySystem.Utility.Name, entitySystem.Utility.BaseRate, entitySystem.Utility.DemandRate, system.DataType, system.AnnualHours,
                    entitySystem.SystemVolume, system.AveragePressure, user?.CompanyName, (user?.FirstName + " " + user?.LastName),
                    system.SequenceMode, tableHeader, equipmentCost, installationCost, system.AnnuaKiloWattHours, system.PeakDemand);

                data.Add(detail);
            }


            return data;
        }

    }
    /// <summary>
    /// Flat row bound by the detail table; the cost, demand and energy totals have no setter and
    /// are fixed at construction.
    /// </summary>
    public class SystemDetail
    {
        public SystemDetail(Guid systemId, string projectName, string systemName, string systemDescription, DateTime reportDate, decimal siteTemperature, decimal siteRelativeHumidity, decimal siteElevation, string utilityCompanyName, decimal energyRate, decimal demandCharge, string simulationType, decimal annualOperatingHours, decimal storageVolume, decimal averagePressure, string performedByCompany, string performedByCustomer, string sequenceMode, string tableHeader, decimal equipmentCost, decimal installationCost, decimal annualKiloWattHours, decimal peakDemand)
        {
            SystemId = systemId;
            ProjectName = projectName;
            SystemName = systemName;
            SystemDescription = systemDescription;
            ReportDate = reportDate;
            SiteTemperature = siteTemperature;
            // Stored as a fraction for percent formatting: 45 becomes 0.45.
            SiteRelativeHumidity = siteRelativeHumidity/100;
            SiteElevation = siteElevation;
            UtilityCompanyName = utilityCompanyName;
            EnergyRate = energyRate;
            DemandCharge = demandCharge;
            SimulationType = simulationType;
            AnnualOperatingHours = annualOperatingHours;
            StorageVolume = storageVolume;
            AveragePressure = averagePressure;
            PerformedByCompany = performedByCompany;
            PerformedByCustomer = performedByCustomer;
            SequenceMode = sequenceMode;
            TableHeader = tableHeader;
            EquipmentCost = equipmentCost;
            InstallationCost = installationCost;
            AnnualKiloWattHours = annualKiloWattHours;
            PeakDemand = peakDemand;
        }

        public string TableHeader { get; set; }
        public Guid SystemId { get; set; }
        public string ProjectName { get; set; }
        public string SystemName { get; set; }
        public string SystemDescription { get; set; }
        public DateTime ReportDate { get; set; }
        public decimal SiteTemperature { get; set; }
        public decimal SiteRelativeHumidity { get; set; }
        public decimal SiteElevation { get; set; }
        public string UtilityCompanyName { get; set; }
        public decimal EnergyRate { get; set; }
        public decimal DemandCharge { get; }
        public string SimulationType { get; set; }
        public decimal AnnualOperatingHours { get; set; }
        public decimal StorageVolume { get; set; }
        public decimal AveragePressure { get; set; }
        public string PerformedByCompany { get; set; }
        public string PerformedByCustomer { get; set; }
        public string SequenceMode { get; set; }
        public decimal EquipmentCost { get; }
        public decimal InstallationCost { get; }
        public decimal AnnualKiloWattHours { get; }
        public decimal PeakDemand { get; }
    }
}
