/*
 * Reads and writes the header line of a comma-separated data file. Field 0 is an array id that
 * must be "5", fields 1 to 5 hold year, day of year, hours-and-minutes, seconds and sample
 * interval, and every later field is a numeric unit key. One constructor only splits an existing
 * line and leaves all parsing to ProcessHeader, which must run before IsValid, LogStart,
 * SampleInterval or Channels mean anything. The other constructor builds a header from a start
 * time, an interval and channel selections, and fills Channels and the unit-key suffix at once.
 * Both paths produce DateSampleRatePartialHeader for writing out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Belranor.AirSuite.Core.AuditModels;
using Belranor.AirSuite.Service.Services.Interfaces;

namespace Belranor.AirSuite.Service.DataFiles
{
    public class DatFileHeader
    {
        /// <summary>
        /// Raw comma fields of a parsed line. It is null when the instance is built from channel
        /// selections, which is why the text getters below check it.
        /// </summary>
        private readonly string[] _headerLine;
        /// <summary>
        /// Fields from index 6 onward, evaluated lazily over _headerLine each time SetUnits
        /// enumerates it.
        /// </summary>
        private readonly IEnumerable<string> _unitKeys;
        private readonly string _fileName;

        /// <summary>
        /// Parsed date parts, filled by the Set methods during ProcessHeader; their validity flags
        /// stay false until then.
        /// </summary>
        private int _year;
        private int _day;
        private int _hours;
        private int _minutes;
        private int _seconds;
        private bool _isValidYear;
        private bool _isValidDay;
        private bool _isValidHours;
        private bool _isValidMinutes;
        private bool _isValidSeconds;
        private bool _isValidSampleInterval;
        private bool _isValidUnitChannels;

        /// <summary>
        /// Accumulates ",key" for each channel plus ",0" padding. Only the building constructor
        /// creates it, so it stays null for a parsed line.
        /// </summary>
        private StringBuilder _unitKeysBuilder;

        /// <summary>
        /// Only splits the line; nothing is validated or parsed until ProcessHeader runs.
        /// </summary>
        public DatFileHeader(string fileName, string line)
        {
            _fileName = fileName;
            _headerLine = line.Split(',');
            _unitKeys = _headerLine.Skip(6);
            Channels = new List<DataFileChannelHeader>();
        }

        public DatFileHeader(string fileName, DateTime logStart, int sampleInterval, List<IAuditChannelSelection> channels)
        {
            _fileName = fileName;
            Channels = new List<DataFileChannelHeader>();
            LogStart = logStart;
            SampleInterval = sampleInterval;
            _unitKeysBuilder = new StringBuilder();

            foreach (var channel in channels)
            {
                var channelUnitKey = string.Empty;
                var units = string.Empty;

                // Only psig, kW and Amps AC get a key. Any other unit leaves both key and units
                // empty, so an empty field is appended to the suffix and the channel has blank
                // units.
                if (channel.ChannelUnits == "psig")
                {
                    channelUnitKey = "2";
                    units = "psig";
                }
                else if (channel.ChannelUnits == "kW")
                {
                    channelUnitKey = "1";
                    units = "kW";
                }
                else if (channel.ChannelUnits == "Amps AC")
                {
                    channelUnitKey = "6";
                    units = "Amps AC";
                }

                _unitKeysBuilder.Append("," + channelUnitKey);

                // Channel numbers are 1-based and follow the order of the selections.
                var channelNumber = Channels.Count + 1;

                // Unnamed channels get a number-units label; for example, a second channel in psig
                // becomes "2-psig".
                var channelName = string.IsNullOrWhiteSpace(channel.ChannelName)
                    ? $"{channelNumber}-{units}"
                    : channel.ChannelName;

                var channelHeader = new DataFileChannelHeader
                {
                    FileName = _fileName,
                    ChannelNumber = channelNumber,
                    UnitKey = channelUnitKey,
                    Units = units,
                    ChannelName = channelName
                };

                Channels.Add(channelHeader);
            }

            // Pads the suffix with ",0" up to six unit fields. With two channels four are added;
            // with more than six channels the count is negative and nothing is added.
            var filler = 6 - Channels.Count;

            for (var i = 0; i < filler; i++)
            {
                _unitKeysBuilder.Append(",0");
            }

            DateSampleRatePartialHeader = GetPartialHeaderText();
        }

        /// <summary>
        /// These getters assume the parsed line has at least six fields; a shorter line makes the
        /// index throw IndexOutOfRangeException when ProcessHeader reads it.
        /// </summary>
        private string ArrayId => _headerLine == null ? string.Empty : _headerLine[0];
        private string YearText => _headerLine == null ? string.Empty : _headerLine[1];
        private string DayText => _headerLine == null ? string.Empty : _headerLine[2];
        private string HoursMinutesText => _headerLine == null ? string.Empty : _headerLine[3];
        private string SecondsText => _headerLine == null ? string.Empty : _headerLine[4];
        private string SampleIntervalText => _headerLine == null ? string.Empty : _headerLine[5];
        public int SampleInterval { get; private set; }
        public DateTime LogStart { get; private set; }

        public IList<DataFileChannelHeader> Channels { get; }
        public string DateSampleRatePartialHeader { get; private set; }

        /// <summary>
        /// The three Set steps do not depend on each other. The last line reuses the raw texts, so
        /// it keeps the file's own formatting rather than reformatting from LogStart as
        /// GetPartialHeaderText does.
        /// </summary>
        public void ProcessHeader()
        {
            SetStartDate();
            SetSampleInterval();
            SetUnits();
            DateSampleRatePartialHeader = $"5,{YearText},{DayText},{HoursMinutesText},{SecondsText},{SampleIntervalText},";
        }

        /// <summary>
        /// Requires array id "5", every date part valid and a positive interval. Unit-key validity
        /// is not part of this check, so a true result can still come with an empty Channels list.
        /// </summary>
        public bool IsValid()
        {
            return IsValidArrayId() && IsValidDate() && _isValidSampleInterval;
        }

        private bool IsValidDate()
        {
            return _isValidYear && _isValidDay && _isValidHours && _isValidMinutes && _isValidSeconds;
        }

        private void SetYear()
        {
            _isValidYear = int.TryParse(YearText, out int year) && year > 0;
            _year = year;
        }

        private void SetDay()
        {
            // Day 0 passes this check. SetStartDate then subtracts one day from January 1, which
            // lands on the last day of the previous year.
            _isValidDay = int.TryParse(DayText, out int day) && day >= 0;
            _day = day;
        }

        private void SetHoursMinutes()
        {
            // The last two characters are minutes and the rest are hours: "1435" gives 14:35 and
            // "935" gives 9:35, while "12345" fails because hours would be 123.
            if (HoursMinutesText.Length > 2)
            {
                _isValidHours = int.TryParse(HoursMinutesText.Substring(0, HoursMinutesText.Length - 2), out int hours) &&
                               hours >= 0 && hours < 24;

                _isValidMinutes = int.TryParse(HoursMinutesText.Substring(HoursMinutesText.Length - 2), out int minutes) &&
                                 minutes >= 0 && minutes < 60;

                _hours = hours;
                _minutes = minutes;
                return;
            }

            // Two or fewer characters are read as minutes only, so "5" means 00:05. Empty text
            // fails TryParse and marks minutes invalid.
            _isValidHours = true;
            _hours = 0;

            _isValidMinutes = int.TryParse(HoursMinutesText, out int mins) && mins >= 0 && mins < 60;
            _minutes = mins;
        }

        private void SetSeconds()
        {
            _isValidSeconds = int.TryParse(SecondsText, out int seconds) && seconds >= 0 && seconds < 60;
            _seconds = seconds;
        }

        private void SetSampleInterval()
        {
            _isValidSampleInterval = int.TryParse(SampleIntervalText, out int interval) && interval > 0;
            SampleInterval = interval;
        }

        private bool IsValidArrayId() => ArrayId == "5";

        private void SetStartDate()
        {
            SetYear();
            SetDay();
            SetHoursMinutes();
            SetSeconds();

            // Day of year is 1-based, hence the day minus one: day 1 adds nothing and day 32 adds
            // 31 days. Any invalid part gives DateTime.MinValue instead.
            LogStart = IsValidDate() ? new DateTime(_year, 1, 1, _hours, _minutes, _seconds).AddDays(_day - 1) : DateTime.MinValue;
        }

        private void SetUnits()
        {
            // Every key must be in the table and at least one must be non-zero; otherwise no
            // channel is added. A passing list adds one channel per key, "0" Unused entries
            // included, so keys 2,1,0 yield three channels.
            _isValidUnitChannels = _unitKeys.All(x => _units.ContainsKey(x)) && _unitKeys.Any(x => x != "0");

            if (!_isValidUnitChannels) return;

            foreach (var unitKey in _unitKeys)
            {
                AddChannel(unitKey);
            }
        }

        private void AddChannel(string unitKey)
        {
            var unitValue = _units[unitKey];
            var channelHeader = new DataFileChannelHeader { FileName = _fileName, ChannelNumber = Channels.Count + 1, UnitKey = unitKey, Units = unitValue };
            Channels.Add(channelHeader);
        }


        /// <summary>
        /// Maps unit-key text to unit names. "-6998" is the code InputUnitsProvider returns for an
        /// unknown name, so a key list containing it still passes SetUnits.
        /// </summary>
        private readonly Dictionary<string, string> _units = new Dictionary<string, string>
        {
            { "0", "Unused"},
            { "1", "kW"},
            { "2", "psig"},
            { "3", "psia"},
            { "4",  "in H2O"},
            { "5", "Horsepower"},
            { "6", "Amps AC"},
            { "7",  "ACFM"},
            { "8",  "SCFM"},
            { "9", "° F"},
            { "10", "mA DC"},
            { "11", "V DC"},
            { "12", "Dollars"},
            { "13", "Percent"},
            { "14", "% Relative Humidity"},
            { "15", "° C"},
            { "16", "° K"},
            { "17", "Amps DC"},
            { "18", "Amp-Hours"},
            { "19", "atmospheres"},
            { "20", "Bar"},
            { "21", "Btu/hr"},
            { "22", "Btu/min"},
            { "23", "Btu/lb"},
            { "24", "candela"},
            { "25", "ccf"},
            { "26", "ccf/hr"},
            { "27", "cfh"},
            { "28", "cfm"},
            { "29", "cfs"},
            { "30", "cm"},
            { "31", "cmHg"},
            { "32", "cm3/sec"},
            { "33", "cm H2O"},
            { "34", "dB"},
            { "35", "diff T ° F"},
            { "36", "diff T ° C"},
            { "37", "footcandles"},
            { "38", "feet"},
            { "39", "fpm"},
            { "40", "fps"},
            { "41", "ft-lb"},
            { "42", "ft/sec2"},
            { "43", "ft3"},
            { "44", "gallons"},
            { "45", "gpm"},
            { "46", "gph"},
            { "47", "grams"},
            { "48", "ounces"},
            { "49", "hours"},
            { "50", "Hz"},
            { "51", "in Hg"},
            { "52", "inches"},
            { "53", "J/kg"},
            { "54", "J/sec"},
            { "55", "joule"},
            { "56", "Kelvin"},
            { "57", "kg"},
            { "58", "kg/l"},
            { "59", "kg/m2"},
            { "60", "kg/sec"},
            { "61", "kHz"},
            { "62", "km"},
            { "63", "km/hr"},
            { "64", "kPa"},
            { "65", "kVA"},
            { "66", "kVAr"},
            { "67", "kvolts"},
            { "68", "kwh"},
            { "69", "liters"},
            { "70", "lph"},
            { "71", "lpm"},
            { "72", "lps"},
            { "73", "lambert"},
            { "74", "lbs"},
            { "75", "lumens"},
            { "76", "lux"},
            { "77", "m/sec2"},
            { "78", "m3/min"},
            { "79", "m3/sec"},
            { "80", "mA AC"},
            { "81", "meters"},
            { "82", "miles"},
            { "83", "mph"},
            { "84", "mm Hg"},
            { "85", "mps"},
            { "86", "mV AC"},
            { "87", "mV DC"},
            { "88", "N-M/s2"},
            { "89", "Newton"},
            { "90", "ohms"},
            { "91", "pascals"},
            { "92", "ppm"},
            { "93", "ppb"},
            { "94", "psf"},
            { "95", "psi"},
            { "96", "psid"},
            { "97", "rpm"},
            { "98", "scfh"},
            { "99", "tons"},
            { "100", "torr"},
            { "101", "Volts AC"},
            { "102", "Volts DC"},
            { "103", "VA"},
            { "104", "watts"},
            { "105", "watt hour"},
            { "-6998", "Unknown" }
        };

        /// <summary>
        /// Hour and minute are zero-padded into one four-digit field, but seconds are not. For
        /// example, 9:05:07 with interval 60 and keys 2,1 gives
        /// "5,&lt;year&gt;,&lt;day&gt;,0905,7,60,2,1,0,0,0,0". For a parsed header the builder is
        /// null, so the text ends after the interval.
        /// </summary>
        public string GetHeaderText()
        {
            var year = LogStart.Year;
            var dayOfYear = LogStart.DayOfYear;
            var hour = LogStart.Hour.ToString().PadLeft(2, '0');
            var minute = LogStart.Minute.ToString().PadLeft(2, '0');
            var second = LogStart.Second;

            return $"5,{year},{dayOfYear},{hour}{minute},{second},{SampleInterval}{_unitKeysBuilder}";
        }

        /// <summary>
        /// Same leading fields as GetHeaderText, followed by a trailing comma and no unit keys, so
        /// keys can be appended.
        /// </summary>
        public string GetPartialHeaderText()
        {
            var year = LogStart.Year;
            var dayOfYear = LogStart.DayOfYear;
            var hour = LogStart.Hour.ToString().PadLeft(2, '0');
            var minute = LogStart.Minute.ToString().PadLeft(2, '0');
            var second = LogStart.Second;

            return $"5,{year},{dayOfYear},{hour}{minute},{second},{SampleInterval},";
        }
    }
}
