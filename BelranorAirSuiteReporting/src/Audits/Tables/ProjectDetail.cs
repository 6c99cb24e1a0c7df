/*
 * Builds the single row of project, customer, site, utility and account text shown in an audit
 * report. The public Get overloads turn a project id string into a Guid, and GetDetails does the
 * work: it loads the project, its system summary, up to two contacts and a user profile, then
 * formats every value as display text. The row is returned in a one-item list and also kept in
 * Results. The DataObject attributes let a data-bound control call Get as its select method.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Reporting.Audits.Tables
{
    using System.Linq;

    /// <summary>
    /// Every value is already formatted text, so a report can show fields without converting them.
    /// </summary>
    public class ProjectDetail
    {
        public String CustomerName { get; set; }
        public String CustomerAddress { get; set; }
        public String CustomerCityStateZip { get; set; }
        public String CustomerContact1Name { get; set; }
        public String CustomerContact1Phone { get; set; }
        public String CustomerContact1Email { get; set; }
        public String CustomerContact2Name { get; set; }
        public String CustomerContact2Phone { get; set; }
        public String CustomerContact2Email { get; set; }

        public String ProjectName { get; set; }
        public String ProjectDatePerformed { get; set; }
        public String SamplesCollected { get; set; }
        public String SiteTemperature { get; set; }
        public String SiteRelativeHumidity { get; set; }
        public String SiteElevation { get; set; }
        public String UtilityCompanyName { get; set; }

        public String EnergyRate { get; set; }
        public String DemandRate { get; set; }
        public String AnnualOperatingHours { get; set; }
        public String PercentRunTime { get; set; }

        public String AccountName { get; set; }
        public String AccountContact1Name { get; set; }
        public String ReportDate { get; set; }
        public String AccountAddress { get; set; }
        public String AccountCityStateZip { get; set; }
    }

    [DataObject]
    public class ProjectDetails
    {
        /// <summary>
        /// Only the instance Get overload sets this; calling the static GetDetails leaves it
        /// unchanged.
        /// </summary>
        public IList<ProjectDetail> Results { get; set; }

        [DataObjectMethod(DataObjectMethodType.Select)]
        public IList<ProjectDetail> Get(String projectId)
        {
            // Creates its own context for callers that pass only the id, such as a bound control.
            var context = new BelranorDataContext();
            return Get(projectId, context);
        }

        public IList<ProjectDetail> Get(String projectId, BelranorDataContext context)
        {
            // A null or malformed id throws here, before any query runs.
            Guid id = new Guid(projectId);
            List<ProjectDetail> values = GetDetails(context, id);
            Results = values;

            return values;
        }

        public static List<ProjectDetail> GetDetails(BelranorDataContext context, Guid id)
        {
            // First throws if the project or its summary row is missing, so a report needs both.
            Project project = context.Projects.First(x => x.Id == id);
            var summary = context.AuditOutputSystemSummaries.First(x => x.ProjectId == id);
            // Only two contacts are used, in the order the collection yields them.
            List<ProjectContact> contacts = project.Contacts.Take(2).ToList();
            var contact1 = contacts.FirstOrDefault();
            // With one contact, contact2 stays null and the second-contact fields become empty
            // strings.
            var contact2 = contacts.Count > 1 ? contacts.Last() : null;
            // Picks the first profile whose Id differs from the fixed Guid. With no match,
            // AccountName and AccountAddress are null, AccountCityStateZip is ",  " and
            // AccountContact1Name is a single space.
            var profile = context.UserProfiles.FirstOrDefault(x => x.Id != new Guid("7176EA37-1B16-E811-9E1B-5CF37088D7FB"));

            // Number and date formats follow the current culture. For example, a temperature of
            // 72.46 becomes "72.5", a base rate of 0.1234 becomes "0.123" after the monetary unit,
            // and a run time of 0.756 with P0 becomes about "76%".
            var share = new ProjectDetail
            {
                CustomerName = project.ProjectCustomer.Name,
                CustomerAddress = project.ProjectCustomer.Address,
                CustomerCityStateZip =
                    project.ProjectCustomer.City + ", " + project.ProjectCustomer.State + " " +
                    project.ProjectCustomer.PostalCode,
                CustomerContact1Name = contact1?.Name ?? string.Empty,
                CustomerContact1Phone = contact1?.PhoneNumber ?? string.Empty,
                CustomerContact1Email = contact1?.Email ?? string.Empty,
                CustomerContact2Name = contact2?.Name ?? string.Empty,
                CustomerContact2Phone = contact2?.PhoneNumber ?? string.Empty,
                CustomerContact2Email = contact2?.Email ?? string.Empty,

                ProjectName = project.Name,
                ProjectDatePerformed =
                    $"{summary.LogStartDate.Date:M/d/yyyy} to {summary.LogEndDate:M/d/yyyy}",
                SamplesCollected = $"{summary.SamplesCollected:N0}",
                SiteTemperature =
                    $"{project.AirAudit.Site.AverageTemperature:0.#} {summary.TemperatureUnit}",
                SiteRelativeHumidity = $"{project.AirAudit.Site.AverageHumidity:N1}%",
                SiteElevation = $"{project.AirAudit.Site.Elevation:N0} {summary.DistanceUnit}",
                UtilityCompanyName = project.AirAudit.Utility.Name,

                EnergyRate = $"{summary.MonetaryUnit}{project.AirAudit.Utility.BaseRate:N3}/kWh",
                DemandRate =
                    $"{summary.MonetaryUnit}{project.AirAudit.Utility.DemandRate:0.##}/kW/Month",
                AnnualOperatingHours = $"{summary.AnnualRunningHours:N0}",
                PercentRunTime = $"{summary.PercentRunTime:P0}",

                AccountName = profile?.CompanyName,
                AccountAddress = profile?.Address,
                AccountCityStateZip = profile?.City + ", " + profile?.Location + " " + profile?.PostalCode,
                AccountContact1Name = $"{profile?.FirstName} {profile?.LastName}",
                ReportDate = $"Report Date: {DateTime.Today:M/d/yyyy}"
            };

            // The row is wrapped in a list because the report binds to a collection.
            return new List<ProjectDetail> { share };
        }
    }
}
