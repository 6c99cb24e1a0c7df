/*
 * Declares one async method that takes a project user status and returns a completed task without
 * using that status.
 */
using System.Data.Entity;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuthModels;
using Belranor.AirSuite.Core.Projects;
using Belranor.AirSuite.Repository.Data;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Projects
{
    public class ProjectUserStatusService
    {
        public async Task SetStatusAsync(ProjectUserStatus status)
        {
        }
    }
}
