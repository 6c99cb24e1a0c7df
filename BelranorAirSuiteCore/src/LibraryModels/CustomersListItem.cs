using System;

namespace Belranor.AirSuite.Core.LibraryModels
{
    /// <summary>
    /// A customer as the customer library lists it: address, location name, point of contact and
    /// the number of contacts.
    /// </summary>
    public class CustomersListItem
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string AddressLineOne { get; set; }
        public string City { get; set; }
        public string LocationName { get; set; }
        public string Region { get; set; }
        public string PostalCode { get; set; }
        public string Website { get; set; }
        public string Phone { get; set; }
        public string FirstContactName { get; set; }
        public string PointOfContact { get; set; }
        public string PointOfContactPhone { get; set; }
        public string PointOfContactEmail { get; set; }
        /// <summary>
        /// The number of contacts, the point of contact included.
        /// </summary>
        public int ContactCount { get; set; }
        public bool BelranorAdded { get; set; }
    }
}
