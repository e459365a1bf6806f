// Stand-in for .NET 6's System.DateOnly, which .NET Framework 4.8 lacks: a date without time,
// with only the members that PowerScan calls.
using System.Globalization;

namespace System
{
    public readonly struct DateOnly
    {
        private readonly DateTime date;

        private DateOnly(DateTime value)
        {
            date = value.Date;
        }

        public static DateOnly ParseExact(string text, string format, IFormatProvider provider) =>
            new DateOnly(DateTime.ParseExact(text, format, provider, DateTimeStyles.None));

        public string ToString(string format, IFormatProvider provider) => date.ToString(format, provider);
    }
}
