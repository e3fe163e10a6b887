namespace uFdiUIP.DataTypes.DataValues
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;

    /// <summary>
    /// A variable's value.
    /// </summary>
    [DataContract]
    public class DataValue
    {
        /// <summary>
        /// Creates a value.
        /// </summary>
        /// <param name="value">the value</param>
        public DataValue(object value)
        {
            Value = value;
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [DataMember]
        public object Value { get; set; }

        /// <summary>
        /// Makes a value of the given type from the given value; null when it cannot be converted.
        /// </summary>
        /// <param name="dataType">type to convert to, or null to keep the value as it is</param>
        /// <param name="value">value to convert</param>
        /// <returns>the value, or null when the conversion fails</returns>
        public static DataValue GetDataValue(Type dataType, object value)
        {
            if (value == null || dataType == null || dataType.IsInstanceOfType(value))
            {
                return new DataValue(value);
            }

            try
            {
                return new DataValue(Convert.ChangeType(value, dataType, CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Gives the value as text.
        /// </summary>
        public override string ToString()
        {
            return Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }
}
