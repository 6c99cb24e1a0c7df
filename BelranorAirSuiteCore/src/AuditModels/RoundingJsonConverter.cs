/*
 * Json.NET uses this converter for any value whose type is decimal or double once Nullable is
 * unwrapped, and writes it through Math.Round. Because CanRead is false, the serializer parses
 * these values itself.
 */
using System;
using Newtonsoft.Json;

namespace Belranor.AirSuite.Core.AuditModels
{
    /// <summary>
    /// Writes decimal and double values rounded to the given number of decimal places; reading
    /// is left to the serializer.
    /// </summary>
    public class RoundingJsonConverter : JsonConverter
    {
        private readonly int _decimals;

        public RoundingJsonConverter(int decimals)
        {
            _decimals = decimals;
        }

        public override bool CanRead => false;

        public override bool CanConvert(Type objectType)
        {
            // Unwrapping lets double? and decimal? match too; float and other numeric types are
            // left to the serializer.
            var type = Nullable.GetUnderlyingType(objectType) ?? objectType;
            return type == typeof(decimal) || type == typeof(double);
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            if (value is double doubleValue)
            {
                // _decimals must be between 0 and 15 for doubles, or Math.Round throws
                // ArgumentOutOfRangeException.
                writer.WriteValue(Math.Round(doubleValue, _decimals));
            }
            else
            {
                // Banker's rounding is the default: with 2 decimals, 2.345m becomes 2.34 and
                // 2.355m becomes 2.36. Decimals accept 0 to 28 places.
                writer.WriteValue(Math.Round((decimal)value, _decimals));
            }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
