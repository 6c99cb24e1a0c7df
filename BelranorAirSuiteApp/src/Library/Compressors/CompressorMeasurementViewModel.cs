/*
 * Holds the editable curve points of one compressor. It loads them from an ICompressor and writes
 * them back to it. PopulateCompressorInfo wraps the stored measurements in item view models,
 * AddCustomCurveCommand replaces them with the service's default points, and UpdateEntity converts
 * them back. The Set* methods always cache a rating. Only while a custom curve exists do they also
 * push that rating into the matching named point and revalidate every point. For dryers, a change
 * to the "Minimum Flow" or "Full Load" point raises DryerSlopeChanged carrying both points.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorMeasurementViewModel : ValidatedViewModel, IDataErrorInfo
    {
        private readonly ICompressorService _compressorService;
        /// <summary>
        /// Set only by PopulateCompressorInfo and read by the custom curve commands, so
        /// PopulateCompressorInfo has to run before either command executes.
        /// </summary>
        private ICompressor _compressor;

        /// <summary>
        /// These four ratings are cached by the Set* methods even when no custom curve exists, so
        /// AddCustomCurveCommand can seed the Full Load and Unload points from them later.
        /// </summary>
        private decimal _fullLoadPower;
        private decimal _unloadPower;
        private decimal _fullLoadPressure;
        private decimal _fullLoadFlow;

        private bool _canRemoveCustomCurve;

        private RelayCommand _addMeasurementCommand;
        private bool _showAddFields;
        private bool _powerRatingsIncludeFanPower;
        private string _newMeasurementName;
        private ObservableCollection<CompressorMeasurementItemViewModel> _measurements;
        private bool _hasCagiCurve;
        private bool _canAddCustomCurve;
        private bool _hasCustomCurve;
        private RelayCommand<CompressorMeasurementItemViewModel> _removeMeasurementCommand;

        public CompressorMeasurementViewModel(ICompressorService compressorService)
        {
            _compressorService = compressorService;
            Measurements = new ObservableCollection<CompressorMeasurementItemViewModel>();
            ShowAddFields = false;
            PowerRatingsIncludeFanPower = true;
        }

        /// <summary>
        /// Invoked from the HasCustomCurve setter with null event args, and only when the value
        /// actually changes.
        /// </summary>
        public EventHandler HasCustomCurveChanged { get; set; }

        public event EventHandler<DryerUnloadPowerInput> DryerSlopeChanged;

        public bool IsDryer { get; set; }

        public bool CanRemoveCustomCurve
        {
            get => _canRemoveCustomCurve;
            set => Set(ref _canRemoveCustomCurve, value);
        }

        /// <summary>
        /// Created on first access and reused afterwards, so every binding shares one command
        /// instance.
        /// </summary>
        public RelayCommand AddMeasurementCommand => _addMeasurementCommand ?? (_addMeasurementCommand = new RelayCommand(() => { AddMeasurement(); }));

        public RelayCommand AddCustomCurveCommand => new RelayCommand(() =>
        {
            // The service supplies the default points for the current compressor, and
            // SetDefaultMeasurements(this) links each wrapped point back to this view model.
            var measurements = _compressorService.GetDefaultMeasurements(_compressor).Select(x => new CompressorMeasurementItemViewModel(x)).ToList();
            // A new collection is assigned rather than the old one being cleared, so Set raises a
            // change notification for Measurements and bindings pick up the new list.
            Measurements = new ObservableCollection<CompressorMeasurementItemViewModel>(measurements);
            foreach (var measurement in measurements)
            {
                measurement.SetDefaultMeasurements(this);
            }

            // Points are looked up by fixed name with First, which throws if the service supplies
            // no point with that name. For example, if SetFullLoadPower(75) ran while no curve
            // existed, Full Load starts at 75 here.
            var fullLoad = Measurements.First(x => x.Name == "Full Load");
            fullLoad.PowerMeasurement = _fullLoadPower;
            fullLoad.FlowMeasurement = _fullLoadFlow;
            fullLoad.PressureMeasurement = _fullLoadPressure;
            var unloadMeasurement = Measurements.First(x => x.Name == "Unload (Zero Flow)");
            unloadMeasurement.PowerMeasurement = _unloadPower;
            // The points are subscribed once they hold the ratings, so seeding them raises no
            // dryer slope change.
            measurements.ForEach(x => x.CurvePointChanged += MeasurementOnCurvePointChanged);
            // Measurements is now non-empty, so this sets CanAddCustomCurve to false before
            // HasCustomCurve turns true.
            UpdateCanAddCustomCurve();
            HasCustomCurve = true;
        });

        public RelayCommand RemoveCustomCurveCommand => new RelayCommand(() =>
        {
            // A dryer keeps its curve, so the command does nothing for dryers.
            if (_compressor.Type == "Dryer")
            {
                return;
            }

            Measurements = new ObservableCollection<CompressorMeasurementItemViewModel>();
            HasCustomCurve = false;
            UpdateCanAddCustomCurve();
            // The removed points' validation errors no longer apply, so the error count restarts
            // at zero.
            InvalidPropertyCount = 0;
        });

        public bool ShowAddFields
        {
            get => _showAddFields;
            set => Set(ref _showAddFields, value);
        }

        public bool PowerRatingsIncludeFanPower
        {
            get => _powerRatingsIncludeFanPower;
            set => Set(ref _powerRatingsIncludeFanPower, value);
        }

        public string NewMeasurementName
        {
            get => _newMeasurementName;
            set => Set(ref _newMeasurementName, value);
        }

        public ObservableCollection<CompressorMeasurementItemViewModel> Measurements
        {
            get => _measurements;
            set => Set(ref _measurements, value);
        }

        public bool HasCagiCurve
        {
            get => _hasCagiCurve;
            set => Set(ref _hasCagiCurve, value);
        }

        public bool CanAddCustomCurve
        {
            get => _canAddCustomCurve;
            set => Set(ref _canAddCustomCurve, value);
        }

        public bool HasCustomCurve
        {
            get => _hasCustomCurve;
            set
            {
                // Set returns false when the value is unchanged, which keeps HasCustomCurveChanged
                // from firing on repeated assignments.
                if (!Set(ref _hasCustomCurve, value))
                {
                    return;
                }

                HasCustomCurveChanged?.Invoke(this, null);
            }
        }

        public void UpdateCanAddCustomCurve()
        {
            // A custom curve can be added only when there is no CAGI curve and no points. For
            // example, no CAGI curve and 0 points gives true, while any point gives false.
            CanAddCustomCurve = !HasCagiCurve && !Measurements.Any();
        }

        public void AddMeasurement()
        {
            // A duplicate name is ignored silently. The typed name and the add fields stay as they
            // are, so the user can change the name.
            if (Measurements.Any(x => x.Name == NewMeasurementName))
            {
                return;
            }

            // The new point takes the index one past the highest existing index, so indices 0 to 4
            // give 5.
            var newMeasurement = new CompressorMeasurementItemViewModel
            {
                Name = NewMeasurementName,
                Index = Measurements.Max(x => x.Index) + 1
            };

            newMeasurement.SetDefaultMeasurements(this);
            Measurements.Add(newMeasurement);
            NewMeasurementName = string.Empty;
            ShowAddFields = false;
        }

        public RelayCommand<CompressorMeasurementItemViewModel> RemoveMeasurementCommand => _removeMeasurementCommand ?? (_removeMeasurementCommand = new RelayCommand<CompressorMeasurementItemViewModel>(RemoveMeasurement));

        public void RemoveMeasurement(CompressorMeasurementItemViewModel measurement)
        {
            // Points not in the list and default points are left in place.
            if (!Measurements.Contains(measurement) || measurement.IsDefaultMeasurement)
            {
                return;
            }

            // The removed point's errors are subtracted first, so the parent count reflects only
            // the points that remain.
            InvalidPropertyCount -= measurement.InvalidPropertyCount;
            Measurements.Remove(measurement);
        }

        public void PopulateCompressorInfo(ICompressor compressor)
        {
            _compressor = compressor;
            IsDryer = compressor.Type == "Dryer";

            HasCagiCurve = compressor.HasCagiCurve;
            HasCustomCurve = compressor.HasCustomCurve;
            PowerRatingsIncludeFanPower = compressor.PowerMeasurementIncludesHp;
            // Points are ordered by their stored Index, so display order follows the saved order.
            Measurements = new ObservableCollection<CompressorMeasurementItemViewModel>(compressor.Measurements.OrderBy(x => x.Index).Select(x => new CompressorMeasurementItemViewModel(x)));
            foreach (var measurement in Measurements)
            {
                measurement.SetDefaultMeasurements(this);
                // Only points loaded here or by the custom curve command are subscribed, so points
                // added one by one never raise the dryer slope event.
                measurement.CurvePointChanged += MeasurementOnCurvePointChanged;
            }

            // The error count restarts at zero for the freshly loaded points.
            InvalidPropertyCount = 0;
            UpdateCanAddCustomCurve();
        }

        private void MeasurementOnCurvePointChanged(object sender, CompressorMeasurementItemViewModel e)
        {
            // Only these two points feed the dryer slope. Other names, and every point of a
            // non-dryer, are ignored.
            if (e.Name != "Minimum Flow" && e.Name != "Full Load")
            {
                return;
            }

            if (!IsDryer)
            {
                return;
            }

            // Both points are read from the current collection, so the input carries the current
            // values of both, whichever one changed.
            var minFlow = Measurements.First(x => x.Name == "Minimum Flow");
            var fullLoad = Measurements.First(x => x.Name == "Full Load");

            var input = new DryerUnloadPowerInput(minFlow, fullLoad);
            OnDryerSlopeChanged(input);
        }

        public void UpdateEntity(ICompressor compressor)
        {
            // The compressor's list is replaced entirely by a conversion of each current point.
            compressor.Measurements = Measurements.Select(x => x.GetMeasurement()).ToList();
            compressor.HasCustomCurve = HasCustomCurve;
            compressor.HasCagiCurve = HasCagiCurve;
        }

        /// <summary>
        /// Always returns an empty string, so no property of this view model reports an error
        /// through IDataErrorInfo.
        /// </summary>
        public string this[string columnName] => string.Empty;

        public string Error => string.Empty;

        /// <summary>
        /// The value is cached first. Only with a custom curve is it copied into the Full Load
        /// point, after which the power of every point is checked again.
        /// </summary>
        public void SetFullLoadPower(decimal power)
        {
            _fullLoadPower = power;
            if (!HasCustomCurve)
            {
                return;
            }

            Measurements.First(x => x.Name == "Full Load").PowerMeasurement = power;
            RevalidateMeasurementPowers();
        }

        public void SetUnloadPower(decimal power)
        {
            // Same pattern as SetFullLoadPower, but for the Unload (Zero Flow) point.
            _unloadPower = power;
            if (!HasCustomCurve)
            {
                return;
            }

            Measurements.First(x => x.Name == "Unload (Zero Flow)").PowerMeasurement = power;
            RevalidateMeasurementPowers();
        }

        public void RevalidateMeasurementPowers()
        {
            foreach (var measurement in Measurements)
            {
                measurement.ValidatePower();
            }
        }

        public void SetFullLoadPressure(decimal pressure)
        {
            _fullLoadPressure = pressure;
            if (!HasCustomCurve)
            {
                return;
            }

            Measurements.First(x => x.Name == "Full Load").PressureMeasurement = pressure;
            RevalidateMeasurementPowers();
        }

        public void SetFullLoadFlow(decimal flow)
        {
            _fullLoadFlow = flow;
            if (!HasCustomCurve)
            {
                return;
            }

            var fullLoad = Measurements.First(x => x.Name == "Full Load");
            // A flow change rechecks powers and then flows, because the Full Load flow takes part
            // in the other points' flow checks.
            fullLoad.FlowMeasurement = flow;
            RevalidateMeasurementPowers();
            RevalidateMeasurementFlows(fullLoad);
        }

        public void RevalidateMeasurementFlows(CompressorMeasurementItemViewModel current)
        {
            foreach (var measurement in Measurements)
            {
                // Each point is checked against the flows of all the other points, compared by
                // reference. With three points, each is validated against the other two.
                var otherFlows = Measurements.Where(x => x != measurement).Select(x => x.FlowMeasurement);
                measurement.ValidateFlow(otherFlows);
            }
        }

        public void RevalidateMeasurements()
        {
            // Raising a change for Measurements makes bindings re-read the collection without
            // replacing it.
            RaisePropertyChanged(nameof(Measurements));
        }

        public void TypeChanged(object sender, CompressorType e)
        {
            SetCanRemoveCustomCurve(e);
        }

        private void SetCanRemoveCustomCurve(CompressorType type)
        {
            // Removing a custom curve is allowed for every type except the one named "Dryer".
            CanRemoveCustomCurve = type.Name != "Dryer";
        }

        protected virtual void OnDryerSlopeChanged(DryerUnloadPowerInput e)
        {
            // With no subscriber attached, the null-conditional call does nothing.
            DryerSlopeChanged?.Invoke(this, e);
        }
    }
}
