using GalaSoft.MvvmLight;
using Belranor.AirSuite.Core.AuditModels;

namespace Belranor.AirSuite.App.AirAudits.Dialogs
{
    /// <summary>
    /// The add-contact form of the audit's contacts section.
    /// </summary>
    public class AddContactViewModel : ViewModelBase
    {
        private string _name;
        private string _phoneNumber;
        private string _email;

        public string Name
        {
            get => _name;
            set => Set(ref _name, value);
        }

        public string PhoneNumber
        {
            get => _phoneNumber;
            set => Set(ref _phoneNumber, value);
        }

        public string Email
        {
            get => _email;
            set => Set(ref _email, value);
        }

        /// <summary>
        /// A new contact from the form, which is then cleared for the next one.
        /// </summary>
        public ProjectContact GetContact()
        {
            var contact = new ProjectContact { Id = System.Guid.NewGuid(), DateCreated = System.DateTime.UtcNow, Name = Name, PhoneNumber = PhoneNumber, Email = Email };

            Name = PhoneNumber = Email = null;

            return contact;
        }
    }
}
