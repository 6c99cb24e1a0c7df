/*
 * Shows the customer name for the project held in the shared project container and offers
 * navigation to the project list or the project's folder. LoadedCommand looks up the customer of
 * the container's project and publishes its name through a change-notifying property. The folder
 * command creates the project path if needed and then opens it with Process.Start. Both
 * project-dependent commands return early when the container holds no project.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.Navigation;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Service.Services.Interfaces;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Belranor.AirSuite.App.Projects.Controls;

public class SelectedCustomerViewModel : ViewModelBase
{
    private readonly IFrameNavigationService _navigationService;
    private readonly ICustomerService _customerService;
    private readonly IProjectContainer _projectContainer;
    private string _customerName;
    private RelayCommand _loadedCommand;

    public SelectedCustomerViewModel(IFrameNavigationService navigationService, ICustomerService customerService, IProjectContainer projectContainer)
    {
        _navigationService = navigationService;
        _customerService = customerService;
        _projectContainer = projectContainer;
    }

    public Service.Models.Option<Project> Project => _projectContainer.Project;

    public string CustomerName
    {
        get { return _customerName; }
        set { Set(ref _customerName, value); }
    }

    /// <summary>
    /// Built once and cached. The async lambda is passed as a plain action, so executing the
    /// command returns before the customer lookup finishes.
    /// </summary>
    public RelayCommand LoadedCommand => _loadedCommand ??= new RelayCommand(async () =>
    {
        if (!Project.Any()) { return;}

        var customer = await _customerService.Get(Project.First().CustomerId);
        CustomerName = customer.Name;
    });

    /// <summary>
    /// Unlike LoadedCommand, this builds a new command object on every read of the property.
    /// </summary>
    public RelayCommand NavigateToProjectsCommand => new RelayCommand(() => _navigationService.NavigateTo("Projects"));

    public RelayCommand NavigateToDirectoryCommand => new RelayCommand(async () =>
    {
        if (!_projectContainer.Project.Any()) { return; }
        // Creating the folder first means Process.Start always receives a path that exists.
        if (!Directory.Exists(_projectContainer.ProjectPath)) { Directory.CreateDirectory(_projectContainer.ProjectPath); }
        Process.Start(_projectContainer.ProjectPath);
    });
}
