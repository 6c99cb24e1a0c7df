/*
 * Supplies calculator type names and the selected type for binding; SetTypes refills the existing
 * Types collection in place, so views bound to that instance see the new entries.
 */
namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using GalaSoft.MvvmLight;

    public class CalculatorTypeViewModel : ViewModelBase
    {
        public CalculatorTypeViewModel()
        {
            Types = new ObservableCollection<string>();
        }

        public ObservableCollection<string> Types
        {
            get => _types;
            set => Set(ref _types, value);
        }
        private ObservableCollection<string> _types;

        public string CalculatorType
        {
            get => _calculatorType;
            set => Set(ref _calculatorType, value);
        }
        private string _calculatorType;

        public void SetTypes(IList<string> calculatorTypes, string type)
        {
            Types.Clear();

            foreach (var item in calculatorTypes)
            {
                Types.Add(item);
            }

            // The selection is set last, after the list holds the new entries, and it is not
            // checked against that list.
            CalculatorType = type;
        }
    }
}
