/*
 * Converts DateOnly values to and from invariant-culture year-month-day strings for
 * System.Text.Json, the same text form the config database uses for licenseDate.
 */
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace PowerScan.Utils
{
    /// <summary>
    /// Reads and writes a DateOnly as "yyyy-MM-dd".
    /// </summary>
    public class DateOnlyConverter : JsonConverter<DateOnly>
    {
        private const string Format = "yyyy-MM-dd";

        public override DateOnly Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // A string in any other form makes ParseExact throw, and the exception stops
            // deserialisation.
            return DateOnly.ParseExact(reader.GetString(), Format, CultureInfo.InvariantCulture);
        }

        public override void Write(Utf8JsonWriter writer, DateOnly value, JsonSerializerOptions options)
        {
            writer.WriteStringValue(value.ToString(Format, CultureInfo.InvariantCulture));
        }
    }
}
