/*
 * Bindable row built from a ProjectUserStatusResponse. The status name decides whether Accept and
 * Remove apply. Both commands set IsInProgress and then raise an event that carries this instance,
 * so a parent that subscribes can act on the row and find it again.
 */
using System;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using MahApps.Metro.Controls.Dialogs;
using Belranor.AirSuite.Core.Projects;

namespace Belranor.AirSuite.App.Projects.SharedProjects
{
    public class MySharedProjectViewModel : ViewModelBase
    {
        private string _sharedWithUserName;
        private DateTime _statusDate;
        private Guid _projectId;
        private Guid _copiedProjectId;
        private string _projectName;
        private string _statusName;
        private bool _canAccept;
        private bool _canRemove;
        private bool _isInProgress;

        /// <summary>
        /// Leaves every field at its default: null strings, Guid.Empty and false flags.
        /// </summary>
        public MySharedProjectViewModel()
        {
        }

        public MySharedProjectViewModel(ProjectUserStatusResponse project)
        {
            SharedWithUserName = project.SharedWithUserName;
            StatusDate = project.StatusDate;
            ProjectId = project.ProjectId;
            CopiedProjectId = project.CopiedProjectId;
            ProjectName = project.ProjectName;
            StatusName = project.StatusName;
            // Exact, case-sensitive string matches. "Review Complete" enables both actions,
            // "Pending Review" or "Review Declined" enables only removal, and any other status or
            // null enables neither.
            CanRemove = project.StatusName == "Pending Review" ||
                        project.StatusName == "Review Complete" ||
                        project.StatusName == "Review Declined";
            CanAccept = project.StatusName == "Review Complete";
        }


        public string SharedWithUserName
        {
            get => _sharedWithUserName;
            set => Set(ref _sharedWithUserName, value);
        }

        public DateTime StatusDate
        {
            get => _statusDate;
            set => Set(ref _statusDate, value);
        }

        public Guid ProjectId
        {
            get => _projectId;
            set => Set(ref _projectId, value);
        }

        /// <summary>
        /// The reviewer's copy, which the web API names once the review is complete.
        /// </summary>
        public Guid CopiedProjectId
        {
            get => _copiedProjectId;
            set => Set(ref _copiedProjectId, value);
        }

        public string ProjectName
        {
            get => _projectName;
            set => Set(ref _projectName, value);
        }

        public string StatusName
        {
            get => _statusName;
            set => Set(ref _statusName, value);
        }

        public bool CanAccept
        {
            get => _canAccept;
            set => Set(ref _canAccept, value);
        }

        public bool CanRemove
        {
            get => _canRemove;
            set => Set(ref _canRemove, value);
        }

        public bool IsInProgress
        {
            get => _isInProgress;
            set => Set(ref _isInProgress, value);
        }


        /// <summary>
        /// A new command is built on each read, with no CanExecute predicate, so CanAccept is not
        /// checked here.
        /// </summary>
        public RelayCommand AcceptProjectCommand => new RelayCommand(()=> AcceptProject());

        void AcceptProject()
        {
            // The flag is set before the event is raised, so handlers already see the row as busy.
            // It is not cleared in this class.
            IsInProgress = true;
            OnAcceptProjectClicked(this);
        }

        public RelayCommand<BaseMetroDialog> RemoveProjectCommand =>
            new RelayCommand<BaseMetroDialog>(dialog =>
            {
                IsInProgress = true;
                RemoveProject();
            });

        void RemoveProject()
        {
            OnRemoveClicked(this);
        }

        /// <summary>
        /// For both events the sender and the argument are this same instance.
        /// </summary>
        public event EventHandler<MySharedProjectViewModel> RemoveClicked;
        public event EventHandler<MySharedProjectViewModel> AcceptClicked;
        //---------------------------
        //   PROTECTED METHODS
        //---------------------------

        protected virtual void OnAcceptProjectClicked(MySharedProjectViewModel e)
        {
            // The null-conditional makes raising with no subscribers a no-op.
            AcceptClicked?.Invoke(this, e);
        }

        protected virtual void OnRemoveClicked(MySharedProjectViewModel e)
        {
            RemoveClicked?.Invoke(this, e);
        }
    }
}
