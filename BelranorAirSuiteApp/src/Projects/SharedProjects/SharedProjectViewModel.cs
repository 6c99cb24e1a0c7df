/*
 * Bindable row for a project shared with the user, built from either a SharedProjectResponse or a
 * ProjectHeader. Accept and Remove set IsInProgress and then raise an event that carries this
 * instance for a subscribing parent to handle.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.Core.Projects;

namespace Belranor.AirSuite.App.Projects.SharedProjects
{
    public class SharedProjectViewModel : ViewModelBase
    {
        private string _sharedByUserName;
        private DateTime _sharedDate;
        private Guid _projectId;
        private string _projectName;
        private bool _isInProgress;

        public SharedProjectViewModel()
        {
        }

        public SharedProjectViewModel(SharedProjectResponse project)
        {
            // SharedBy and SharedDate map directly onto the row's fields.
            SharedByUserName = project.SharedBy;
            SharedDate = project.SharedDate;
            ProjectId = project.ProjectId;
            ProjectName = project.ProjectName;
        }

        /// <summary>
        /// From a header, the owner's name is shown as the sharer, and the last modification date
        /// stands in for the shared date.
        /// </summary>
        public SharedProjectViewModel(ProjectHeader project)
        {
            SharedByUserName = project.ProjectOwnerName;
            SharedDate = project.DateModified;
            ProjectId = project.ProjectId;
            ProjectName = project.ProjectName;
        }

        public string SharedByUserName
        {
            get => _sharedByUserName;
            set => Set(ref _sharedByUserName, value);
        }

        public DateTime SharedDate
        {
            get => _sharedDate;
            set => Set(ref _sharedDate, value);
        }

        public Guid ProjectId
        {
            get => _projectId;
            set => Set(ref _projectId, value);
        }

        public string ProjectName
        {
            get => _projectName;
            set => Set(ref _projectName, value);
        }

        public bool IsInProgress
        {
            get => _isInProgress;
            set => Set(ref _isInProgress, value);
        }

        /// <summary>
        /// A new command is built on each read, with no CanExecute predicate.
        /// </summary>
        public RelayCommand AcceptProjectCommand => new RelayCommand(() => AcceptProject());

        void AcceptProject()
        {
            // The busy flag is set before the event, so handlers see it. Nothing in this class
            // resets it.
            IsInProgress = true;
            OnAcceptProjectClicked(this);
        }

        public RelayCommand<BaseMetroDialog> RemoveProjectCommand
        {
            get
            {
                // IsInProgress is set inside RemoveProject rather than in the lambda, which gives
                // the same order as in MySharedProjectViewModel.
                return new RelayCommand<BaseMetroDialog>(dialog =>
                {
                    RemoveProject();
                });
            }
        }
        void RemoveProject()
        {
            IsInProgress = true;
            OnRemoveClicked(this);
        }


        //---------------------------
        //   PROTECTED METHODS
        //---------------------------

        protected virtual void OnAcceptProjectClicked(SharedProjectViewModel e)
        {
            // The null-conditional makes raising with no subscribers a no-op.
            AcceptClicked?.Invoke(this, e);
        }

        protected virtual void OnRemoveClicked(SharedProjectViewModel e)
        {
            RemoveClicked?.Invoke(this, e);
        }

        /// <summary>
        /// For both events the sender and the argument are this same instance.
        /// </summary>
        public event EventHandler<SharedProjectViewModel> RemoveClicked;
        public event EventHandler<SharedProjectViewModel> AcceptClicked;
    }
}
