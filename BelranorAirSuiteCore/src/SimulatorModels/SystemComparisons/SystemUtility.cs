/*
 * Holds a simulator system's utility name and its base and demand rates. Copy duplicates these
 * values through the IUtility constructor, and Copy(Guid) also gives the copy the owning system's
 * id.
 */
using System;
using Belranor.AirSuite.Core.Interfaces;

namespace Belranor.AirSuite.Core.SimulatorModels.SystemComparisons
{
    public class SystemUtility : ChildEntity, IUtility
    {
        public SystemUtility()
        {
            // default constructor exists for callers who pass objects around without deserializing them.
        }

        /// <summary>
        /// Copies the name, both rates and the creation date from any IUtility, but not its Id.
        /// </summary>
        public SystemUtility(IUtility utility)
        {
            Name = utility.Name;
            BaseRate = utility.BaseRate;
            DemandRate = utility.DemandRate;
            DateCreated = utility.DateCreated;
        }

        public string Name { get; set; }

        public decimal BaseRate { get; set; }

        public decimal DemandRate { get; set; }

        public SystemUtility Copy()
        {
            return new SystemUtility(this);
        }

        public SystemUtility Copy(Guid systemId)
        {
            var copiedUtility = Copy();
            // The utility shares its Id with the simulator system it belongs to.
            copiedUtility.Id = systemId;
            return copiedUtility;
        }
    }
}
