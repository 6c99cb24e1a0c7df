/*
 * Edits the power figures of a centrifugal compressor and keeps the derived values consistent with
 * each other. Rated package power equals shaft power plus auxiliary power divided by aux
 * efficiency and multiplied by 0.746. Turndown percent and blowdown power are two forms of the
 * same ratio against shaft power. Recalculation is triggered by the lost-focus commands and by the
 * aux power and aux efficiency setters, not by the plain setters of the derived fields. The
 * IDataErrorInfo indexer supplies a message per field to the bound view.
 */
using System;
using System.ComponentModel;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorCentrifugePowerViewModel : ValidatedViewModel, IDataErrorInfo
    {
       
        private bool _isCentrifugal;
        private decimal _nominalHP;
        private decimal _mainMotorEfficiency;
        private decimal _ratedPackage;
        private decimal _shaftPower;
        private decimal _auxPower;
        private decimal _auxMotorEfficiency;
        private decimal _powerAtBlowdown;
        private decimal _turndownFlowPercent;
        private RelayCommand _ratedPackageLostFocus;
        private RelayCommand _shaftPowerLostFocus;
        private RelayCommand _turndownPercentLostFocus;
        private RelayCommand _powerAtBlowdownLostFocus;
        
        public bool IsCentrifugal
        {
            get => _isCentrifugal;
            set => Set(ref _isCentrifugal, value);
        }

        public decimal NominalHP
        {
            get => _nominalHP;
            set => Set(ref _nominalHP, value);
        }

        public decimal MainMotorEfficiency
        {
            get => _mainMotorEfficiency;
            set => Set(ref _mainMotorEfficiency, value);
        }

        public decimal RatedPackage
        {
            get => _ratedPackage;
            set => Set(ref _ratedPackage, value);
        }

        public decimal ShaftPower
        {
            get => _shaftPower;
            set => Set(ref _shaftPower, value);
        }

        /// <summary>
        /// After storing the value, the direction of recalculation depends on what is already
        /// known. With no rated package yet, it is derived from shaft power; otherwise shaft power
        /// is rederived from the rated package. This runs even when the value did not change.
        /// </summary>
        public decimal AuxPower
        {
            get => _auxPower;
            set
            {
                Set(ref _auxPower, value);
                if (RatedPackage == DefaultDecimal.UnsetValue)
                {
                    CalculateRatedPackage();
                }
                else
                {
                    CalculateShaftPower();
                }
            }
        }

        /// <summary>
        /// Mirrors AuxPower. With no shaft power yet, shaft power is derived from the rated
        /// package; otherwise the rated package is rederived from shaft power.
        /// </summary>
        public decimal AuxMotorEfficiency
        {
            get => _auxMotorEfficiency;
            set
            {
                Set(ref _auxMotorEfficiency, value);
                if (ShaftPower == DefaultDecimal.UnsetValue)
                {
                    CalculateShaftPower();
                }
                else
                {
                    CalculateRatedPackage();
                }
            }
        }

        public decimal PowerAtBlowdown
        {
            get => _powerAtBlowdown;
            set => Set(ref _powerAtBlowdown, value);
        }

        public decimal TurndownFlowPercent
        {
            get => _turndownFlowPercent;
            set => Set(ref _turndownFlowPercent, value);
        }

        /// <summary>
        /// Bound to each field's lost-focus event. Leaving RatedPackage rederives shaft power and
        /// through it turndown; leaving ShaftPower rederives rated package and turndown; leaving
        /// TurndownFlowPercent rederives blowdown power; leaving PowerAtBlowdown rederives
        /// turndown.
        /// </summary>
        public RelayCommand RatedPackageFocusCommand
        {
            get
            {
                return _ratedPackageLostFocus ?? (_ratedPackageLostFocus = new RelayCommand(() =>
                       {
                           CalculateShaftPower(); }));
            }
        }

        public RelayCommand ShaftPowerFocusCommand
        {
            get
            {
                return _shaftPowerLostFocus ?? (_shaftPowerLostFocus = new RelayCommand(() =>
                       {
                           CalculateRatedPackage();
                           CalculateTurndownPercent();
                       }));
            }
        }

        public RelayCommand TurndownPercentFocusCommand
        {
            get
            {
                return _turndownPercentLostFocus ?? (_turndownPercentLostFocus = new RelayCommand(() =>
                       {
                           CalculatePowerAtBlowdown();
                       }));
            }
        }

        public RelayCommand PowerAtBlowdownFocusCommand
        {
            get
            {
                return _powerAtBlowdownLostFocus ?? (_powerAtBlowdownLostFocus = new RelayCommand(() =>
                       {
                           CalculateTurndownPercent();
                       }));
            }
        }

        /// <summary>
        /// The object-level error is always empty, because validation runs per property through the
        /// indexer.
        /// </summary>
        public string Error { get { return string.Empty; } }

        /// <summary>
        /// The binding calls this with a property name. An empty string means valid, and any name
        /// without a rule is always valid.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var error = string.Empty;
                

                switch (columnName)
                {

                    case "NominalHP":
                        if (NominalHP < decimal.Zero)
                        {
                            error = "Nominal HP must be greater than or equal to 0.";
                        }

                        break;

                    case "AuxPower":
                        if (AuxPower < decimal.Zero)
                        {
                           error = "Aux power must be greater than or equal to 0."; 
                        }
                        break;

                    case "MainMotorEfficiency":
                        // The valid range is 25 inclusive to 100 exclusive: 25 and 99.9 pass,
                        // while 24.9 and 100 fail.
                        if (MainMotorEfficiency < 25 || MainMotorEfficiency >= 100)
                        {
                            error = "Main motor efficiency must be between 25% and 99.9%.";
                        }
                        break;

                    case "AuxMotorEfficiency":
                        if (AuxMotorEfficiency < 25 || AuxMotorEfficiency >= 100)
                        {
                            error = "Aux motor efficiency must be between 25% and 99.9%.";
                        }
                        break;

                    case "RatedPackage":
                        if (RatedPackage < decimal.Zero)
                        {
                            error = "Rated package must be greater than or equal to 0.";
                        }
                        break;

                    // Blowdown power may equal shaft power but may not exceed it. When both checks
                    // fail, the second assignment wins and its message is returned.
                    case "PowerAtBlowdown":
                        if (PowerAtBlowdown < decimal.Zero)
                        {
                            error = "Power At Blowdown must be greater than or equal to 0.";
                        }

                        if (PowerAtBlowdown > ShaftPower)
                        {
                            error = "Shaft Power at blowdown must be less than shaft power at design conditions.";
                        }
                        break;

                    case "TurndownFlowPercent":
                        if (TurndownFlowPercent < decimal.Zero || TurndownFlowPercent > 100)
                        {
                            error = "Turndown Flow Percent must be between 0 and 100.";
                        }
                        break;

                    default:
                        error = string.Empty;
                        break;
                }

                return error;
            }
        }

        /// <summary>
        /// Requires shaft power and aux power to be set and aux efficiency to be set and nonzero;
        /// otherwise RatedPackage is left unchanged. Example: shaft 100, aux 10 and aux efficiency
        /// 80 give 10 / 0.8 = 12.5, and 12.5 × 0.746 = 9.325, so RatedPackage = 109.325, rounded to
        /// 3 places.
        /// </summary>
        public void CalculateRatedPackage()
        {
            if (ShaftPower != DefaultDecimal.UnsetValue &&
                AuxPower != DefaultDecimal.UnsetValue &&
                AuxMotorEfficiency != DefaultDecimal.UnsetValue && AuxMotorEfficiency != decimal.Zero)
            {
                RatedPackage = Math.Round(ShaftPower + (AuxPower / (AuxMotorEfficiency / 100)) * 0.746M, 3);
            }
        }

        /// <summary>
        /// Inverse of CalculateRatedPackage, with the same guard and the same aux term: 109.325 -
        /// 9.325 = 100. A recalculated shaft power also refreshes the turndown percent.
        /// </summary>
        public void CalculateShaftPower()
        {
            if (RatedPackage != DefaultDecimal.UnsetValue &&
                AuxPower != DefaultDecimal.UnsetValue &&
                AuxMotorEfficiency != DefaultDecimal.UnsetValue && AuxMotorEfficiency != decimal.Zero)
            {
                ShaftPower = Math.Round(RatedPackage - (AuxPower / (AuxMotorEfficiency / 100)) * 0.746M, 3);
                CalculateTurndownPercent();
            }
        }

        /// <summary>
        /// Needs blowdown power to be set and shaft power to be set and nonzero, which avoids
        /// dividing by zero. Example: blowdown 30 and shaft 100 give (1 - 0.3) × 100 = 70.
        /// </summary>
        public void CalculateTurndownPercent()
        {
            if (PowerAtBlowdown != DefaultDecimal.UnsetValue && ShaftPower != DefaultDecimal.UnsetValue && ShaftPower != decimal.Zero)
            {
                TurndownFlowPercent = Math.Round((1 - (PowerAtBlowdown / ShaftPower)) * 100, 3);
            }
        }

        /// <summary>
        /// Inverse of CalculateTurndownPercent: turndown 70 and shaft 100 give (1 - 0.7) × 100 =
        /// 30. Unlike the other calculations, this result is not rounded.
        /// </summary>
        public void CalculatePowerAtBlowdown()
        {
            if (TurndownFlowPercent != DefaultDecimal.UnsetValue && ShaftPower != DefaultDecimal.UnsetValue && ShaftPower != decimal.Zero)
            {
                PowerAtBlowdown = (1 - (TurndownFlowPercent / 100)) * ShaftPower;
            }
        }

        public void PopulateCompressorInfo(ICompressor selectedCompressor)
        {
            
        }

        public void UpdateEntity(ICompressor selectedCompressor)
        {
           
        }
    }
}
