/*
 * Selects a discharge-pressure correction from the exceeded-capacity flag. Each kind of correction
 * is created lazily and kept in a field. The exceeded-capacity instance keeps the capacity, flow
 * and ambient values it was first built with, so later calls return it whatever arguments they
 * pass. Only a call to ClearCorrection drops it so that the next call builds a new one. The
 * no-correction instance is stateless and is never cleared.
 */
namespace Belranor.AirSuite.Service.Simulators.SystemsComparisons.Calculators.CompressorDischargePressureCorrections
{
    public class PressureCorrectionFactory : IPressureCorrectionFactory
    {
        private INoPressureCorrection _noPressureCorrection;
        private IExceededCapacityPressureCorrection _exceededCapacityPressureCorrection;

        /// <summary>
        /// The capacity, flow and ambient arguments only matter when the flag is true and no
        /// exceeded-capacity instance is cached.
        /// </summary>
        public IDischargePressureCorrection GetPressureCorrectionCalculator(bool systemCapacityExceeded, 
            decimal systemCapacity, decimal requiredAcfm, decimal ambientPressure)
        {
            if (systemCapacityExceeded)
            {
                return GetExceededCapacityPressureCorrection(systemCapacity, requiredAcfm, ambientPressure);
            }

            return GetNoPressureCorrection();
        }

        /// <summary>
        /// Only the exceeded-capacity instance is reset, because it is the one that carries values.
        /// </summary>
        public void ClearCorrection()
        {
            _exceededCapacityPressureCorrection = null;
        }

        private IDischargePressureCorrection GetExceededCapacityPressureCorrection(decimal systemCapacity, 
            decimal requiredAcfm, decimal ambientPressure)
        {
            if (_exceededCapacityPressureCorrection != null)
            {
                return _exceededCapacityPressureCorrection;
            }

            _exceededCapacityPressureCorrection = new ExceededCapacityPressureCorrection(systemCapacity, 
                requiredAcfm, ambientPressure);

            return _exceededCapacityPressureCorrection;
        }

        private IDischargePressureCorrection GetNoPressureCorrection()
        {
            if (_noPressureCorrection != null)
            {
                return _noPressureCorrection;
            }

            _noPressureCorrection = new NoPressureCorrection();

            return _noPressureCorrection;
        }
    }
}
