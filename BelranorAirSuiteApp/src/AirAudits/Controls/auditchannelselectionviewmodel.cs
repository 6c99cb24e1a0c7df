/*
 * Represents one source channel in an audit import, tracking whether it is included and which
 * units it carries, and reports each change of either through AuditChannelSelectionChanged. It
 * validates through IDataErrorInfo: an included channel whose units are the text "Unknown" gets an
 * error on ChannelUnits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.AirAudits.Controls
{
    public class AuditChannelSelectionViewModel : App.ViewModel.ValidatedViewModel2, IAuditChannelSelection, System.ComponentModel.IDataErrorInfo
    {
        public IList<string> UnitOptions => new List<string> { "kW", "Amps AC", "psig" };

        private bool _isIncluded;
        /// <summary>
        /// Raised with the view model as both sender and argument; only IsIncluded and ChannelUnits
        /// changes fire it, ChannelName changes do not.
        /// </summary>
        public event EventHandler<AuditChannelSelectionViewModel> AuditChannelSelectionChanged;

        public bool IsIncluded
        {
            get => _isIncluded;
            set
            {
                if (!Set(ref _isIncluded, value)) return;
                OnAuditChannelSelectionChanged();
                // The ChannelUnits error depends on IsIncluded, so re-raising it makes bindings
                // query the indexer again; e.g. unticking a channel with "Unknown" units clears
                // its error.
                RaisePropertyChanged("ChannelUnits");
            }
        }

        private string _channelUnits;
        public string ChannelUnits
        {
            get => _channelUnits;
            set
            {
                if (!Set(ref _channelUnits, value)) return;
                OnAuditChannelSelectionChanged();
            }
        }

        private string _channelName;
        public string ChannelName
        {
            get => _channelName;
            set => Set(ref _channelName, value);
        }

        public int SourceChannelIndex { get; set; }

        protected virtual void OnAuditChannelSelectionChanged()
        {
            AuditChannelSelectionChanged?.Invoke(this, this);
        }

        public string this[string columnName]
        {
            get
            {
                switch (columnName)
                {
                    case "ChannelUnits":
                        return (IsIncluded && ChannelUnits == "Unknown") ? "Selected channels require valid units." : string.Empty;
                    default:
                        return string.Empty;
                }
            }
        }

        public string Error => null;
    }
}
