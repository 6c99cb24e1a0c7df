/*
 * Presents the loaded percent as a choice among fixed percentages plus a custom option, and turns
 * the chosen text into a decimal. A preset choice overwrites LoadedPercent, while the custom
 * option leaves it for direct entry. The value reaches the compressor specs only when the control
 * type is Load/Unload.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Belranor.AirSuite.App.ViewModel;
using Belranor.AirSuite.Core;
using Belranor.AirSuite.Core.LibraryModels.Interfaces;

namespace Belranor.AirSuite.App.Library.Compressors
{
    public class CompressorLoadedPercentViewModel : ValidatedViewModel
    {

        private bool _isLoadUnload;
        private string _loadedPercentSelection;
        private decimal _loadedPercent;
        private bool _showLoadedPercentFields;
        private bool _showCustomPercentFields;
        private ObservableCollection<string> _loadedPercentOptions;

        public CompressorLoadedPercentViewModel()
        {
            PopulateLoadedPercents();
        }

        public bool IsLoadUnload
        {
            get => _isLoadUnload;
            set
            {
                Set(ref _isLoadUnload, value);
            }
        }

        public string LoadedPercentSelection
        {
            get => _loadedPercentSelection;
            set
            {
                if (Set(ref _loadedPercentSelection, value))
                {
                    // Changing the selection first toggles the custom fields and then derives
                    // LoadedPercent again from the text.
                    UpdateShowCustomPercentFields();
                    UpdateLoadedPercent();
                }
            }
        }

        public decimal LoadedPercent
        {
            get => _loadedPercent;
            set { Set(ref _loadedPercent, value); }
        }

        public bool ShowLoadedPercentFields
        {
            get => _showLoadedPercentFields;
            set { Set(ref _showLoadedPercentFields, value); }
        }

        public bool ShowCustomPercentFields
        {
            get => _showCustomPercentFields;
            set { Set(ref _showCustomPercentFields, value); }
        }

        public ObservableCollection<string> LoadedPercentOptions
        {
            get => _loadedPercentOptions;
            set { Set(ref _loadedPercentOptions, value); }
        }

        public void PopulateLoadedPercents()
        {
            var list = new List<string>();
            // Produces 75%, 80%, 85%, 90%, 95% and 100%, with the custom entry after them, seven
            // options in all.
            for (int i = 75; i <= 100; i += 5)
            {
                list.Add($"{i}%");
            }

            list.Add("Custom Percentage");
            LoadedPercentOptions = new ObservableCollection<string>(list);
        }

        public void UpdateShowCustomPercentFields()
        {
            ShowCustomPercentFields = LoadedPercentSelection == "Custom Percentage";
        }

        public void UpdateLoadedPercent()
        {
            if (string.IsNullOrWhiteSpace(LoadedPercentSelection))
            {
                // An empty or blank selection resets the value to DefaultDecimal.UnsetValue; the
                // custom option leaves LoadedPercent untouched.
                LoadedPercent = DefaultDecimal.UnsetValue;
            }
            else if (!LoadedPercentSelection.Equals("Custom Percentage"))
            {
                // The percent sign and spaces are stripped before parsing, so "85%" gives 85.
                LoadedPercent = decimal.Parse(LoadedPercentSelection.TrimEnd('%', ' '));
            }
        }

        public void PopulateLoadedPercent(decimal loadededPercent)
        {
            LoadedPercent = loadededPercent;
            // Formatting with up to two decimals finds the matching preset: 85.00 gives "85%",
            // which is in the list, while 82.5 gives "82.5%" and falls to the custom option.
            // 85.001 also formats as "85%", and selecting that preset parses LoadedPercent back to
            // 85.
            var percentText = $"{LoadedPercent:0.##}%";
            if (LoadedPercentOptions.Contains(percentText))
            {
                LoadedPercentSelection = percentText;
            }
            else
            {
                LoadedPercentSelection = "Custom Percentage";
            }
            // Raised again because Set sends no notification when the selection text is unchanged.
            RaisePropertyChanged("LoadedPercentSelection");
        }

        public void UpdateEntity(ICompressor selectedCompressor)
        {
            // Any other control type stores DefaultDecimal.UnsetValue instead of the entered
            // percent.
            selectedCompressor.CompressorSpecs.LoadedPercent = IsLoadUnload ? LoadedPercent : DefaultDecimal.UnsetValue;
        }

        public void UpdateIsLoadUnload(string controlType)
        {
            // Only the exact text Load/Unload counts.
            IsLoadUnload = controlType == "Load/Unload";
        }

    }
}
