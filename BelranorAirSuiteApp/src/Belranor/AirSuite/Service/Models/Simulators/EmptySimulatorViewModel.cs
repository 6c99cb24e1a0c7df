/*
 * Provides one shared placeholder simulator view model whose members return fixed empty values
 * instead of real data.
 */
using Belranor.AirSuite.App.Simulators.Interfaces;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.Interfaces;
using Belranor.AirSuite.Core.SimulatorModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Belranor.AirSuite.Service.Models.Simulators
{
    public class EmptySimulatorViewModel : ISimulatorViewModel, IValidatedViewModel2
    {
        #region Singleton
        private static EmptySimulatorViewModel _instance = null;

        private EmptySimulatorViewModel() { }

        /// <summary>
        /// Builds the instance on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        public static EmptySimulatorViewModel Create()
        {
            return _instance ?? (_instance = new EmptySimulatorViewModel());
        }

        #endregion

        public string Type { get {  return string.Empty; } }
        public string Name { get; set; }
        public string PerformedBy { get; set; }
        public string Description { get; set; }
        public string Memo { get; set; }
        public Guid Id { get; protected set; }

        /// <summary>
        /// Reading this property throws NotImplementedException, as does calling
        /// GenerateReportSections.
        /// </summary>
        public string SimulatorPath { get { throw new System.NotImplementedException(); } }

        public int ReportSectionConfigurationId { get { return -1; } }

        public async Task InitializeAsync() { }
        /// <summary>
        /// Returns a fresh, default-constructed Simulator on each call.
        /// </summary>
        public Simulator GetSimulator()
        {
            return new Simulator();
        }

        public IEnumerable<IReportSection> GenerateReportSections()
        {
            throw new System.NotImplementedException();
        }

        #region IValidatedViewModel2

        /// <summary>
        /// Validation reports no error for any column, yet IsValid is always false, so this
        /// placeholder never counts as valid.
        /// </summary>
        public string this[string columnName] { get { return string.Empty; } }

        public string Error { get { return string.Empty; } }

        public int InvalidPropertyCount { get; set; }

        public bool IsValid { get { return false; } }

        #endregion
        public event System.EventHandler<int> InvalidPropertyCountChanged;
    }
}
