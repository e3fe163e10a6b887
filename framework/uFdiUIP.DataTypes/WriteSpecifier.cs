namespace uFdiUIP.DataTypes
{
    using uFdiUIP.DataTypes.DataValues;

    /// <summary>
    /// Names one variable to write together with the value to write.
    /// </summary>
    public class WriteSpecifier
    {
        /// <summary>
        /// Creates a write specifier.
        /// </summary>
        /// <param name="name">variable name</param>
        /// <param name="value">value to write</param>
        public WriteSpecifier(string name, DataValue value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Gets or sets the variable name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the value to write.
        /// </summary>
        public DataValue Value { get; set; }
    }
}
