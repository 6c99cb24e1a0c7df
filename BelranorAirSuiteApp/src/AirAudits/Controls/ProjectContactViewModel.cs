/*
 * Manages a project's contact list. The list is filled by SetContacts, grows through the save
 * command or AddContact, shrinks through RemoveContactCommand and is read back with GetContacts.
 * Showing and closing dialogs is handed to the parent view model.
 */
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.App.AirAudits.Dialogs;
using Belranor.AirSuite.App.ViewModel.Interfaces;
using Belranor.AirSuite.Core.AuditModels;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using ICommand = System.Windows.Input.ICommand;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    public class ProjectContactViewModel : ViewModelBase
    {
        private readonly IParentViewModel _parentViewModel;

        private AddContactViewModel _addContactViewModel;

        /// <summary>
        /// Contacts is null until SetContacts or the setter assigns it, so AddContact and the
        /// remove command need it set first.
        /// </summary>
        private ObservableCollection<ProjectContact> _contacts;
        /// <summary>
        /// The save and remove commands are created once and cached, while ShowDialogCommand below
        /// builds a new command on every read.
        /// </summary>
        private RelayCommand<ProjectContact> _saveContactCommand;
        private RelayCommand<ProjectContact> _removeContactCommand;

        public ProjectContactViewModel(IParentViewModel parentViewModel)
        {
            AddContactViewModel = new AddContactViewModel();
            _parentViewModel = parentViewModel;
        }

        public AddContactViewModel AddContactViewModel
        {
            get => _addContactViewModel;
            set => Set(ref _addContactViewModel, value);
        }

        public ObservableCollection<ProjectContact> Contacts
        {
            get => _contacts;
            set => Set(ref _contacts, value);
        }

        public RelayCommand<ProjectContact> SaveContactCommand
        {
            get
            {
                return _saveContactCommand ?? (_saveContactCommand = new RelayCommand<ProjectContact>(async (contact) =>
                {
                    // A null contact adds nothing and leaves the dialog open.
                    if (contact is null)
                    {
                        return;
                    }

                    AddContact(contact);

                    await CloseDialogAsync();
                }));
            }
        }
        public void AddContact(ProjectContact contact)
        {
            Contacts.Add(contact);
        }

        public RelayCommand<ProjectContact> RemoveContactCommand
        {
            get
            {
                return _removeContactCommand ?? (_removeContactCommand = new RelayCommand<ProjectContact>(contact =>
                {
                    // Removing a contact that is not in the list does nothing.
                    Contacts.Remove(contact);
                }));
            }
        }

    

        public void SetContacts(ICollection<ProjectContact> contacts)
        {
            // Copies the given items into a new collection, so later adds and removes do not reach
            // the caller's collection; a null argument throws.
            Contacts = new ObservableCollection<ProjectContact>(contacts);
        }

        public RelayCommand<BaseMetroDialog> ShowDialogCommand
        {
            get { return new RelayCommand<BaseMetroDialog>(async dialog => {await _parentViewModel.ShowDialogAsync(dialog);}); }
        }

        public async Task CloseDialogAsync()
        {
            await _parentViewModel.CloseDialogAsync();
        }

        public ICollection<ProjectContact> GetContacts()
        {
            // Returns the live collection, so the caller sees later edits and can make its own.
            return Contacts;
        }

        public void AddContact()
        {
            // Takes the contact from AddContactViewModel rather than from a command parameter, and
            // does not close the dialog.
            var contact = AddContactViewModel.GetContact();

            Contacts.Add(contact);
        }
    }
}
