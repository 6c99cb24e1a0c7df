/*
 * Adapts a stored Simulator and its BasicComparison record into an editable model, and writes the
 * edits back. The parameterless constructor starts from new, empty entities, while the other
 * copies name, pressures, flow, costs and hours out of an existing Simulator. Callers edit the
 * public properties. GetSimulator then copies them back into the same entity objects and returns
 * the Simulator. InitializeAsync must run before GenerateReportSections, which only returns the
 * sections it loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.ReportingModels;
using Belranor.AirSuite.Core.SimulatorModels;
using Belranor.AirSuite.Service.Models.Reports;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.Models.Simulators
{
    public class BasicComparison : ISimulator
    {
        /// <summary>
        /// The wrapped entity: both constructors set it, and GetSimulator mutates and returns this
        /// same instance.
        /// </summary>
        private readonly Simulator _simulator;
        private readonly ICompressorService _compressorService;
        private readonly IReportSectionFactory _reportSectionFactory;
        private readonly SimulatorBasicComparison _currentVersion;

        private IList<SimulatorCagiCompressor> _compressors;

        /// <summary>
        /// Numeric inputs keep their zero defaults and ProjectId stays Guid.Empty, since only the
        /// other constructor copies them.
        /// </summary>
        public BasicComparison(ICompressorService compressorService, IReportSectionFactory reportSectionFactory)
        {
            _compressorService = compressorService;
            _reportSectionFactory = reportSectionFactory;

            _simulator = new Simulator();

            Id = _simulator.Id;

            _currentVersion = new SimulatorBasicComparison();

            Name = "Basic Comparison";
            // Compressors is a copy of the entity's list, so edits to it reach the entity only
            // when GetSimulator merges them back.
            Compressors = _currentVersion.Compressors.ToList();
        }

        public BasicComparison(Simulator simulator, ICompressorService compressorService,
            IReportSectionFactory reportSectionFactory)
        {
            _compressorService = compressorService;
            _simulator = simulator;
            _reportSectionFactory = reportSectionFactory;

            Id = _simulator.Id;
            Name = _simulator.Name;
            PerformedBy = _simulator.PerformedBy;
            Description = _simulator.Description;
            Memo = _simulator.Memo;

            _currentVersion = _simulator.BasicComparison;

            SystemVolume = _currentVersion.SystemVolume;
            LoadPressure = _currentVersion.LoadPressure;
            AnnualOperatingHours = _currentVersion.AnnualOperatingHours;
            UnloadPressure = _currentVersion.UnloadPressure;
            AverageFlow = _currentVersion.AverageFlow;
            PowerCost = _currentVersion.PowerCost;
            IncludeAnnualCost = _currentVersion.IncludeAnnualCost;
            ProjectId = simulator.ProjectId;
            Compressors = _currentVersion.Compressors.ToList();
        }

        public Guid Id { get; private set; }
        public Guid ProjectId { get; }
        public string CustomerName { get; set; }
        public string ProjectName { get; set; }
        public string Name { get; set; }
        public string PerformedBy { get; set; }
        public string Description { get; set; }
        public string Memo { get; set; }


        public decimal SystemVolume { get; set; }
        public decimal LoadPressure { get; set; }
        public decimal UnloadPressure { get; set; }
        public decimal AverageFlow { get; set; }
        public bool IncludeAnnualCost { get; set; }

        public decimal PowerCost { get; set; }
        public decimal AnnualOperatingHours { get; set; }

        /// <summary>
        /// After null is assigned, the next read stores and returns a new empty list, so reads
        /// never give null.
        /// </summary>
        public IList<SimulatorCagiCompressor> Compressors
        {
            get => _compressors ?? (_compressors = new List<SimulatorCagiCompressor>());
            set => _compressors = value;
        }

        public IList<SimulatorBasicComparison> SimulatorVersions { get; set; }
        

        public IEnumerable<string> CompressorTypes { get; set; }

        public int ReportSectionConfigurationId => 6;
        public IEnumerable<IReportSection> SectionList { get; set; }
       

        /// <summary>
        /// Loads the report sections that GenerateReportSections later returns; until this
        /// completes, SectionList is null.
        /// </summary>
        public async Task InitializeAsync()
        {
            
            SectionList = await _reportSectionFactory.InitializeBasicSectionsAsync(new ReportTemplate{Id = 10});
        }

        /// <summary>
        /// Always reports valid; no inputs are checked.
        /// </summary>
        public bool IsValid()
        {
            return true;
        }

        public Simulator GetSimulator()
        {
            _simulator.SimulatorTypeId = 2;
            _simulator.Name = Name;
            _simulator.PerformedBy = PerformedBy;
            _simulator.Description = Description;
            _simulator.Memo = Memo;

            _currentVersion.SystemVolume = SystemVolume;
            _currentVersion.LoadPressure = LoadPressure;
            _currentVersion.AnnualOperatingHours = AnnualOperatingHours;
            _currentVersion.UnloadPressure = UnloadPressure;
            _currentVersion.AverageFlow = AverageFlow;
            _currentVersion.PowerCost = PowerCost;
            _currentVersion.IncludeAnnualCost = IncludeAnnualCost;

            // Merges the edited list into the entity's own list rather than replacing it. Items
            // missing from the entity's list are added, then items no longer in Compressors are
            // removed, both judged by the list's Contains equality.
            var existingControls = _currentVersion.Compressors;

            Compressors.ToList().ForEach(c =>
            {
                if (!existingControls.Contains(c))
                    existingControls.Add(c);
            });

            // ToList takes a snapshot first, so removing items does not modify existingControls
            // while it is being enumerated.
            existingControls.Where(c => !Compressors.Contains(c)).ToList().ForEach(item => existingControls.Remove(item));

            _simulator.BasicComparison = _currentVersion;

            return _simulator;
        }
        /// <summary>
        /// Returns SectionList as loaded by InitializeAsync, without building anything.
        /// </summary>
        public IEnumerable<IReportSection> GenerateReportSections()
        {
            return SectionList;
        }
    }
}
