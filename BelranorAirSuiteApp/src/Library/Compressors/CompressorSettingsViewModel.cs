/*
 * Edits a compressor's timing specs: blowdown time, mechanical delay and starts per hour.
 * PopulateCompressorInfo copies them from the compressor's CompressorSpecs, and UpdateEntity
 * writes them back. Setting either blowdown time or mechanical delay recomputes CycleTimeRequired
 * and raises its change notification. The IDataErrorInfo indexer checks each value's range and
 * applies a looser mechanical delay rule to dryers.
 */
using System.ComponentModel;
using GalaSoft.MvvmLight;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorSettingsViewModel : ValidatedViewModel, IDataErrorInfo
    {
        private bool _hasCagiCurve;

        private decimal _blowDownTime;
        private int _startsPerHour;
        private decimal _mechanicalDelay;

        public CompressorSettingsViewModel()
        {
            // New compressors start at 4 starts per hour. Blowdown and delay start unset, which
            // also leaves the cycle time unset.
            StartsPerHour = 4;
            BlowDownTime = DefaultDecimal.UnsetValue;
            MechanicalDelay = DefaultDecimal.UnsetValue;
        }

        public bool IsDryer { get; set; }
        public bool HasCagiCurve
        {
            get => _hasCagiCurve;
            set => Set(ref _hasCagiCurve, value);
        }

        public decimal BlowDownTime
        {
            get => _blowDownTime;
            set
            {
                // UpdateCycleTime runs even when Set found the value unchanged.
                Set(ref _blowDownTime, value);
                UpdateCycleTime();
            }
        }

        public int StartsPerHour
        {
            get => _startsPerHour;
            set => Set(ref _startsPerHour, value);
        }

        public decimal MechanicalDelay
        {
            get => _mechanicalDelay;
            set
            {
                Set(ref _mechanicalDelay, value);
                UpdateCycleTime();
            }
        }

        /// <summary>
        /// This property does not go through Set, so its change notification comes from
        /// UpdateCycleTime.
        /// </summary>
        public decimal CycleTimeRequired { get; set; }

        public string Error => string.Empty;

        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;

                // Allowed ranges are blowdown time of at least 0, starts per hour from 1 to 60,
                // and mechanical delay of at least 1 for non-dryers or at least 0 for dryers. A
                // delay of 0.5 therefore fails for a compressor but passes for a dryer.
                switch (columnName)
                {
                    case nameof(BlowDownTime):
                        if (BlowDownTime < 0)
                        {
                            return "Blowdown time must be greater than or equal to 0.";
                        }
                        break;
                    case nameof(StartsPerHour):
                        if (StartsPerHour < 1)
                        {
                            return "Starts per hour must be greater 0.";
                        }

                        if (StartsPerHour > 60)
                        {
                            return "Starts per hour must be less than or equal to 60.";
                        }
                        break;
                    case nameof(MechanicalDelay):
                        if (!IsDryer && MechanicalDelay < 1)
                        {
                            return "Mechanical Delay must be greater than 0.";
                        }

                        if (IsDryer && MechanicalDelay < 0)
                        {
                            return "Mechanical Delay must be greater than or equal to 0.";
                        }
                        break;
                }

                return result;
            }
        }

        public void PopulateCompressorInfo(ICompressor selectedCompressor)
        {
            // IsDryer is set before the values, so any validation that follows their change
            // notifications already uses the right delay rule.
            IsDryer = selectedCompressor.Type == "Dryer";
            HasCagiCurve = selectedCompressor.HasCagiCurve;
            BlowDownTime = selectedCompressor.CompressorSpecs.BlowDownTime;
            MechanicalDelay = selectedCompressor.CompressorSpecs.MechanicalDelay;
            StartsPerHour = selectedCompressor.CompressorSpecs.StartsPerHour;
            // Assigned last, so the stored cycle time replaces the sum the two setters above just
            // computed.
            CycleTimeRequired = selectedCompressor.CompressorSpecs.CycleTimeRequired;
        }

        public void UpdateEntity(ICompressor selectedCompressor)
        {
            // IsDryer is refreshed from the compressor's type here as well.
            IsDryer = selectedCompressor.Type == "Dryer";
            selectedCompressor.CompressorSpecs.BlowDownTime = BlowDownTime;
            selectedCompressor.CompressorSpecs.MechanicalDelay = MechanicalDelay;
            selectedCompressor.CompressorSpecs.StartsPerHour = StartsPerHour;
            selectedCompressor.CompressorSpecs.CycleTimeRequired = CycleTimeRequired;
        }

        private void UpdateCycleTime()
        {
            // The result is unset if either input is unset; otherwise it is their sum, so a
            // blowdown of 10 with a delay of 2 gives 12.
            CycleTimeRequired = (BlowDownTime == DefaultDecimal.UnsetValue || MechanicalDelay == DefaultDecimal.UnsetValue) ? DefaultDecimal.UnsetValue : BlowDownTime + MechanicalDelay;
            RaisePropertyChanged(nameof(CycleTimeRequired));
        }
    }
}
