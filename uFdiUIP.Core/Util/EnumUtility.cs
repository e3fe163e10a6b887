namespace uFdiUIP.Core.Util
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Helpers for enumeration values.
    /// </summary>
    public static class EnumUtility
    {
        /// <summary>
        /// Gets the text of the value's Description attribute, or its name when it has none.
        /// </summary>
        /// <param name="value">enumeration value</param>
        /// <returns>the description</returns>
        public static string GetEnumDescription(Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var attributes = field?.GetCustomAttributes(typeof(DescriptionAttribute), false) as DescriptionAttribute[];

            return (attributes != null && attributes.Length > 0) ? attributes[0].Description : value.ToString();
        }
    }
}
