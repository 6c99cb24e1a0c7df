/*
 * Converts ambient conditions to pressures in psi. Temperature and relative humidity give water
 * vapor pressure from a three-range formula in hPa, and elevation gives atmospheric pressure
 * falling from 101325 Pa.
 */
using System;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Temperature;

namespace Belranor.AirSuite.Service.Services.Calculators
{
	public class AmbientPressureCalculator : IAmbientPressureCalculator
	{
		public decimal CalculateAmbientSaturatedVaporPressure(ITemperature ambientTemperature, decimal ambientRelativeHumidity)
		{
			var t = ambientTemperature.GetValueAsCelsius();

			var e = t <= Decimal.Zero
				? 6.114742 * Math.Pow(10, (double)(9.778707m * t / (t + 273.1466m)))
				: t < 50m
					? 6.116441 * Math.Pow(10, (double)(7.591386m * t / (t + 240.7263m)))
					: 6.004918 * Math.Pow(10, (double)(7.337936m * t / (t + 229.3975m)));

			// At 20 °C, e is about 23.38 hPa (0.339 psi), and 50% humidity halves this to about
			// 0.170 psi.
			var pressure = (decimal)e * 0.014503773773022m * (ambientRelativeHumidity / 100);
			return pressure;
		}

		public decimal CalculateAmbientAtmosphericPressure(IDistance elevation)
		{
			var meters = elevation.GetValueAsMeters();

			// At 0 m this gives 101325 / 6894.757 ≈ 14.70 psi.
			var pressure = (decimal)(101325 * Math.Exp(-0.28404373326 * (double)meters / 2395.81159137)) / 6894.757m;

			return pressure;
		}
	}
}
