/*
 * Holds the currently selected project and its customer as a pair of Option values, and derives
 * their folder paths under a configured base path. Set replaces both values together and raises
 * ProjectChanged only when both are given. ProjectPath and CustomerPath read that shared state and
 * throw ArgumentException when the base path or a needed name is unusable. Set must therefore have
 * stored a customer, and a project for ProjectPath, before either path is read.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Service.Models;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.AuditServices
{
	public class ProjectContainer : IProjectContainer
	{
		public event EventHandler<Project> ProjectChanged;

		private readonly string _basePath = ConfigurationManager.AppSettings["BaseUserFilesPath"];

		public Option<Project> Project { get; private set; }

		public Option<Customer> Customer { get; private set; }

		public ProjectContainer()
		{
			Project = Option<Project>.CreateEmpty();
			Customer = Option<Customer>.CreateEmpty();
		}

		public void Set(Project project, Customer customer)
		{
			// Either null clears both, so a project never sits beside a stale customer, and
			// subscribers get no event for the clear.
			if (project == null || customer == null)
			{
				Project = Option<Project>.CreateEmpty();
				Customer = Option<Customer>.CreateEmpty();
				return;
			}

			Project = Option<Project>.Create(project);
			Customer = Option<Customer>.Create(customer);

			// The event is raised after both properties are assigned, so a handler that reads
			// Customer sees the new one.
			OnProjectChanged(Project.First());
		}

		public bool HasProject()
		{
			return Project.Any();
		}

		protected virtual void OnProjectChanged(Project e)
		{
			this.ProjectChanged?.Invoke(this, e);
		}

		public string ProjectPath
		{
			get
			{
				// Both path properties refuse any configured base path outside C:\Belranor\; a
				// missing setting makes _basePath null and this call throws.
				if (!_basePath.StartsWith(@"C:\Belranor\"))
				{
					throw new ArgumentException("Invalid base path: " + _basePath);
				}

				if (Customer == null || !Customer.Any() || string.IsNullOrEmpty(Customer.First().Name))
				{
					throw new ArgumentException("Invalid customer");
				}

				if (Project == null || !Project.Any() || string.IsNullOrEmpty(Project.First().Name))
				{
					throw new ArgumentException("Invalid project");
				}

				// Trimmed names give e.g. "C:\Belranor\Acme\Plant 1" for customer " Acme " and
				// project "Plant 1 ".
				return Path.Combine(_basePath,
									Customer.FirstOrDefault()?.Name.Trim() + @"\" +
									Project.FirstOrDefault()?.Name.Trim());
			}
		}

		public string CustomerPath
		{
			get
			{
				if (!_basePath.StartsWith(@"C:\Belranor\"))
				{
					throw new ArgumentException("Invalid base path: " + _basePath);
				}

				if (Customer == null || !Customer.Any() || string.IsNullOrEmpty(Customer.First().Name))
				{
					throw new ArgumentException("Invalid customer");
				}

				// A customer named " Acme " gives "C:\Belranor\Acme"; no project is needed for
				// this path.
				return Path.Combine(_basePath, Customer.FirstOrDefault()?.Name.Trim() ?? "");
			}
		}
	}
}
