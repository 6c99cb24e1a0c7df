/*
 * Holds the settings of a basic comparison: system volume, load and unload pressure, average flow,
 * cost inputs, a list of compressors and output summaries. Both lists are created lazily. Copy
 * duplicates the settings and compressors under a simulator id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belranor.AirSuite.Core.ReportingModels;

namespace Belranor.AirSuite.Core.SimulatorModels
{
    public class SimulatorBasicComparison : ChildEntity
    {

        #region Fields

        private ICollection<SimulatorCagiCompressor> _compressors;
        private ICollection<BasicComparisonOutputSummary> _outputs;
        #endregion

        #region Constructors
        public SimulatorBasicComparison()
        {
            // Defaults are pressures 1, volume 0, flow 0, power cost 0.001 and hours 1;
            // IncludeAnnualCost stays false.
            LoadPressure = 1;
            SystemVolume = 0;
            UnloadPressure = 1;
            AverageFlow = 0.0m;
            PowerCost = .001m;
            AnnualOperatingHours = 1;
        }
        #endregion

        #region Properties
        public decimal SystemVolume { get; set; }
        public decimal LoadPressure { get; set; }
        public decimal UnloadPressure { get; set; }
        public decimal AverageFlow { get; set; }
        public bool IncludeAnnualCost { get; set; }
        public decimal PowerCost { get; set; }
        public decimal AnnualOperatingHours { get; set; }
        public virtual ICollection<SimulatorCagiCompressor> Compressors
        {
            // The getter never returns null. A missing list, including one set to null, is
            // replaced by a new empty List on the next read.
            get => _compressors ?? (_compressors = new List<SimulatorCagiCompressor>());
            set => _compressors = value;
        }

        public virtual ICollection<BasicComparisonOutputSummary> Outputs
        {
            get => _outputs ?? (_outputs = new List<BasicComparisonOutputSummary>());
            set => _outputs = value;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copy this instance of SimulatorBasicComparison.
        /// </summary>
        /// <param name="simulatorId"></param>
        /// <returns></returns>
        public SimulatorBasicComparison Copy(Guid simulatorId)
        {
            // The copy's Id is simulatorId, and each compressor copy gets
            // SimulatorBasicComparisonId = simulatorId, so parent and children point at the same
            // key. Outputs are not copied, and the copy's Outputs reads as an empty list.
            return new SimulatorBasicComparison
            {
                Id = simulatorId,
                SystemVolume = SystemVolume,
                LoadPressure = LoadPressure,
                UnloadPressure = UnloadPressure,
                AverageFlow = AverageFlow,
                PowerCost = PowerCost,
                AnnualOperatingHours = AnnualOperatingHours,
                IncludeAnnualCost = IncludeAnnualCost,
                DateCreated = DateCreated,
                Compressors = Compressors.Select(x => x.Copy(simulatorId)).ToList()
            };
        }
        #endregion

    }

}
