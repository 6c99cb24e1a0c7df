namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using Service.Models.Calculators;

    /// <summary>
    /// The project's calculators as listed on the page, and the one selected. Removing an item
    /// from Calculators is what the list control reports as a removed calculator.
    /// </summary>
    public class SelectedCalculatorsViewModel : ViewModelBase
    {
        public ObservableCollection<ICalculator> Calculators { get; } = new ObservableCollection<ICalculator>();

        private ICalculator _selectedCalculator;
        public ICalculator SelectedCalculator
        {
            get => _selectedCalculator;
            set => Set(ref _selectedCalculator, value);
        }

        private RelayCommand<ICalculator> _removeCalculatorCommand;
        public RelayCommand<ICalculator> RemoveCalculatorCommand => _removeCalculatorCommand ?? (_removeCalculatorCommand = new RelayCommand<ICalculator>(calculator => Calculators.Remove(calculator)));

        public void SetCalculators(IEnumerable<ICalculator> calculators)
        {
            Calculators.Clear();
            foreach (var calculator in calculators)
            {
                Calculators.Add(calculator);
            }
        }

        /// <summary>
        /// Adds the calculator at the end of the list and selects it.
        /// </summary>
        public void AddCalculator(ICalculator calculator)
        {
            Calculators.Add(calculator);
            SelectedCalculator = calculator;
        }

        /// <summary>
        /// Puts the new calculator in the old one's place and selects it if the old one was
        /// selected; the list reports a replace, not a removal.
        /// </summary>
        public void ReplaceCalculator(ICalculator oldCalculator, ICalculator newCalculator)
        {
            var wasSelected = SelectedCalculator == oldCalculator;
            Calculators[Calculators.IndexOf(oldCalculator)] = newCalculator;
            if (wasSelected)
            {
                SelectedCalculator = newCalculator;
            }
        }

        /// <summary>
        /// Swaps the selected calculator for its paired type (see ICalculator.SwapType) when the
        /// chosen type is not the one it already has. The old one is removed as Remove does, so
        /// the list reports its removal.
        /// </summary>
        public void ChangeSelectedCalculatorType(string type)
        {
            if (SelectedCalculator == null || SelectedCalculator.Type == type)
            {
                return;
            }

            var swapped = SelectedCalculator.SwapType();
            RemoveCalculatorCommand.Execute(SelectedCalculator);
            AddCalculator(swapped);
        }
    }
}
