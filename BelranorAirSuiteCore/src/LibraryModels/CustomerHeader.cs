using System;

namespace Belranor.AirSuite.Core.LibraryModels
{
    /// <summary>
    /// The Id and name of a customer, without its contacts or projects.
    /// </summary>
    public class CustomerHeader
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
