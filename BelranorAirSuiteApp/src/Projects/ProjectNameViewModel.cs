/*
 * Edits the name of the project held in the shared container and checks it against names already
 * used by the customer. LoadedCommand stores the trimmed name as the baseline, copies it into
 * ProjectName and then fetches the existing names. ProjectNameChanged fires only when an edit
 * counts as valid. SaveProjectNameIfChanged either reverts an invalid edit to the baseline or
 * saves it, and the saved name becomes the new baseline.
 */
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.App.Projects;

public class ProjectNameViewModel : ValidatedViewModel, IDataErrorInfo
{
    private readonly IProjectContainer _projectContainer;
    private readonly IProjectService _projectService;
    private IList<string> _existingProjectNames;
    private string _currentProjectName;
    private RelayCommand _loadedCommand;
    private string _projectName;

    public ProjectNameViewModel(IProjectContainer projectContainer, IProjectService projectService)
    {
        _projectContainer = projectContainer;
        _projectService = projectService;
        // Starts empty so that validation works before LoadedCommand has fetched the existing
        // names.
        _existingProjectNames = new List<string>();
    }

    public event EventHandler ProjectNameChanged;

    public Service.Models.Option<Project> Project => _projectContainer.Project;

    public RelayCommand LoadedCommand => _loadedCommand ??= new RelayCommand(async () =>
    {
        if (!Project.Any()) { return; }

        // ProjectName is set after the baseline, so the two match and this set raises no
        // ProjectNameChanged.
        _currentProjectName = Project.First().Name.Trim();
        ProjectName = _currentProjectName;
        _existingProjectNames = await _projectService.GetCustomerProjectNamesAsync();
    });

    public string ProjectName
    {
        get { return _projectName; }
        set
        {
            if (Set(ref _projectName, value))
            {
                OnProjectNameChanged();
            }
        }
    }

    public async Task SaveProjectNameIfChanged()
    {
        // Example: with baseline "Alpha" and existing name "beta", an edit to "Beta" fails the
        // case-insensitive check, so ProjectName goes back to "Alpha" and nothing is saved.
        if (!IsValidProjectNameChange())
        {
            ProjectName = _currentProjectName;
        }
        else
        {
            await SaveProjectNameAsync();
        }
    }

    /// <summary>
    /// Assumes the container holds a project; no check is made here.
    /// </summary>
    public async Task SaveProjectNameAsync()
    {
        await _projectService.SaveProjectNameAsync(Project.First().Id, ProjectName);
        // Removing the old name from the conflict list lets it be chosen again later. The new name
        // is not added to that list.
        _existingProjectNames.Remove(_currentProjectName);
        _currentProjectName = ProjectName;
        Project.First().Name = ProjectName;
    }

    protected virtual void OnProjectNameChanged()
    {
        if (!IsValidProjectNameChange()) { return; }
        ProjectNameChanged?.Invoke(this, System.EventArgs.Empty);
    }

    private bool IsValidProjectNameChange()
    {
        // This uses an exact comparison, while the indexer ignores case. A change that only alters
        // case therefore counts as valid and shows no error.
        if (ProjectName == _currentProjectName) { return false; }

        if (string.IsNullOrWhiteSpace(ProjectName)) { return false; }

        if (_existingProjectNames.Any(x => string.Equals(x, ProjectName, StringComparison.CurrentCultureIgnoreCase))) { return false; }

        return true;
    }

    /// <summary>
    /// This is the IDataErrorInfo indexer, and an empty string means no error. Only "ProjectName"
    /// is checked. The baseline test comes before the conflict test, so a name that matches the
    /// baseline apart from case is never reported as a conflict.
    /// </summary>
    public string this[string columnName]
    {
        get
        {
            string result = string.Empty;

            if (columnName == "ProjectName")
            {
                if (string.IsNullOrWhiteSpace(ProjectName))
                {
                    result = "Project name is required.";
                }
                else if (string.Equals(ProjectName, _currentProjectName, StringComparison.CurrentCultureIgnoreCase))
                {
                    result = string.Empty;
                }
                else if (_existingProjectNames.Any(x => string.Equals(x, ProjectName, StringComparison.CurrentCultureIgnoreCase)))
                {
                    result = "Project name conflicts with an existing project or directory.";
                }
            }
            else
            {
                result = string.Empty;
            }

            return result;
        }
    }

    /// <summary>
    /// Null reports no object-level error.
    /// </summary>
    public string Error => null;

    /// <summary>
    /// Also writes the baseline back onto the project object, undoing any name already copied
    /// there.
    /// </summary>
    public void ResetProjectName()
    {
        ProjectName = _currentProjectName;
        _projectContainer.Project.First().Name = _currentProjectName;
    }

    /// <summary>
    /// Exact comparison, so a case-only edit counts as modified.
    /// </summary>
    public bool ProjectNameIsModified()
    {
        return ProjectName != _currentProjectName;
    }
}
