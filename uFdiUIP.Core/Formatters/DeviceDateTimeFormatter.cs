namespace uFdiUIP.Core.Formatters
{
    /// <summary>
    /// Turns the date bytes of a device (day, month, years since 1900) into date parts.
    /// </summary>
    public class DeviceDateTimeFormatter
    {
        /// <summary>
        /// Gets the day of month from its byte.
        /// </summary>
        public int DayFormatter(byte value)
        {
            return value;
        }

        /// <summary>
        /// Gets the month from its byte.
        /// </summary>
        public int MonthFormatter(byte value)
        {
            return value;
        }

        /// <summary>
        /// Gets the year from its byte, which counts the years since 1900.
        /// </summary>
        public int YearFormatter(byte value)
        {
            return 1900 + value;
        }
    }
}
