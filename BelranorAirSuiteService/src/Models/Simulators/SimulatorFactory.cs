/*
 * Creates simulator wrappers and initializes them before handing them out. One overload picks the
 * wrapper from a stored entity's SimulatorTypeId, the other from the requested type T for a new
 * simulator. Controls and basic comparisons receive the compressor service and report section
 * factory; SystemComparison is built without them. Both overloads await InitializeAsync, so
 * callers get a loaded simulator or the exception from creating it.
 */
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Service.Models.Reports;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Models.Simulators
{
    public class SimulatorFactory : ISimulatorFactory
    {
        private readonly ICompressorService _compressorService;
        private readonly IReportSectionFactory _reportSectionFactory;

        public SimulatorFactory(ICompressorService compressorService, IReportSectionFactory reportSectionFactory)
        {
            _compressorService = compressorService;
            _reportSectionFactory = reportSectionFactory;
        }

        public async Task<Core.Interfaces.ISimulator> InitializeAsync(Simulator entity)
        {
            Core.Interfaces.ISimulator simulator;
            // Type IDs 1, 2 and 3 map to ControlsComparison, BasicComparison and SystemComparison;
            // ControlsComparison.GetSimulator writes 1 back, so the mapping must stay in step with
            // it.
            switch (entity.SimulatorTypeId)
            {
                case 1:
                    simulator = new ControlsComparison(entity, _compressorService, _reportSectionFactory);
                    break;
                case 2:
                    simulator = new BasicComparison(entity, _compressorService, _reportSectionFactory);
                    break;
                case 3:
                    simulator = new SystemComparison(entity);
                    break;
                default:
                    // Any other type ID, including 0, throws InvalidEnumArgumentException before
                    // anything is initialized.
                    throw new InvalidEnumArgumentException();
            }

            await simulator.InitializeAsync();
            return simulator;
        }

        public async Task<Core.Interfaces.ISimulator> InitializeAsync<T>()
        {
            Core.Interfaces.ISimulator simulator;

            // Deal with subclasses of Simulator, since we want to use the most specific type.
            if (typeof(T) == typeof(ControlsComparison))
            {
                simulator = new ControlsComparison(_compressorService, _reportSectionFactory);
            }
            else if (typeof(T) == typeof(BasicComparison))
            {
                simulator = new BasicComparison(_compressorService, _reportSectionFactory);
            }
            else if (typeof(T) == typeof(SystemComparison))
            {
                simulator = new SystemComparison();
            }
            else
            {
                throw new InvalidEnumArgumentException();
            }

            // ControlsComparison.InitializeAsync catches its own exceptions, so for that type this
            // await does not surface loading failures.
            await simulator.InitializeAsync();
            return simulator;
        }
    }
}
