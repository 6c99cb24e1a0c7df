/*
 * Adapts a stored Simulator record into an editable controls comparison. The constructors copy the
 * record's fields and its control comparison into public properties, InitializeAsync then loads
 * control type names and basic report sections, and GetSimulator writes the edited values back
 * into the same Simulator and control comparison objects. Edits made through the properties reach
 * the record only when GetSimulator runs.
 */
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Service.Models.Reports;
using Belranor.AirSuite.Service.Services.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Models.Simulators
{
    public class ControlsComparison : ISimulator
    {
        /// <summary>
        /// The record that GetSimulator fills and returns; it is the object passed in, or a new one
        /// made by the parameterless constructor.
        /// </summary>
        private readonly Simulator _simulator;
        private readonly ICompressorService _compressorService;
        private readonly IReportSectionFactory _reportSectionFactory;
        private IEnumerable<Core.LibraryModels.CompressorControlType> _unfilteredControlTypes;
        /// <summary>
        /// The control comparison that GetSimulator writes back into _simulator; edits to
        /// CompressorControls are merged into its Controls there.
        /// </summary>
        private SimulatorControlComparison _currentControlComparison;

        public ControlsComparison(ICompressorService compressorService, IReportSectionFactory reportSectionFactory)
        {
            _simulator = new Simulator();
            Id = _simulator.Id;
            _compressorService = compressorService;

            _currentControlComparison = new SimulatorControlComparison();
            Name = "Controls Comparison";
            // ToList copies the controls, so adding or removing in CompressorControls leaves the
            // comparison untouched until GetSimulator.
            CompressorControls = _currentControlComparison.Controls.ToList();

            _reportSectionFactory = reportSectionFactory;

            // A new comparison starts with every numeric setting marked as unset rather than zero;
            // ProjectId stays Guid.Empty.
            NominalHp = DefaultDecimal.UnsetValue;
            RatedFlow = DefaultDecimal.UnsetValue;
            RatedPressure = DefaultDecimal.UnsetValue;
            LoadPressure = DefaultDecimal.UnsetValue;
            UnloadPressure = DefaultDecimal.UnsetValue;
        }

        public ControlsComparison(Simulator simulator, ICompressorService compressorService, IReportSectionFactory reportSectionFactory)
        {
            _simulator = simulator;
            Id = _simulator.Id;
            ProjectId = simulator.ProjectId;
            Name = _simulator.Name;
            PerformedBy = _simulator.PerformedBy;
            Description = _simulator.Description;
            Memo = _simulator.Memo;
            _compressorService = compressorService;
            _reportSectionFactory = reportSectionFactory;

            // A stored simulator without a control comparison gets a new empty one, so the
            // property reads below never see null.
            _currentControlComparison = _simulator.ControlComparison ?? new SimulatorControlComparison();

            NominalHp = _currentControlComparison.NominalHp;
            RatedFlow = _currentControlComparison.RatedFlow;
            RatedPressure = _currentControlComparison.RatedPressure;
            LoadPressure = _currentControlComparison.LoadPressure;
            UnloadPressure = _currentControlComparison.UnloadPressure;
            CompressorControls = _currentControlComparison.Controls.ToList();
        }

        public async Task InitializeAsync()
        {
            try
            {
                // If any step throws, the exception is swallowed and the properties not yet
                // assigned stay as they were, so ControlTypes or SectionList can still be null
                // afterward.
                _unfilteredControlTypes = await _compressorService.GetControlTypes();
                // Only the control type names are exposed, sorted alphabetically.
                ControlTypes = new List<string>(_unfilteredControlTypes.Select(c => c.Name).OrderBy(n => n));
                // Sections come from the configurations of the template whose Id is 9; no other
                // template field is set.
                SectionList = await _reportSectionFactory.InitializeBasicSectionsAsync(new Core.ReportingModels.ReportTemplate { Id = 9 });
            }
            catch (Exception)
            {
            }
        }

        public Guid Id { get; private set; }
        public Guid ProjectId { get; }
        public string Name { get; set; }
        public string PerformedBy { get; set; }
        public string Description { get; set; }
        public string Memo { get; set; }
        public decimal NominalHp { get; set; }
        public decimal RatedFlow { get; set; }
        public decimal RatedPressure { get; set; }
        public decimal LoadPressure { get; set; }
        public decimal UnloadPressure { get; set; }
        public string CustomerName { get; set; }
        public string ProjectName { get; set; }
        public IList<SimulatorControl> CompressorControls { get; set; }
        public IEnumerable<string> ControlTypes { get; set; }
        public IEnumerable<IReportSection> SectionList { get; set; }
        public int ReportSectionConfigurationId => 5;

        public bool IsValid()
        {
            return true;
        }

        public Simulator GetSimulator()
        {
            // Type 1 is the value SimulatorFactory maps back to ControlsComparison when it reloads
            // this record.
            _simulator.SimulatorTypeId = 1;
            _simulator.Name = Name;
            _simulator.PerformedBy = PerformedBy;
            _simulator.Description = Description;
            _simulator.Memo = Memo;

            _currentControlComparison.NominalHp = NominalHp;
            _currentControlComparison.RatedFlow = RatedFlow;
            _currentControlComparison.RatedPressure = RatedPressure;
            _currentControlComparison.LoadPressure = LoadPressure;
            _currentControlComparison.UnloadPressure = UnloadPressure;

            // Merges the edited list into the stored one. Example: stored {A, B} and edited {B, C}
            // become {A, B, C} after adding, then {B, C} after removing A. Matching relies on the
            // equality that Contains uses for SimulatorControl.
            var existingControls = _currentControlComparison.Controls;
            CompressorControls.ToList().ForEach(c =>
            {
                if (!existingControls.Contains(c))
                {
                    existingControls.Add(c);
                }
            });

            // ToList gathers the items to remove first, so existingControls is not changed while
            // Where is still enumerating it.
            existingControls.Where(c => !CompressorControls.Contains(c)).ToList().ForEach(item =>
            {
                existingControls.Remove(item);
            });

            _simulator.ControlComparison = _currentControlComparison;

            return _simulator;
        }

        /// <summary>
        /// Returns the sections loaded by InitializeAsync, which is null if it was never called or
        /// failed before assigning them.
        /// </summary>
        public IEnumerable<IReportSection> GenerateReportSections()
        {
            return SectionList;
        }
    }
}
