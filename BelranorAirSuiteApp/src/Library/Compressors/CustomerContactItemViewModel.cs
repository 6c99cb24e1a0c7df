/*
 * Wraps one contact for editing: the Contact constructor copies its fields, GetContact builds a
 * new Contact from the current values, and the IDataErrorInfo indexer checks the fields for the
 * view.
 */
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels;
using System;
using System.ComponentModel;

namespace Belranor.AirSuite.App.Library.Compressors
{

    public class CustomerContactItemViewModel : ValidatedViewModel, IDataErrorInfo
    {
        /// <summary>
        /// Kept from the source contact so that GetContact returns the same Id; the parameterless
        /// constructor leaves it as Guid.Empty.
        /// </summary>
        private readonly Guid _id;
        private string _name;
        private string _phoneNumber;
        private string _email;
        private string _title;

        public CustomerContactItemViewModel()
        {

        }

        public CustomerContactItemViewModel(Contact contact)
        {
            _id = contact.Id;
            Name = contact.Name;
            PhoneNumber = contact.PhoneNumber;
            Email = contact.Email;
            Title = contact.Title;
        }

        public string Name
        {
            get => _name;
            set { Set(ref _name, value); }
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set { Set(ref _phoneNumber, value); }
        }

        public string Email
        {
            get => _email;
            set { Set(ref _email, value); }
        }

        public string Title
        {
            get => _title;
            set { Set(ref _title, value); }
        }

        public Contact GetContact()
        {
            // A new object is built on each call, so edits reach no Contact until the caller uses
            // this result.
            var cus = new Contact
            {
                Id = _id,
                Name = Name,
                PhoneNumber = PhoneNumber,
                Title = Title,
                Email = Email
            };
            return cus;
        }

        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;
                // Only Name and PhoneNumber are required; any other column, Email and Title
                // included, returns the empty string, which means valid.
                switch (columnName)
                {
                    case "Name":
                        if (string.IsNullOrWhiteSpace(Name))
                            result = "Contact name is required.";
                        break;
                    case "PhoneNumber":
                        if (string.IsNullOrWhiteSpace(PhoneNumber))
                        {
                            result = "Phone number name is required.";
                        }
                        break;
                }
                return result;
            }
        }

        /// <summary>
        /// Null reports no object-level error, so validation happens per property only.
        /// </summary>
        public string Error => null;
    }
}
