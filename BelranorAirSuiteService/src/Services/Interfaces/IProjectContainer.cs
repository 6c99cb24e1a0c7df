/*
 * Holds a project and customer as options that Set assigns together. It adds HasProject as a
 * check, exposes project and customer paths, and raises a ProjectChanged event that carries the
 * project.
 */
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Models;
using System;

namespace Belranor.AirSuite.Service.Services.Interfaces
{
    public interface IProjectContainer
    {
        event EventHandler<Project> ProjectChanged;
        Option<Project> Project { get; }

        Option<Customer> Customer { get; }

        void Set(Project project, Customer customer);

        bool HasProject();

        string ProjectPath { get; }
        string CustomerPath { get; }
    }
}
