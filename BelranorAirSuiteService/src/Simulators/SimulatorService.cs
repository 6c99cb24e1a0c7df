using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Repository.Data;

namespace Belranor.AirSuite.Service.Simulators
{
    /// <summary>
    /// Class SimulatorService.
    /// </summary>
    /// <seealso cref="Belranor.AirSuite.Service.Simulators.ISimulatorService" />
    public class SimulatorService : ISimulatorService, IDisposable
    {
        /// <summary>
        /// The unit of work
        /// </summary>
        private readonly IUnitOfWork _unitOfWork;

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulatorService" /> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        public SimulatorService(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Gets the specified project identifier.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        public async Task<IList<Simulator>> GetAsync(Guid projectId)
        {
            var simulators = await _unitOfWork.Simulators.GetByProjectIdAsync(projectId);

            // Reorder the Measurements
            foreach (Simulator simulator in simulators.Where(x => x.SystemComparison != null))
            {
                foreach (var system in simulator.SystemComparison.Systems)
                {
                    foreach (var compressor in system.Compressors)
                    {
                        if (compressor.Measurements.Any())
                        {
                            compressor.Measurements = compressor.Measurements.OrderBy(x => x.Index).ToList();
                        }
                    }
                }
            }

            return simulators;
        }

        /// <summary>
        /// Saves the specified project identifier.
        /// </summary>
        /// <param name="projectId">The project identifier.</param>
        /// <param name="simulators">The simulators.</param>
        public async Task<IList<Simulator>> SaveAsync(Guid projectId, IList<Simulator> simulators)
        {
            // Type 1 is saved as a control comparison, 2 as a basic comparison and 3 as a system
            // comparison. Any other type id is not saved, but it still gets the project id.
            foreach (var simulator in simulators)
            {
                simulator.ProjectId = projectId;
                if (simulator.SimulatorTypeId == 1)
                {
                    await _unitOfWork.Simulators.SaveControlComparisonAsync(simulator);
                }
                else if (simulator.SimulatorTypeId == 2)
                {
                    await _unitOfWork.Simulators.SaveBasicComparisonAsync(simulator);
                }
                else if (simulator.SimulatorTypeId == 3)
                {
                    await _unitOfWork.Simulators.SaveSystemComparisonAsync(simulator);
                }
            }

            // Deleting after saving is meant to leave only the simulators in this list stored for
            // the project; an empty list is passed to DeleteAsync as it is.
            await _unitOfWork.Simulators.DeleteAsync(projectId, simulators);

            // Update project modified date
            var project = await _unitOfWork.Projects.GetAsync(projectId);
            // Saving the unchanged name is how the project's modified date gets updated, which
            // lets the next sync notice that the project changed.
            await _unitOfWork.Projects.SaveNameAsync(projectId, project.Name);

            return simulators;
        }

        /// <summary>
        /// Releases all resource used by this <see cref="SimulatorService" /> instance.
        /// </summary>
        public void Dispose()
        {
            // Disposing this service also disposes the unit of work it was given, so callers must
            // not use that unit of work afterwards.
            _unitOfWork?.Dispose();
        }
    }
}
