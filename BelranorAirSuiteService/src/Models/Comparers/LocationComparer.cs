/*
 * Compares Locations by name, ignoring case, and by RegionId; two nulls count as equal, and one
 * null against a non-null does not.
 */
using Belranor.AirSuite.Core.SettingsModels;
using System;
using System.Collections.Generic;

namespace Belranor.AirSuite.Service.Models.Comparers
{
    public class LocationComparer : EqualityComparer<Location>
    {
        public override bool Equals(Location x, Location y)
        {
            if (x == null && y == null)
                return true;
            else if (x == null || y == null)
                return false;
            else if (x.Name.Equals(y.Name, StringComparison.OrdinalIgnoreCase) && x.RegionId.Equals(y.RegionId))
                return true;
            else
                return false;
        }

        public override int GetHashCode(Location obj)
        {
            // The hash comes from the comparer itself and ignores obj, so every Location gets the
            // same hash here and hashed lookups fall back on Equals.
            return base.GetHashCode();
        }
    }
}
