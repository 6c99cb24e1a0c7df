using System;
using Belranor.AirSuite.Core.Units;
using Belranor.AirSuite.Core.Units.Distance;
using Belranor.AirSuite.Core.Units.Flow;
using Belranor.AirSuite.Core.Units.Power;
using Belranor.AirSuite.Core.Units.Pressure;
using Belranor.AirSuite.Core.Units.Temperature;
using Belranor.AirSuite.Core.Units.Volume;
using Xunit;

namespace Belranor.AirSuite.Tests.Core
{
    public class UnitConversionTests
    {
        /// <summary>
        /// Standards: cfm, psi (gauge) or inches of water (water column), °F, feet, hp, US gallons.
        /// A unit set from the standard holds the known value in its own unit, and a copy gives the
        /// standard back.
        /// </summary>
        [Theory]
        [InlineData(typeof(FlowScfm), 100.0, 100.0)]
        [InlineData(typeof(FlowCubicMetersPerHour), 100.0, 169.901)]
        [InlineData(typeof(FlowCubicMetersPerMinute), 100.0, 2.832)]
        [InlineData(typeof(FlowLitersPerMinute), 100.0, 2831.685)]
        [InlineData(typeof(FlowLitersPerSecond), 100.0, 47.195)]
        [InlineData(typeof(PressureBar), 100.0, 6.895)]
        [InlineData(typeof(PressureKilopascal), 100.0, 689.476)]
        [InlineData(typeof(PressureKilogramPerSquareMeter), 1.0, 703.070)]
        [InlineData(typeof(PressureInchesOfWater), 10.0, 10.0)]
        [InlineData(typeof(PressureCentimetersOfWater), 10.0, 25.4)]
        [InlineData(typeof(TemperatureCelsius), 212.0, 100.0)]
        [InlineData(typeof(DistanceMeter), 1000.0, 304.8)]
        [InlineData(typeof(PowerKiloWatts), 100.0, 74.6)]
        [InlineData(typeof(VolumeCubicFeet), 1000.0, 133.681)]
        [InlineData(typeof(VolumeLiters), 10.0, 37.854)]
        [InlineData(typeof(VolumeCubicMeters), 1000.0, 3.785)]
        public void SetValueFromStandard_GivesKnownValue_AndCopyGivesStandardBack(Type unitType, double standard, double expected)
        {
            var unit = (IUnit)Activator.CreateInstance(unitType);

            unit.SetValueFromStandard((decimal)standard);
            var copy = Copy(unit);
            unit.Value = 0m;

            Assert.Equal((decimal)expected, Math.Round(copy.Value, 3));
            Assert.Equal((decimal)standard, Math.Round(copy.GetValueAsStandard(), 10));
        }

        [Fact]
        public void FamilyReadings_ConvertToTheNamedUnit()
        {
            // No site conditions are held, so ACFM and SCFM read the same cubic feet per minute.
            Assert.Equal(100m, Math.Round(new FlowLitersPerSecond(47.1947443200m).GetValueAsAcfm(), 10));
            Assert.Equal(100m, new FlowAcfm(100m).GetValueAsScfm());

            // Water column: 27.68 inches per psi, as in the calculators.
            Assert.Equal(27.68m, new PressurePoundsPerSquareInch(1m).GetValueAsInchesOfWater());
            Assert.Equal(401.46m, Math.Round(new PressureBar(1m).GetValueAsInchesOfWater(), 2));
            Assert.Equal(1m, new PressureCentimetersOfWater(2.54m).GetValueAsInchesOfWater());

            Assert.Equal(20m, new TemperatureFahrenheit(68m).GetValueAsCelsius());
            Assert.Equal(20m, new TemperatureCelsius(20m).GetValueAsCelsius());
            Assert.Equal(304.8m, new DistanceFeet(1000m).GetValueAsMeters());

            // 0.746 kW per hp, as in the calculators; a unit's own reading is its value unchanged.
            Assert.Equal(100m, new PowerKiloWatts(74.6m).GetValueAsHorsePower());
            Assert.Equal(74.6m, new PowerHp(100m).GetValueAsKiloWatts());
            Assert.Equal(0.3m, new PowerKiloWatts(0.3m).GetValueAsKiloWatts());
        }

        private static IUnit Copy(IUnit unit)
        {
            return unit switch
            {
                IFlow flow => flow.Copy(),
                IPressure pressure => pressure.Copy(),
                ITemperature temperature => temperature.Copy(),
                IDistance distance => distance.Copy(),
                IPower power => power.Copy(),
                IVolume volume => volume.Copy(),
                _ => throw new ArgumentException(unit.GetType().Name)
            };
        }
    }
}
