/*
 * Project operations that go to the database through a unit of work and, for naming, to folders on
 * disk found through the shared project container. GetCustomerProjectNamesAsync and
 * SaveProjectNameAsync read the container's current customer and project, so the container must be
 * set before either is called. Refresh swaps in a new unit of work over a new data context, which
 * every later call then uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Services.AuditServices
{
	public class ProjectService : IProjectService
	{
		private IUnitOfWork _unitOfWork;

		private readonly IProjectContainer _projectContainer;

		public ProjectService(
			IUnitOfWork unitOfWork,
			IProjectContainer projectContainer)
		{
			_unitOfWork = unitOfWork;

			_projectContainer = projectContainer;
		}

		public async Task<IList<string>> GetCustomerProjectNamesAsync()
		{
			var directoryInfo = new DirectoryInfo(_projectContainer.CustomerPath);

			// Get folders from file system
			List<string> existingProjects = directoryInfo.Exists ? directoryInfo.GetDirectories().Select(x => x.Name).ToList() : new List<string>();

			// Get projects from database
			var dbProjects = await _unitOfWork.Projects.GetByCustomerAsync(_projectContainer.Customer.First().Id);

			// Combine, distinct, and return
			existingProjects.AddRange(dbProjects.Select(x => x.Name));
			// Folders {"A","B"} and database names {"B","C"} give A, B, C; the default comparison
			// is case-sensitive, so "a" and "A" both stay.
			return existingProjects.Distinct().ToList();
		}

		public async Task<IEnumerable<Project>> GetAll()
		{
			return await _unitOfWork.Projects.GetAll();
		}

		public async Task<Project> Get(object id)
		{
			return await _unitOfWork.Projects.GetAsync(id);
		}

		public async Task<Guid> Save(Project entity)
		{
			await _unitOfWork.Projects.SaveAsync(entity);
			return entity.Id;
		}

		public async Task<Project> SaveAsync(Project entity)
		{
			entity.DateModified = DateTime.UtcNow;
			// ProjectCustomer must not be null here.
			entity.ProjectCustomer.DateCreated = entity.DateCreated;

			await _unitOfWork.Projects.SaveAsync(entity);

			return await _unitOfWork.Projects.GetAsync(entity.Id);
		}

		public async Task SaveProjectNameAsync(Guid id, string projectName)
		{
			if (id == Guid.Empty)
			{
				return;
			}

			var customerDirectory = new DirectoryInfo(_projectContainer.CustomerPath);

			if (!customerDirectory.Exists)
			{
				customerDirectory.Create();
			}

			// This is taken before the name changes, so it points at the old folder. Once the
			// container holds the new name, ProjectPath yields the target for MoveTo.
			var projectDirectory = new DirectoryInfo(_projectContainer.ProjectPath);

			// Checking using our own logic. Project name cannot already exist
			if (customerDirectory.GetDirectories(projectName, SearchOption.TopDirectoryOnly).Any())
			{
				// Don't change project name if it is a duplicate!
				return;
			}

			await _unitOfWork.Projects.SaveNameAsync(id, projectName);

			// Change project name in container once database is updated
			_projectContainer.Project.First().Name = projectName;

			// Without an old folder, the database and container are renamed but no folder is
			// created.
			if (!projectDirectory.Exists)
			{
				return;
			}

			// If success - change path
			projectDirectory.MoveTo(_projectContainer.ProjectPath);
		}

		public async Task FullSyncAsync(Project project)
		{
			await _unitOfWork.Projects.SyncFullAsync(project);
		}

		public async Task SaveDataFilesAsync(Project project)
		{
			project.DateModified = DateTime.UtcNow;
			project.AirAudit.DateModified = DateTime.UtcNow;
			await _unitOfWork.Projects.SaveDataFilesAsync(project);
		}

		public void InsertRange(IEnumerable<Project> entity)
		{
			throw new NotSupportedException();
		}

		public async Task Delete(Project model)
		{
			_unitOfWork.Projects.Delete(model);
			await _unitOfWork.Complete();
		}

		public void Refresh()
		{
			// The field is not readonly so that it can be swapped here.
			_unitOfWork = new UnitOfWork(new BelranorDataContext());
		}
	}
}
