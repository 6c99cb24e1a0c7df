namespace Belranor.AirSuite.App.Calculators.Controls.Main
{
    using System.Threading.Tasks;
    using GalaSoft.MvvmLight;
    using Service.Models.Calculators;

    /// <summary>
    /// Builds a new calculator of the type chosen by one of the add buttons.
    /// </summary>
    public class AddCalculatorViewModel : ViewModelBase
    {
        private readonly ICalculatorFactory _calculatorFactory;

        public AddCalculatorViewModel(ICalculatorFactory calculatorFactory)
        {
            _calculatorFactory = calculatorFactory;
        }

        public async Task<ICalculator> InitializeCalculator(CalculatorTypes type)
        {
            return await _calculatorFactory.InitializeAsync(type);
        }
    }
}
