/*
 * Translates unit names into the numeric code strings used as unit keys in data-file headers, and
 * lists the names it knows. The table is the reverse of the one in DatFileHeader, without its
 * "Unknown" entry. Lookups are exact and case-sensitive, so "KW" or "kw" are not found.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belranor.AirSuite.Service.DataFiles
{
    public class InputUnitsProvider : IInputUnitsProvider
    {
        /// <summary>
        /// "V DC" and "Volts DC" both exist with different codes, as do "psi" and "psig", so
        /// callers must pass the exact spelling.
        /// </summary>
        private readonly Dictionary<string, string> _units = new Dictionary<string, string>
        {
             { "Unused", "0"},
             { "kW", "1"},
             { "psig", "2"},
             { "psia", "3"},
             { "in H2O", "4"},
             { "Horsepower", "5"},
             { "Amps AC", "6"},
             { "ACFM", "7"},
             { "SCFM", "8"},
             { "° F", "9"},
             { "mA DC", "10"},
             { "V DC", "11"},
             { "Dollars", "12"},
             { "Percent", "13"},
             { "% Relative Humidity", "14"},
             { "° C", "15"},
             { "° K", "16"},
             { "Amps DC", "17"},
             { "Amp-Hours", "18"},
             { "atmospheres", "19"},
             { "Bar", "20"},
             { "Btu/hr", "21"},
             { "Btu/min", "22"},
             { "Btu/lb", "23"},
             { "candela", "24"},
             { "ccf", "25"},
             { "ccf/hr", "26"},
             { "cfh", "27"},
             { "cfm", "28"},
             { "cfs", "29"},
             { "cm", "30"},
             { "cmHg", "31"},
             { "cm3/sec", "32"},
             { "cm H2O", "33"},
             { "dB", "34"},
             { "diff T ° F", "35"},
             { "diff T ° C", "36"},
             { "footcandles", "37"},
             { "feet", "38"},
             { "fpm", "39"},
             { "fps", "40"},
             { "ft-lb", "41"},
             { "ft/sec2", "42"},
             { "ft3", "43"},
             { "gallons", "44"},
             { "gpm", "45"},
             { "gph", "46"},
             { "grams", "47"},
             { "ounces", "48"},
             { "hours", "49"},
             { "Hz", "50"},
             { "in Hg", "51"},
             { "inches", "52"},
             { "J/kg", "53"},
             { "J/sec", "54"},
             { "joule", "55"},
             { "Kelvin", "56"},
             { "kg", "57"},
             { "kg/l", "58"},
             { "kg/m2", "59"},
             { "kg/sec", "60"},
             { "kHz", "61"},
             { "km", "62"},
             { "km/hr", "63"},
             { "kPa", "64"},
             { "kVA", "65"},
             { "kVAr", "66"},
             { "kvolts", "67"},
             { "kwh", "68"},
             { "liters", "69"},
             { "lph", "70"},
             { "lpm", "71"},
             { "lps", "72"},
             { "lambert", "73"},
             { "lbs", "74"},
             { "lumens", "75"},
             { "lux", "76"},
             { "m/sec2", "77"},
             { "m3/min", "78"},
             { "m3/sec", "79"},
             { "mA AC", "80"},
             { "meters", "81"},
             { "miles", "82"},
             { "mph", "83"},
             { "mm Hg", "84"},
             { "mps", "85"},
             { "mV AC", "86"},
             { "mV DC", "87"},
             { "N-M/s2", "88"},
             { "Newton", "89"},
             { "ohms", "90"},
             { "pascals", "91"},
             { "ppm", "92"},
             { "ppb", "93"},
             { "psf", "94"},
             { "psi", "95"},
             { "psid", "96"},
             { "rpm", "97"},
             { "scfh", "98"},
             { "tons", "99"},
             { "torr", "100"},
             { "Volts AC", "101"},
             { "Volts DC", "102"},
             { "VA", "103"},
             { "watts", "104"},
             { "watt hour", "105"}
        };

        /// <summary>
        /// Unknown names get "-6998", which DatFileHeader's table accepts as Unknown, so a key list
        /// containing it still passes that header's unit check. A null name makes ContainsKey throw
        /// ArgumentNullException.
        /// </summary>
        public string GetUnitCode(string unitName)
        {
            if (!_units.ContainsKey(unitName))
            {
                return "-6998";
            }

            var unitCode = _units[unitName];

            return unitCode;
        }

        /// <summary>
        /// Returns a new list on each call, so callers can change it without affecting the table.
        /// "Unused" is among the names.
        /// </summary>
        public IList<string> GetUnitNames()
        {
            var unitNames = _units.Keys.ToList();
            return unitNames;
        }
    }
}
