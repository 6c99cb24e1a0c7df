/*
 * Defines a lookup entity for an application version with a number, release date and end date.
 */
using System;

namespace Belranor.AirSuite.Core.DashboardModels
{
    public class AirSuiteVersion : LookupEntity
    {
        public string VersionNumber { get; set; }
        public DateTime ReleaseDate { get; set; }
        public DateTime EndDate { get; set; }
    }
}
